/*
 * Adds the epidemic disaster to an egg. prepareEpidemDisaster spawns a distance marker that
 * follows the egg until the egg is infected or the marker is removed. Selecting the egg with the
 * mouse infects it, and an infected egg's area makes any other egg whose solid collider touches it
 * wait timerBeforShowEpidemArea fixed ticks before becoming infected too. Infection spawns the
 * area, starts a 285-tick animation timeline and ends by shattering the egg. The static helpers
 * use SendMessage to reach every object tagged "egg".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EggEpidem : ClassEggAnimation
{
	public GameObject areaEpidem;
	public GameObject distanceEpidem;

	private GameObject cloneAreaEpidem;
	private GameObject cloneDistanceEpidem;

	/// <summary>
	/// Set by infection and cleared in areaDisasterOver. While it is set, removeAreaDist leaves the
	/// distance marker in place.
	/// </summary>
	public bool isEpidemAction = false;

	public bool isExistsDistanceArea = false;

	public static string EGG_EPIDEM_SELECTED = "EGG_EPIDEM_SELECTED";


	public GameObject tSkelet;
	
	public Collider2D massCircle;
	public Collider2D biggestCircle;
	

    public int timerBeforShowEpidemArea = 118;
	/// <summary>
	/// These counters are never reset, so each timeline can run at most once for each egg.
	/// </summary>
	private int timerWaitZarazaInArea = 0;
	private int timerWaitEpidemAction = 0;
	private int timerAnimEpidem = 0;

	
	public override void Start() {
		base.Start();
	}

	public void prepareEpidemDisaster() {
		if (isStartDie) {
			return;
		}
		if (isExistsDistanceArea) {
			return;
		}

		// Spawns at most one marker, at the skeleton's position.
		if (!isEpidemAction && cloneDistanceEpidem == null) {
			cloneDistanceEpidem = Instantiate(distanceEpidem, tSkelet.transform.position, Quaternion.identity);
			isExistsDistanceArea = true;
		}
	}
	
	public void cancelEpidemDisaster() {
		
		removeAreaDist();
	}
	
	public void areaDisasterOver() {
		isEpidemAction = false;
		createOskoloks();
	}

	/// <summary>
	/// Infects this egg, clears the distance markers of all eggs, and then announces the selection.
	/// </summary>
	public void createAreaEpidemFromMouse() {

		if (isStartDie) {
			return;
		}

        zarazhaem ();
        RemoveAreaDistAll ();
        
        NotificationCenter.getI.postNotification(EGG_EPIDEM_SELECTED, gameObject);
	}

	/// <summary>
	/// Clears this egg's marker, spawns the area with this egg as its parent, and marks the egg as
	/// dying so it cannot be infected a second time.
	/// </summary>
	private void zarazhaem() {


        if (isStartDie) {
            return;
        }

		removeAreaDist();

		cloneAreaEpidem = Instantiate(areaEpidem, transform.position, Quaternion.identity);

		cloneAreaEpidem.GetComponent<ClassEpidemArea>().eggParentObjectClass = this;

		isEpidemAction = true;
		isInEpidemArea = true;

        isStartDie = true;

		body.WakeUp();

		playFirstAnimEpidem();
	}

	public void setInEpidemArea( Collider2D myColider ) {

		if (isStartDie) {
			return;
		}

		if (isInEpidemArea) {
			return;
		}

		// Only solid colliders start infection, and isInEpidemArea stops a second waiting
		// coroutine from starting.
		if ( myColider.isTrigger == false && !isInEpidemArea  ) {
			isInEpidemArea = true;
			StartCoroutine( waitEpidemFU() );
		}
	}

    IEnumerator waitEpidemFU() {

        // Uses a pre-increment, so with the default of 118 the loop waits 117 fixed steps before
        // infecting.
        while ( ++timerWaitZarazaInArea < timerBeforShowEpidemArea ) {
            ClassLevelController.LevelController.resetTimeWaitLose();
            yield return new WaitForFixedUpdate();
        }

        zarazhaem();
    }

	// Update is called once per frame
	public override void Update () {

		base.Update();

		if (isStartDie) {
			return;
		}

		// The marker follows the skeleton every frame until the egg starts dying.
		if (cloneDistanceEpidem != null) {
			cloneDistanceEpidem.transform.position = tSkelet.transform.position;
		}
	}

	public void playFirstAnimEpidem() {
		playAnim(ClassEggAnimation.EggAnimEpidem);
		isLockBaseAnim = true;
		
		ClassLevelController.LevelController.resetTimeWaitLose();

		StartCoroutine(actionAnimEpidem());
	}

	IEnumerator actionAnimEpidem() {

		// Timeline in fixed ticks: EggAnimChih starts at 85 and stops at 131, EggAnimChihDouble
		// plays from 201 to 229 and again from 271, and at 285 the egg shatters.
		while (++timerAnimEpidem < 285 ) {
			ClassLevelController.LevelController.resetTimeWaitLose();

			if( timerAnimEpidem == 85 ) {
				playAnim(ClassEggAnimation.EggAnimChih);
            }

			if( timerAnimEpidem == 131 ) {
				stopJustAnimation();
            }

			if( timerAnimEpidem == 201 ) {
				playAnim(ClassEggAnimation.EggAnimChihDouble);
			}

			if( timerAnimEpidem == 229 ) {
				stopJustAnimation();
			}
			if( timerAnimEpidem == 271 ) {
				playAnim(ClassEggAnimation.EggAnimChihDouble);
			}

			yield return new WaitForFixedUpdate();
        }

		stopJustAnimation();

		areaDisasterOver();
    }

	public void endFirstAnimEpidem() {
	}

	public void stopAnimChih() {
	}
	public void stopAnimChihDouble() {
	}
	public void stopAnimChihDoubleBreack() {
	}



	public static void RemoveAreaEpidemAll() {
		
		GameObject[] arrEggObj = GameObject.FindGameObjectsWithTag("egg");
		foreach( GameObject curEgg in arrEggObj ) {
			curEgg.SendMessage("removeAreaEpidem");
		}
	}
	
	/// <summary>
	/// Hands removal of the area to ClassEpidemArea.startHide and then drops the reference.
	/// </summary>
	void removeAreaEpidem() {

		if (cloneAreaEpidem != null) {
			cloneAreaEpidem.GetComponent<ClassEpidemArea>().startHide();
			cloneAreaEpidem = null;
		}
	}
	
	
	public static void RemoveAreaDistAll() {
		
		GameObject[] arrEggObj = GameObject.FindGameObjectsWithTag("egg");
		foreach( GameObject curEgg in arrEggObj ) {
			curEgg.SendMessage("removeAreaDist");
		}
	}
	
	void removeAreaDist() {

		// Does nothing while an epidemic is running on this egg.
		if (!isEpidemAction && cloneDistanceEpidem != null) {
			DestroyObject(cloneDistanceEpidem);
			cloneDistanceEpidem = null;
			isExistsDistanceArea = false;
			body.WakeUp();
		}
	}

	public override void destroy () {

		if (isDestroyWas) {
			return;
		}

		// Clears both spawned objects before base.destroy runs.
		removeAreaEpidem();
		removeAreaDist();


		base.destroy ();
	}

}
