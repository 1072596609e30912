/*
 * Toggle button that switches between the picOpen and picClose images. It saves its state in
 * PlayerPrefs under idPrefs and calls the setOn or setOff hooks when pressed.
 */
using UnityEngine;

public class ClassBaseButtonSound : ClassBaseButton
{
	public GameObject picOpen;

	public GameObject picClose;

	[HideInInspector]
	public int isMute;

	public AudioClip soundClick;

	[HideInInspector]
	public AudioSource audioSours;

	[HideInInspector]
	public string idPrefs = string.Empty;

	public override void Start()
	{
		base.Start();
		// The stored value is inverted here and inverted back by changeMode(true). Stored 1 gives
		// 0 here, then ends as 1 with picClose shown. Stored 0 ends as 0 with picOpen shown.
		this.isMute = Mathf.Abs(PlayerPrefs.GetInt(this.idPrefs) - 1);
		this.audioSours = base.gameObject.AddComponent<AudioSource>();
		this.changeMode(true);
	}

	public override void OnMouseDown()
	{
		base.OnMouseDown();
		this.changeMode(false);
		Sound.Play(this.audioSours, this.soundClick, 1f, false, false, true);
	}

	private void changeMode(bool isFirst = false)
	{
		if (this.isMute == 1)
		{
			this.isMute = 0;
			this.picOpen.SetActive(true);
			this.picClose.SetActive(false);
			if (!isFirst)
			{
				this.setOn();
			}
		}
		else
		{
			this.isMute = 1;
			this.picOpen.SetActive(false);
			this.picClose.SetActive(true);
			if (!isFirst)
			{
				this.setOff();
			}
		}
		PlayerPrefs.SetInt(this.idPrefs, this.isMute);
	}

	public virtual void setOn()
	{
	}

	public virtual void setOff()
	{
	}
}
