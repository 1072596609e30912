/*
 * Drives a breakable egg in a level, built on the epidemic behaviour of EggEpidem. Every started
 * egg joins the static ArrEggsObjClass list and listens for the level's mouse-down and mouse-up
 * events. Each event flags the eggs within 0.9 world units of the pointer, and TestMouseNeast then
 * picks the nearest flagged egg and posts EGG_MOUSE_DOWN or EGG_MOUSE_UP. FixedUpdate counts ticks
 * spent under flood water, and collisions scale their impact by a multiplier chosen from the other
 * object's tag. Each death path here calls AddCountBroken, which raises a count saved in
 * PlayerPrefs, and then posts EGG_DIE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Egg : EggEpidem
{

    public GameObject eggSliz;
    public GameObject eggTresch;

    public GameObject ignorForDestroy;
    public GameObject ignorForCrack;

    public bool isOnlyStandartReactOnVeter = false;

    /// <summary>
    /// Notification names posted through NotificationCenter, with this egg's GameObject as the
    /// payload.
    /// </summary>
    public static string EGG_DIE = "EGG_DIE";
    public static string EGG_MOUSE_DOWN = "EGG_MOUSE_DOWN";
    public static string EGG_MOUSE_UP = "EGG_MOUSE_UP";

    /// <summary>
    /// PlayerPrefs key under which the total number of broken eggs is kept across sessions.
    /// </summary>
    public static string COUNT_BROKEN_EGGS = "COUNT_BROKEN_EGGS1";

    /// <summary>
    /// Holds every egg that has run Start and not yet run destroy, and both static helpers loop
    /// over it.
    /// </summary>
    public static ArrayList ArrEggsObjClass = new ArrayList();


    /// <summary>
    /// Shared by all eggs and increased on each Start, so idd values rise in the order the eggs
    /// start.
    /// </summary>
    private static int ID = 0;

    /// <summary>
    /// Number of bee hits that cracks the egg (at half this value) and shatters it (once exceeded).
    /// </summary>
    public int countBeeTouch = 40;
    private int currentCountBeeTouch = 0;
    /// <summary>
    /// Counts FixedUpdate ticks since the last collision that was handled, and throttles bee hits.
    /// </summary>
    private int pauseBeeTouch = 0;


    [HideInInspector]
	public int
			idd;

	public float baseImpactToDestroy = 10;
	public float baseImpactToCrack = 5;


	/// <summary>
	/// FixedUpdate ticks the egg may spend under water before it starts to die.
	/// </summary>
	public float liveInWater = 170;

	/// <summary>
	/// The new modifier hides the inherited kBreakRock, so code in the base classes still reads the
	/// base field and not this one.
	/// </summary>
	public new float kBreakRock = 5;
	public float kBreakEgg = 1;
	public float kBreakWood = 1;
	public float kBreakGlass = 1;
    public float kBreakStone = 5;
    public float kCrackGround = 1;

	[HideInInspector]
	public int timeInWater;
	[HideInInspector]
	public int timeInWaterFixed;

	[HideInInspector]
	public bool isMouseEvent;
	[HideInInspector]
	public bool isMousePress;
	[HideInInspector]
	public float distMouse;

	public bool isDied = false;

	public static int CountBrokenForAchi = 0;

	/// <summary>
	/// Runs base.Start first, then turns the crack and destroy thresholds into the egg's physics
	/// parameters.
	/// </summary>
	public override void Start()
	{
        base.Start ();
		ID++;
		idd = ID;
		// A value of 200 from the Inspector is replaced by 170.
		if(liveInWater == 200 ) {
			liveInWater = 170;
		}

		createOwnPhysicParam(baseImpactToCrack, baseImpactToDestroy);

		tSkelet.SetActive(false);
		ArrEggsObjClass.Add(this);

        // Kinematic eggs take no effect from wind.
        if (body.isKinematic) {
            isReactOnVeter = false;
        }

		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDown);
		NotificationCenter.getI.addCallback(ClassLevelController.EVENT_MOUSE_UP, mouseUp);
	}

	/// <summary>
	/// Plays EggAnimSmeh on every listed egg that has not started dying.
	/// </summary>
	public static void StartSmehToAll() {
		foreach (Egg curEgg in ArrEggsObjClass) {
			if (!curEgg.isStartDie) {
				curEgg.playAnim(ClassEggAnimation.EggAnimSmeh);
			}
		}
	}

	/// <summary>
	/// Dying eggs ignore the mouse unless an epidemic is running on them. The egg only marks itself
	/// as a candidate here, and TestMouseNeast decides which egg receives the press.
	/// </summary>
	private void mouseDown( object sender ) {
		if (isStartDie && !isEpidemAction) {
			return;
		}


		distMouse = getDistMouse();
		if (distMouse < 0.9f) {
			isMouseEvent = true;
		}
	}

	/// <summary>
	/// A release farther than 0.9 units away drops the candidate flag and removes any distance
	/// marker that is still showing.
	/// </summary>
	private void mouseUp( object sender ) {
		if (isStartDie && !isEpidemAction) {
			return;
		}

		distMouse = getDistMouse();
		if (distMouse < 0.9f) {
			isMouseEvent = true;
		} else {
			isMouseEvent = false;
			if (isExistsDistanceArea) {
				cancelEpidemDisaster();
			}
		}
	}


	private void setMouseDownReal() {
		if (isStartDie && !isEpidemAction) {
			return;
		}

		isMousePress = true;
		NotificationCenter.getI.postNotification(EGG_MOUSE_DOWN, gameObject);
	}

	/// <summary>
	/// EGG_MOUSE_UP is posted only after an earlier press, so a release without a press posts
	/// nothing.
	/// </summary>
	private void setMouseUpReal() {
		if (isMousePress ) {
			isMousePress = false;
			NotificationCenter.getI.postNotification(EGG_MOUSE_UP, gameObject);
		}
	}


	/// <summary>
	/// Needs the mouse callbacks to have set isMouseEvent and distMouse beforehand. For example,
	/// with egg A flagged at 0.4 and egg B at 0.7, A is chosen and both flags are cleared. After a
	/// release, every egg's press state is also reset.
	/// </summary>
	public static void TestMouseNeast(bool isWasDown ) {
		
		float minDistMouse = float.MaxValue;
		Egg closestEgg = null;
		
		foreach( Egg curEgg in ArrEggsObjClass ) {
			if (curEgg.isMouseEvent) {
				float curDist = curEgg.distMouse;
				if ( curDist < minDistMouse ) {
					minDistMouse = curDist;
					closestEgg = curEgg;
				}
				
				curEgg.isMouseEvent = false;
			}
		}

        if (closestEgg != null) {
			if (isWasDown) {
				closestEgg.setMouseDownReal();
			} else {
				closestEgg.setMouseUpReal();
			}
        }

        if (!isWasDown) {
			foreach( Egg curEgg in ArrEggsObjClass ) {
                curEgg.isMouseEvent = false;
				curEgg.isMousePress = false;
			}
        }
	}

	private float getDistMouse() {

		// Zeroing z keeps the distance within the 2D plane of the level.
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pos.z = 0;
		return Vector3.Distance(transform.position, pos);
	}


	public override void removeIfIsLiveFalse()
	{
		// isDied is set before the base call, so any code reached from that call already sees the
		// egg as dead.
		isDied = true;

		base.removeIfIsLiveFalse();
		AddCountBroken();

        NotificationCenter.getI.postNotification(EGG_DIE, gameObject);
	}


	/// <summary>
	/// After the base wind effect, extra spin applies only to an egg that is alive, out of the
	/// water and not limited to the standard reaction.
	/// </summary>
	public override void effectFromVeter()
    {
        if (isPause) {
            return;
        }

        // An egg with a child named "perem" ignores the wind completely.
        if ( transform.FindChild("perem") != null ) {
			return;
		}

        if (!isReactOnVeter) {
            return;
        }


		base.effectFromVeter();

		if (isInWaterNow) {
			return;
		}
		if ( isDied ) {
			return;
		}

		if( isInWater ) {
			return;
		}

		if (isOnlyStandartReactOnVeter) {
			return;
		}
		
		// Keeps the spin within a band. With coursVeter 1 and kVeter 1, a spin of 50 becomes 162.5
		// and a spin of 300 becomes 230, while values from 120 to 230 are left unchanged.
		float absAngulVel = Mathf.Abs(body.angularVelocity);
		if( absAngulVel < 120) {
			body.angularVelocity = 130 * ClassIconController.coursVeter * kVeter * 1.25f;
		} else if ( absAngulVel > 230 ) { 
			body.angularVelocity = (int)(230 * ClassIconController.coursVeter);
		}
	}
	
	
	public override void onFire(ClassFire classObjfire)
	{
        if (isPause) {
            return;
        }

        base.onFire(classObjfire);
		ClassLevelController.LevelController.resetTimeWaitLose();
	}
	
	/// <summary>
	/// Shows the skeleton tinted black and reuses the water fade to remove the burning egg.
	/// </summary>
	public override void startDestroyFromFire()
    {
		isStartDie = true;
		ClassLevelController.LevelController.resetTimeWaitLose();
		
        tSkelet.SetActive(true);
		tSkelet.GetComponent<SpriteRenderer>().material.color = new Color(0, 0, 0, 1);
		StartCoroutine( "dieInWater" );
	}


	public override void startDestroyFromBlow() {
		if (!isAllowDestroyFromBlow) {
			return;
		}
			if(!isStartDie ) {
			isStartDie = true;
			print("Egg startDestroyFromBlow ");
			createOskoloks();
		}

	}
	
	public override void FixedUpdate() {
		base.FixedUpdate ();
		// Counts up even while paused, so the bee throttle keeps running.
		pauseBeeTouch++;

        if (isPause) {
            return;
        }

		if (!isStartDie ) {
			if( ClassWaterDisaster.IsWaterInAction  ) {
				testDieInWater();
            }
		}
	}

	public void stopActionWater() {
		timeInWater = 0;
		timeInWaterFixed = 0;
		
		isLockBaseAnim = false;
		isInWater = false;
		isInWaterNow = false;
	}

	/// <summary>
	/// The egg is under water when the surface is more than 0.2 above its centre. The counter rises
	/// by one per tick under water and falls by one per tick out of it. Dying starts only on the
	/// tick when the counter equals liveInWater, so it starts at most once.
	/// </summary>
	void testDieInWater() {

		float waterY = ClassWaterDisaster.WaterDisaster.curUpYWater;
		Vector3 tPos = transform.position;

		bool isUnderWater = waterY - tPos.y > 0.2f;
		if ( isUnderWater ) {

			isLockBaseAnim = true;
			isInWater = true;
			
			if( ++timeInWater == liveInWater ) {
				isStartDie = true;
				tSkelet.SetActive(true);
                StartCoroutine("dieInWater");
			}
		} else if ( timeInWater > 0 ) {
			timeInWater--;
			isInWater = false;
		}
	}

	/// <summary>
	/// Lowers alpha by 0.05 every 0.05 s, from 1 down to roughly 0 (about 21 passes). Stopping
	/// below -0.02 still lets the nearly-zero last pass run despite float rounding. For "eggTelo",
	/// the renderer of its "New Sprite" child is faded instead. Each faded part resets the level's
	/// lose timer.
	/// </summary>
	IEnumerator dieInWater() {
		int countChildren = transform.childCount;
		
		float alpha = 1;
		while( alpha >= -0.02f ) 
		{
			for (int i=0; i < countChildren; i++) {
				
				GameObject partEgg = transform.GetChild(i).gameObject;
				if( partEgg.tag == "partEgg" ) {
					SpriteRenderer rend = partEgg.GetComponent<SpriteRenderer>();
					if (partEgg.name == "eggTelo") {
						Transform transChild = partEgg.transform.FindChild("New Sprite");
						rend = transChild.GetComponent<SpriteRenderer>();
					}
					
					if( rend != null ) {
                        ClassLevelController.LevelController.resetTimeWaitLose();

                        Color c = rend.material.color;
                        c.a = alpha;
                        rend.material.color = c;
					}
				}
			}
			
			yield return new WaitForSeconds(0.05f);
			alpha -= 0.05f;
		}

        // Once the fade ends, the mass collider is removed and the egg stops reacting to collision
        // damage. The egg is then counted as broken and announced as dead.
        Destroy(massCircle);
		biggestCircle.density = 1.8f;


		isAllowDestroyFromCollision = false;

        isDied = true;

		body.angularDrag = 0;
		body.drag = 0;
		AddCountBroken();

		NotificationCenter.getI.postNotification(EGG_DIE, gameObject);
	}

	public override void OnCollisionEnter2D(Collision2D collision)
	{
		base.OnCollisionEnter2D (collision);


		// Any collision after at least two ticks resets the throttle, even one that is not from a
		// bee. Only bees whose curAim is this egg are counted.
		if (pauseBeeTouch > 1) {
			
			pauseBeeTouch = 0;
			if (collision.gameObject.tag == "bee") {
				
				ClassBee bee = collision.gameObject.GetComponent<ClassBee>();
				if( bee != null && bee.curAim != null && bee.curAim.gameObject == gameObject ) {
					currentCountBeeTouch++;
					
					if( currentCountBeeTouch > countBeeTouch ) {
						print("Egg OnCollisionEnter2D ");
						createOskoloks();
					} else {
						
						// Every third counted hit plays EggAnimBol. With the default of 40, the
						// 20th hit cracks the egg and the 41st shatters it.
						if( (currentCountBeeTouch % 3) == 0 && !isStartDie) {
							playAnim(ClassEggAnimation.EggAnimBol);
						}
						
						if( currentCountBeeTouch == countBeeTouch/2 ) {
							setCrackFromCollision(null, 0);
						}
					}
				}
			}
		}
		
	}
	
	public override void inWaterEnter() {
		base.inWaterEnter ();
	}
	public override void inWaterExit() {
		base.inWaterExit ();
	}

	/// <summary>
	/// Only the first valid call has any effect. It shows and plays the crack sprite and halves
	/// impactToDestroy, so a cracked egg breaks more easily.
	/// </summary>
	public override void setCrackFromCollision(Collision2D collision, float force) {

		if (ignorForCrack != null && collision != null && ignorForCrack == collision.gameObject) {
			return;
		}

		if (collision != null && collision.gameObject != null && collision.gameObject.tag == "bee" ) {
			return;
		}
		
		if ( !isCrakStart ) {
			
			eggTresch.GetComponent<SpriteRenderer>().enabled = true;
			eggTresch.GetComponent<ClassBaseAnimation>().playAnimate();
			
			impactToDestroy /=2;

			isCrakStart = true;
			if( !isStartDie ) {
				playAnim(ClassEggAnimation.EggAnimBol);
			}
		}
	}

	public override void detectDamage(Collision2D collision, bool isRepeateFromOtherObject = false ) {

		// Contact with a "ship" shatters the egg straight away and skips the normal damage check.
		if (!isDestroyStart) {
			GameObject curObj = collision.gameObject;
			if (curObj.tag == "ship") {
				print("Egg detectDamage gameObject=" + curObj);
				createOskoloks();
			} else {
				base.detectDamage( collision, isRepeateFromOtherObject );
			}
		}
	}




	/// <summary>
	/// Places the spawned eggSliz below the egg's centre by two thirds of its own half-height. For
	/// example, a half-height of 0.3 puts it 0.2 lower.
	/// </summary>
	public override void createOskoloks() {

		GameObject cloneSliz = Instantiate(eggSliz);
		
		float slizHalfHeight = cloneSliz.GetComponent<SpriteRenderer>().bounds.extents.y;
		float eggHalfHeight = render.bounds.extents.y;

		float slizY = transform.position.y - slizHalfHeight/1.5f;
		cloneSliz.transform.position = new Vector3 ( transform.position.x, slizY, 0);
		cloneSliz.transform.localScale = new Vector3(1.2f,1.2f, 0);

		ClassLevelController.LevelController.resetTimeWaitLose();
		playSound(tresk, 0.1f);
		isDied = true;
		base.createOskoloks();
	}

    public override void setDamageFromCollision(Collision2D collision, float force) {

        if (ignorForDestroy != null && ignorForDestroy == collision.gameObject) {
            return;
        }
				
				// Ground hits only crack the egg, and only above impactToCrack, unless
				// destoryFromTagObject is "ground". Bees never damage it here.
				if (collision.gameObject.tag == "ground" && destoryFromTagObject != "ground" ) {
					 if ( force > impactToCrack ) {
					 	setCrackFromCollision( null, 0 );
					 }

					return;
				}

				if (collision.gameObject.tag == "bee") {
					return;
				}
			
            base.setDamageFromCollision(collision, force);

	}

	/// <summary>
	/// Multiplies the base impact by a factor chosen from the other object's tag. For example, an
	/// impact of 2 against "stone" with kBreakStone 5 becomes 10.
	/// </summary>
	public override float getForceCollideObject( Collision2D collision) {
		float imp = base.getForceCollideObject(collision);
		
		if (collision.gameObject.tag == "stone") {
			imp *= kBreakStone;
		}
		if (collision.gameObject.tag == "rock") {
			imp *= kBreakRock;
		}
		if (collision.gameObject.tag == "egg") {
			imp *= kBreakEgg;
		}
		if (collision.gameObject.tag == "wood") {
			imp *= kBreakWood;
		}
		if (collision.gameObject.tag == "glass") {
			imp *= kBreakGlass;
		}
        if (collision.gameObject.tag == "ground") {
            imp *= kCrackGround;
        }
		return imp;
	}

	public override void destoyFromOtherObject() {
		
		createOskoloks();
	}

	public static int GetCountBroken() {
		return PlayerPrefs.GetInt(COUNT_BROKEN_EGGS, 0 );
	}
	/// <summary>
	/// Reads the saved total, adds one and writes it back, and also raises the in-memory count kept
	/// for achievements.
	/// </summary>
	public static void AddCountBroken() {
		int count = GetCountBroken() + 1;
		PlayerPrefs.SetInt(COUNT_BROKEN_EGGS, count);
		CountBrokenForAchi++;
	}


	public override void destroy () {

		// Returns early once isDestroyWas is set, so the cleanup below does not run a second time.
		if (isDestroyWas) {
			return;
		}


		isDied = true;


		// Unhooks the mouse callbacks so the notification center stops calling into this egg, then
		// stops the fade coroutine.
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_DOWN, mouseDown);
		NotificationCenter.getI.removeCallback(ClassLevelController.EVENT_MOUSE_UP, mouseUp);

		StopCoroutine("dieInWater");
		isStartDie = true;

		
		// Takes the egg out of the registry before base.destroy runs.
		ArrEggsObjClass.Remove(this);
		base.destroy ();

	}

}
