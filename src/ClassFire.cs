/*
 * Fire object that plays soundFire from its own AudioSource. It calls onFire on any
 * ClassStaticObjects it keeps touching each physics step, and starts fading out on entering an
 * object named triggerWater.
 */
using UnityEngine;

public class ClassFire : ClassBaseGameObject {
	
	private	bool isStartDestroy;
	public AudioClip soundFire;
	private AudioSource audioSours;
	
	public override void Start () {
		base.Start ();
		audioSours = gameObject.AddComponent<AudioSource>();
		Sound.Play(audioSours, soundFire, 0.5f, true, false, true);
	}
	
	void OnTriggerStay2D (Collider2D other) {
		
		inTrigger (other);
	
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if (!isStartDestroy) {
			if (other.gameObject.name == "triggerWater") {
				startAlphaTo0 (true, 0.03f);
			} 
		}
	}
	
	void inTrigger (Collider2D other) {
		ClassStaticObjects staticObj =  other.gameObject.GetComponent<ClassStaticObjects>();
		if (staticObj != null) {
			staticObj.onFire (this);
		}
	}
}
