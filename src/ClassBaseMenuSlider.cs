/*
 * Popup slider that stays hidden at zero scale until a few frames after it appears. It then pauses
 * the game, tweens itself to the world origin and fades a backing panel in. clickClose reverses
 * this: it tweens back to the recorded start position and fades the panel out, destroying the
 * panel. When the tween arrives, it resumes the game and destroys mainParent. The tweens ignore
 * time scale and report completion through iTween oncomplete callbacks named by method.
 */
using System;
using System.Collections;
using UnityEngine;

public class ClassBaseMenuSlider : ClassBaseGameObject
{
	protected Vector3 centerPos;

	protected Vector3 upPos;

	public GameObject mainParent;

	public GameObject panel;

	public AudioClip soundSliderStart;

	public AudioClip soundSliderOver;

	public AudioClip soundClick;

	[HideInInspector]
	public AudioSource audioSours;

	private CanvasRenderer panelRender;

	private bool isMoveUp;

	protected bool isMoveToCenter;

	private bool isChangingAlphaPanelToBlack;

	private bool isChangingAlphaPanelTo0;

	protected Vector3 startScale;

	private bool isWaitABitWas;

	private int timeWaitStart;

	public bool isStopedInCenterWas;

	public int timerStart = 6;

	public override void Start()
	{
		base.Start();
		this.audioSours = base.gameObject.AddComponent<AudioSource>();
		this.panelRender = this.panel.GetComponent<CanvasRenderer>();
		this.panelRender.SetAlpha(0f);
		this.isChangingAlphaPanelToBlack = true;
	}

	private void Awake()
	{
		// Awake runs before Start, so the real scale is saved before the shrink, and waitABit
		// restores it.
		this.startScale = base.transform.localScale;
		base.transform.localScale = new Vector3(0f, 0f, 0f);
	}

	public virtual void waitABit()
	{
		ClassBaseGameObject.SetPauseResumeGameToAll(true);
		base.transform.localScale = this.startScale;
		this.centerPos = new Vector3(0f, 0f, base.transform.position.z);
		// The position at the moment of showing becomes the return target for clickClose.
		this.upPos = base.transform.position;
		this.isMoveToCenter = true;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", this.centerPos);
		hashtable.Add("time", 0.7f);
		hashtable.Add("looptype", iTween.LoopType.none);
		hashtable.Add("ignoretimescale", true);
		hashtable.Add("oncomplete", "stopedInCenter");
		iTween.MoveTo(base.gameObject, hashtable);
		Sound.Play(this.audioSours, this.soundSliderStart, 0.5f, false, false, true);
	}

	/// <summary>
	/// An empty override replaces the base behaviour for this slider.
	/// </summary>
	public override void removeFirstIfOutOfScreen()
	{
	}

	public override void Update()
	{
		base.Update();
		if (!this.isWaitABitWas)
		{
			// Because of the pre-increment, with timerStart 6 the call happens on the 7th Update,
			// and only once.
			if ((this.timeWaitStart += 1) > this.timerStart)
			{
				this.waitABit();
				this.isWaitABitWas = true;
			}
		}
		if (this.isChangingAlphaPanelToBlack)
		{
			float alpha = this.panelRender.GetAlpha();
			// Adds 0.05 per frame while below 0.95, so 0.90 is the last value set, and
			// stopedInCenter later sets 0.95.
			if ((alpha += 0.05f) < 0.95f)
			{
				this.panelRender.SetAlpha(alpha);
			}
			else
			{
				this.isChangingAlphaPanelToBlack = false;
			}
		}
		if (this.isChangingAlphaPanelTo0)
		{
			float alpha = this.panelRender.GetAlpha();
			if ((alpha -= 0.05f) > 0f)
			{
				this.panelRender.SetAlpha(alpha);
			}
			else
			{
				this.isChangingAlphaPanelTo0 = false;
				// The panel is destroyed as soon as its alpha would reach 0.
				UnityEngine.Object.DestroyObject(this.panel);
			}
		}
	}

	public virtual void clickClose()
	{
		this.isMoveUp = true;
		this.isChangingAlphaPanelTo0 = true;
		this.isMoveToCenter = false;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", this.upPos);
		hashtable.Add("time", 0.7f);
		hashtable.Add("ignoretimescale", true);
		hashtable.Add("oncomplete", "stopedInHome");
		iTween.MoveTo(base.gameObject, hashtable);
		Sound.Play(this.audioSours, this.soundSliderOver, 0.25f, false, false, true);
	}

	public virtual void stopedInCenter()
	{
		this.isStopedInCenterWas = true;
		base.transform.position = this.centerPos;
		this.panelRender.SetAlpha(0.95f);
	}

	public virtual void stopedInHome()
	{
		ClassBaseGameObject.SetPauseResumeGameToAll(false);
		UnityEngine.Object.DestroyObject(this.mainParent);
	}
}
