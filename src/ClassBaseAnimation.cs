/*
 * Drives an Animator by clip name and frame number: getAnimLengh turns a clip's length in seconds
 * into frames at 60 per second, and gotoAndStop uses that count to jump to a frame and freeze
 * there.
 */
using UnityEngine;

public class ClassBaseAnimation : MonoBehaviour
{
	public Animator anim;

	private float lastAnimLengh;

	private string lastNameAnim = string.Empty;

	public virtual void Start()
	{
		this.anim = base.GetComponent<Animator>();
		// Speed 0 freezes the Animator at once, so nothing plays until playAnimate is called.
		this.stopAnimate();
	}

	public void gotoAndStop(string nameAnim, int numFrame)
	{
		float lengthFrames = this.getAnimLengh(nameAnim);
		// Frames are counted from 1. A 0.5 s clip gives 30 frames, so frame 16 maps to 1/30 × 15 =
		// 0.5 of the clip.
		float normalizedTime = 1f / lengthFrames * (numFrame - 1);
		this.anim.Play(nameAnim, 0, normalizedTime);
		this.anim.speed = 0f;
	}

	public virtual void playAnimate()
	{
		this.anim.speed = 1f;
	}

	public virtual void stopAnimate()
	{
		this.anim.speed = 0f;
	}

	public float getAnimLengh(string nameAnim)
	{
		RuntimeAnimatorController runtimeAnimatorController = this.anim.runtimeAnimatorController;
		this.lastAnimLengh = 0f;
		for (int i = 0; i < runtimeAnimatorController.animationClips.Length; i++)
		{
			if (runtimeAnimatorController.animationClips[i].name == nameAnim)
			{
				// Every clip is scanned and the last one with a matching name wins. A name with no
				// match leaves the result at 0.
				this.lastAnimLengh = runtimeAnimatorController.animationClips[i].length * 60f;
			}
		}
		return this.lastAnimLengh;
	}
}
