/*
 * Runs the animated title element of the menu. On start it plays a meteor sound and sets a
 * bouncing ease, and 1.2 seconds later it plays the impact sound and starts the menu music. A
 * static reference to the live instance lets PlayMusic be called from anywhere until destroy
 * clears it.
 */
using UnityEngine;

public class ClassNameMenu:ClassBasePartStory 
{
	/// <summary>
	/// Set in Start and cleared in destroy; PlayMusic does nothing while it is null.
	/// </summary>
	public static ClassNameMenu NameMenu = null;
	private Vector3 startPos;
	public Canvas cnvs;
	public AudioClip soundMeteorStart,soundMeteorBoom;
	[HideInInspector]
	public AudioSource audioSours;
	public AudioClip soundMus;
	[HideInInspector]
	public AudioSource audioSoursMus;
		public override void Start()
		{
			base.Start();
			audioSours = gameObject.AddComponent<AudioSource>();
			audioSoursMus = gameObject.AddComponent<AudioSource>();
			startPos = transform.position;
			Sound.Play(audioSours,soundMeteorStart,.5f,false,false,true);
			easeType = iTween.EaseType.easeOutBounce;
			Invoke("startSound", 1.2f);

			NameMenu = this;
		}
	public override Vector3 getPointOutOfScreen()
	{
		// The rect height is divided by 100. With a height of 300 and worldScreenSize.y of 5, the
		// returned y is 5 + 3*1.2 = 8.6, above the screen edge.
		float height = GetComponent<RectTransform>().rect.size.y/100f;
		float y = worldScreenSize.y + height*1.2f;
		return new Vector3(transform.position.x,y,transform.position.z);
	}
	private void startSound()
	{
		Sound.Play(audioSours,soundMeteorBoom,.5f,false,false,true);

		// The stored value flips between 0 and 1 on each run, and music plays in both branches.
		int numMusMenu = PlayerPrefs.GetInt("MNumMusMenu");
		if(numMusMenu==0)
		{
			  PlayMusic();
			PlayerPrefs.SetInt("MNumMusMenu",1);
		}
		else
		{
			PlayMusic();
			PlayerPrefs.SetInt("MNumMusMenu",0);
		}
	}
	public static void PlayMusic()
	{
		if(NameMenu!=null)  ClassMusic.PlayMusic(NameMenu.soundMus, 1f, true);
	}
	public override void destroy () 
	{
		print("ClassNameMenu destroy");
		NameMenu = null;
		base.destroy ();
	}
}
