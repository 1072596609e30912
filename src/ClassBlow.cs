/*
 * Explosion trigger that plays a sound on spawn, scales its circle collider by kRadius and resets
 * the level's lose timer. While it overlaps a ClassStaticObjects other than parentObj, it counts
 * physics steps. On the 8th step it removes that object's FixedJoint2D, and on steps 9 to 11 it
 * calls onBlow.
 */
using System;
using UnityEngine;

public class ClassBlow : MonoBehaviour
{
	public GameObject parentObj;

	public float kForce = 1f;

	public float kRadius = 1f;

	private int timeLiveTrigger;

	private bool isMiddle;

	private CircleCollider2D circleCollider;

	public AudioClip soundBlow;

	private AudioSource audioSours;

	private void Start()
	{
		ClassLevelController.LevelController.playSound(this.soundBlow, 1f);
		this.circleCollider = base.GetComponent<CircleCollider2D>();
		this.circleCollider.radius *= this.kRadius;
		ClassLevelController.LevelController.resetTimeWaitLose();
	}

	public void onMiddle()
	{
		if (this.parentObj != null)
		{
			this.isMiddle = true;
			// The parent is notified by message name, so it needs a method called
			// OnMiddleAnimation.
			this.parentObj.SendMessage("OnMiddleAnimation");
		}
	}

	private void FixedUpdate()
	{
		this.timeLiveTrigger++;
	}

	public void onEnd()
	{
		UnityEngine.Object.DestroyObject(base.gameObject);
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		this.inTrigger(other);
	}

	private void inTrigger(Collider2D other)
	{
		ClassStaticObjects staticObj = other.gameObject.GetComponent<ClassStaticObjects>();
		if (staticObj != null && staticObj.gameObject != this.parentObj)
		{
			// The joint is removed one step before any force is applied, so the object is no
			// longer held when pushed.
			if (this.timeLiveTrigger == 8)
			{
				FixedJoint2D joint = staticObj.GetComponent<FixedJoint2D>();
				if (joint != null)
				{
					UnityEngine.Object.DestroyObject(joint);
				}
			}
			if (this.timeLiveTrigger > 8 && this.timeLiveTrigger < 12)
			{
				staticObj.onBlow(base.transform.position, this.kForce);
			}
		}
	}
}
