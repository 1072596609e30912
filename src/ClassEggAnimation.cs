/*
 * Drives one egg character's Animator, choosing idle clips at random and playing a sound for
 * several of them. Start adds an AudioSource and subscribes to two notifications. It may also
 * schedule an opening breath. Those notifications arm a delayed EggAnimStrah reaction, which
 * Update fires once its random delay has passed. While no clip plays, Update counts frames and,
 * after a random pause, rolls a number to pick the next idle clip. isPlaying stays true until
 * stopJustAnimation runs, so a new idle pick waits for that call; destroy unsubscribes the
 * callbacks.
 */
using UnityEngine;

public class ClassEggAnimation: ClassDestroyObjects {
	
	public static string EggAnimStat = "eggAnimStat";
	public static string EggAnimMorg = "eggAnimMorg";
	public static string EggAnimLookLeft = "eggAnimLookLeft";
	public static string EggAnimLookRight = "eggAnimLookRight";
	public static string EggAnimJump = "eggAnimJump";
	
	public static string EggAnimBol = "eggAnimBol";
	public static string EggAnimSmeh = "eggAnimSmeh";
	public static string EggAnimEpidem = "eggAnimEpidem";
	public static string EggAnimChih = "eggAnimChih";

	public static string EggAnimChihDouble = "eggAnimChihDouble";
	public static string EggAnimStrah = "eggAnimStrah";

	public static string EggAnimDyhanie = "eggAnimDyhanie";
	public static string EggAnimZevota = "eggAnimZevota2";

	public Animator anim;
	
	private string nameAnimPlaing = string.Empty;
	
	public bool isPlaying;
	public bool isLockAnimJump;
	public bool isLockAnimZevota;
	public bool isLockAnimDyhanie;
	public bool isInEpidemArea;
	/// <summary>
	/// Frames since the last accepted playAnim call; EggAnimBol is refused until this reaches 40.
	/// </summary>
	private int timeAfterBol;

	private int q;
	/// <summary>
	/// Idle frames counted by Update while isPlaying is false; only stopJustAnimation resets it.
	/// </summary>
	private int pauseAfterAmin;
	[HideInInspector]
	public bool isLockBaseAnim;
	
	private bool isNeedStrah;
	private int timeNeedStrah;

	/// <summary>
	/// Shared counter that hands each new egg an id from 1 to 5 in turn: the sixth egg pushes it to
	/// 6, which wraps back to 1.
	/// </summary>
	private static int NumID_ForWardRobe;
	public int numID_ForWardRobe;

	public bool isStartDie;

	/// <summary>
	/// Shared by all eggs: once set, no further egg schedules startFirstAnim; playAnim sets it and
	/// destroy clears it.
	/// </summary>
	public static bool IsStartFirstAnim;

	/// <summary>
	/// Frames since the last EggAnimZevota pick; Update requires more than 360 before picking it
	/// again.
	/// </summary>
	private int pauseChavk;
	
	public override void Start () {
		base.Start ();
		
		audioSource = gameObject.AddComponent<AudioSource>();
		
		NotificationCenter.getI.addCallback(ClassBaseIconDisaster.DISASTER_START, disasterStarted);
		NotificationCenter.getI.addCallback(ClassFireBall.BALL_CREATED, disasterStarted);
		NumID_ForWardRobe ++;
		if (NumID_ForWardRobe > 5) {
			NumID_ForWardRobe = 1;
		}
		numID_ForWardRobe = NumID_ForWardRobe;
		
		
		string nameWard = PlayerPrefs.GetString(ClassIconSliderWardrobe.NAME_WARDROBE, ClassIconSliderWardrobe.DEFAULT);
		// With the NINJAS wardrobe saved, the EggAnimJump, EggAnimZevota and EggAnimDyhanie
		// branches of the random pick in Update are disabled.
		if (nameWard == ClassIconSliderWardrobe.NINJAS) {
		
		    isLockAnimJump = true;
		    isLockAnimZevota = true;
            isLockAnimDyhanie = true; 
		}


		// First idle pause is 100 to 299 frames, because the int overload of Random.Range excludes
		// its upper bound.
		timerAfterAnim = Random.Range(100, 300);

		// Random.Range(1, 10) yields 1..9, so only 6..9 passes, a 4 in 9 chance, and only while no
		// egg has claimed the first animation.
		if (!IsStartFirstAnim && Random.Range (1, 10) > 5) {
			IsStartFirstAnim = true;
			Invoke ("startFirstAnim", 2f);
		}

	}


	private void startFirstAnim () {
		if (!isPlaying) {
			playAnim (EggAnimDyhanie);
		} 
	}
	
	void disasterStarted (object sender) {
		// Ignored while base animations are locked or EggAnimStrah is already the current clip;
		// otherwise the reaction waits 10 to 99 frames, counted in Update.
		if (!isLockBaseAnim && nameAnimPlaing != EggAnimStrah) {
			isNeedStrah = true;
			timeNeedStrah = 0;
			timeIfStartSrah = Random.Range(10, 100);
		}
	}
	
	public void stopJustAnimation () {
		nameAnimPlaing = string.Empty;
		// Speed 0 freezes the Animator on its current pose; playAnim sets speed back to 1.
		anim.speed = 0;
		isPlaying = false;
		
		pauseAfterAmin = 0;
		timerAfterAnim = Random.Range(100, 300);
	}
	
	public void stopIspugAnimation () {
		// Restarts EggAnimStrah at 5% of its normalized time, only while the controller reports a
		// working disaster.
		if (ClassIconController.IconController.getIsExistsWorkedDisaster()) {
			anim.Play (EggAnimStrah, 0, 0.05f);
		}
	}
	
	public void stopAnim () {
		// Called twice in a row, the first call switches to EggAnimStat and the second stops it.
		if (nameAnimPlaing == EggAnimStat) {
			stopJustAnimation ();		
		} else {
			playAnim (EggAnimStat);		
		}
	}
	
	public void playAnimBol () {
		playAnim (EggAnimBol);
	}
	
	public void playAnim (string nameAnim) {
		
		// Checked before timeAfterBol is reset, so a refused EggAnimBol leaves the counter
		// running.
		if (nameAnim == EggAnimBol && timeAfterBol < 40) {
			return;
		}
		timeAfterBol = 0;


		anim.speed = 1;
		nameAnimPlaing =  nameAnim;
		anim.enabled = true;
		anim.Play (nameAnim);
		isPlaying = true;

        IsStartFirstAnim = true;

		if (nameAnim == EggAnimBol) {
			// Index is 0..3, so arrBol needs at least four clips; arrIspug below needs two and
			// arrDyh three.
			playSound(arrBol[Random.Range(0, 4)], 0.5f);
		}

		if (nameAnim == EggAnimChih) {
			playSound (chih, 1f);
		}

		if (nameAnim == EggAnimChihDouble) {
			playSound (chih, 1f);
		}

		if (nameAnim == EggAnimStrah) {
			playSound (arrIspug[Random.Range(0, 2)], 0.5f);
		}

		if (nameAnim == EggAnimDyhanie) {
			playSound (arrDyh[Random.Range(0, 3)], 0.25f);
		}

		
		if (nameAnim == EggAnimSmeh) {
            playSound(smeh, 0.2f);
		}

		if (nameAnim == EggAnimZevota) {
			playSound (zevota, 0.4f);
		}

	}

	private int timeIfStartSrah;

	public AudioClip[] arrBol;
	public AudioClip[] arrIspug;
	public AudioClip[] arrDyh;
	
	public AudioClip tresk;
	public AudioClip chih;
	public AudioClip smeh;
	public AudioClip zevota;

	[HideInInspector]
	public AudioSource audioSource;
	

	private int timerAfterAnim;

	public     override void Update () {
		
		base.Update ();
		
		// These early returns also stop every counter below, so the timers resume from where they
		// were once the lock lifts.
		if (isLockBaseAnim) {
			return;
		}
		
		if (isInEpidemArea) {
			return;
		}
		
		
		if (isDestroyStart) {
			return;
		}
		
		
		if (isStartDie) {
			return;
		}


		pauseChavk ++;

		
		

		timeAfterBol ++;
		
		
		if (isNeedStrah) {
			
			timeNeedStrah ++;
			// Delays are under 100 frames, so the check below fires before this 150-frame limit is
			// reached; e.g. a delay of 40 plays EggAnimStrah when timeNeedStrah becomes 41.
			if (timeNeedStrah > 150) {
				isNeedStrah = false;
			}
			
		}
		
		if (isNeedStrah && timeNeedStrah > timeIfStartSrah) {
			playAnim (EggAnimStrah);
			timeNeedStrah =  0;
			isNeedStrah  =  false;
		}


		
		if (!isPlaying) {
			
			pauseAfterAmin ++;
			if (pauseAfterAmin > timerAfterAnim) {
				
				// No idle pick while an EggAnimStrah reaction is pending.
				if (!isNeedStrah) {
					// rand is 1..999 and each branch falls through to the next when its lock
					// fails. E.g. 960 with EggAnimZevota locked plays EggAnimLookLeft, and 850
					// plays EggAnimLookRight unless the rotation quaternion's z is under 0.02.
					int rand = Random.Range (1, 1000);
					
					if (rand > 950 && !isLockAnimZevota && pauseChavk>360) {
						playAnim (EggAnimZevota);
						pauseChavk = 0;
                        playSound(zevota, 0.5f);
					} else if (rand > 900) {
						
						playAnim (EggAnimLookLeft);
					} else if (rand > 800 && !isLockAnimJump && Mathf.Abs(transform.rotation.z) < 0.02f) {
						
						playAnim (EggAnimJump);
					} else if (rand > 700) {
						
						playAnim (EggAnimLookRight);
					} else if (rand > 400 && !isLockAnimDyhanie) {
						
						playAnim (EggAnimDyhanie);
					} else if (rand > 200) {
						
						playAnim (EggAnimMorg);
					} else {
						
						// For rand 1..200, a roll of 6..9 out of 1..9 plays eggAnimStat, otherwise
						// EggAnimDyhanie, even when EggAnimDyhanie is locked.
						if (Random.Range (1, 10) > 5) {
							playAnim ("eggAnimStat");
						} else {
							playAnim (EggAnimDyhanie);
						}
					}
				
				}
			}
		} 
	
	}

	public void playSound (AudioClip clip, float volume = 0.5f) {
        Sound.Play(audioSource, clip, volume, false, false, true);
	}


	public void gotoAndPlay (string nameAnim, int numFrame) {
		float animLen = getAnimLengh (nameAnim);
		// Example: a 2-second clip and numFrame 2 give 1/2 × 1 = 0.5; getAnimLengh returns 0 when
		// no clip has that name.
		float normalized = 1f / animLen * (numFrame-1);
		anim.Play (nameAnim,0,normalized);
	}
	
	public float getAnimLengh (string nameAnim) {
		RuntimeAnimatorController ac = anim.runtimeAnimatorController; 
		float len = 0f;
		for(int i = 0; i < ac.animationClips.Length; i++)
		{
			// When names repeat, the last matching clip's length is returned.
			if(ac.animationClips[i].name == nameAnim) {
				len = ac.animationClips[i].length;
			}
		}
		return len;
	}

	public static void ClearStaticVar () {
		// After this, the next egg started receives id 1.
		NumID_ForWardRobe = 0;
	}
	
	public     override void destroy () {
		// Lets another egg schedule startFirstAnim again; removing the callbacks keeps the
		// notification center from calling back into a destroyed egg.
		IsStartFirstAnim = false;
		NotificationCenter.getI.removeCallback(ClassBaseIconDisaster.DISASTER_START, disasterStarted);
		NotificationCenter.getI.removeCallback(ClassFireBall.BALL_CREATED, disasterStarted);
		base.destroy ();
	}
	
}
