/*
 * Egg splat effect that plays three one-shot sounds on separate sources as soon as it starts.
 * stopAnimationAndDestroy removes the whole GameObject.
 */
using UnityEngine;
 
public class ClassEggSliz : MonoBehaviour {
    public AudioClip[] arrSliz;
    public AudioClip tresk;

    public AudioSource forTresk;

    public AudioSource forSliz1;
    public AudioSource forSliz2;

    void Start () {
        // The int form of Random.Range excludes its upper bound, so this picks index 1, and
        // arrSliz needs at least two clips.
        Sound.Play(forSliz1, arrSliz[UnityEngine.Random.Range(1, 2)], 0.5f,false,false,true);
        Sound.Play(forSliz2, arrSliz[0], 0.6f,false,false,true);
        Sound.Play(forTresk, tresk, 0.3f,false,false,true);

    }

    void Update () {
		
	}

    public void stopAnimationAndDestroy() {
        DestroyObject(gameObject);
    }
}
