/*
 * Stone that answers a blast with a delayed impulse pushing it away from the blast point, applied
 * only while isAllowImpFromBlow is set.
 */
using UnityEngine;
using System.Collections;

public class ClassStoneOnBlow : ClassStone
{
    /// <summary>
    /// On blow.
    /// </summary>
    /// <param name="posBlow">Pos blow.</param>
    /// <param name="kForce">K force.</param>
    public override void onBlow(Vector3 posBlow, float kForce = 1)
    {
        if (isAllowImpFromBlow)
        {
            Vector2 pos = transform.position;
            // The impulse grows with the offset from the blast: mass 2, kForce 1 and
            // koefImpFromBlow 1 give k 10, so a stone 0.5 units right of the blast gets (5, 0).
            float k = 5 * body.mass * kForce * koefImpFromBlow;
            impBlow = new Vector2((pos.x - posBlow.x) * k, (pos.y - posBlow.y) * k);
            StartCoroutine(startBlow(impBlow));
        }
    }

    private Vector2 impBlow;
    IEnumerator startBlow(Vector2 impBlow)
    {
        // The impulse is applied after three fixed-update waits rather than in the same step as
        // the blast.
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        body.AddForce(impBlow, ForceMode2D.Impulse);
    }
}
