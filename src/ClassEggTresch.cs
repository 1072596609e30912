/*
 * Base animation that adds its own AudioSource after base setup in Start. It plays the tresk crack
 * at volume 0.3 every time playAnimate runs.
 */
using UnityEngine;
 
public class ClassEggTresch : ClassBaseAnimation {
    public AudioClip tresk;
    private AudioSource forTresk;

    public override void Start() {
        base.Start();

        forTresk = gameObject.AddComponent<AudioSource>();
    }

    public override void playAnimate() {
        base.playAnimate();
        Sound.Play(forTresk, tresk, 0.3f, false, false, true);
    }
}
