using UnityEngine;
using System.Collections;

/// <summary>
/// The fireball's blast. createParts makes its fragments at once, hidden, so that the blast is ready;
/// startBoom moves it to the point, throws the fragments out, blows every breakable object within the
/// radius but the source, and removes the blast a moment later.
/// </summary>
public class ClassBoom : MonoBehaviour
{
	public GameObject prefabPart;
	/// <summary>
	/// The fragments' top speed, in radii a second.
	/// </summary>
	public float speedParts = 3f;
	public float timeLive = 0.6f;

	private float radius = 1f;
	private ArrayList arrParts = new ArrayList();

	public void createParts(int count, float kRadius)
	{
		radius = kRadius;
		for (int i = 0; i < count; i++)
		{
			GameObject part = Instantiate(prefabPart, transform);
			part.SetActive(false);
			arrParts.Add(part);
		}
	}

	public void startBoom(GameObject parent, float kForce, Vector3 pos)
	{
		transform.position = pos;
		for (int i = 0; i < arrParts.Count; i++)
		{
			GameObject part = (GameObject)arrParts[i];
			float angle = Mathf.PI * 2f * i / arrParts.Count;
			part.transform.position = pos;
			part.SetActive(true);
			part.GetComponent<Rigidbody2D>().velocity = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * radius * speedParts * Random.Range(0.5f, 1f);
		}
		foreach (ClassDynamicObjects obj in ClassDynamicObjects.ArrDynamicObjClass.ToArray())
		{
			if (obj != null && obj.gameObject != parent && Vector2.Distance(obj.transform.position, pos) <= radius)
			{
				obj.onBlow(pos, kForce);
			}
		}
		Invoke("remove", timeLive);
	}

	void remove()
	{
		Destroy(gameObject);
	}
}
