/*
 * A bee that flies toward a target, turns to face it and bounces off whatever it touches; after
 * touching a trigger tagged "water" it sinks and fades. startFlyToAim and startFlyToHome set the
 * target and raise isStartFly. While that flag is set, FixedUpdate re-reads curAim each step, or
 * on a home flight destroys the bee once it is above worldScreenSize.y. Collision callbacks share
 * the pauseContrImp counter with FixedUpdate to limit how often bounces are applied. The fire path
 * is startDestroyFromFire, then startToBlack, then endActionBlack, which sets isInFire before
 * creating fragments so they get smaller impulses.
 */
using UnityEngine;
/**
 * Класс пчелы. Содержит описание самой пчелы, ее крыльев. Пчелы вылетают из ули
 * изначально должны находится внутри улья, а не за экраном как весь гейм объект
 * поэтому переопределенная процедура removeFirstIfOutOfScreen здесь - пустая
 * Двигатель (мотора) для вылета находятся в префабе
 * Импульс отталкивания при упрощенном способе столкновения упрощается до контроля
 * импульса на OnCollisionEnter2D.
 */
public class ClassBee : ClassDestroyObjects
{
	public GameObject curAim;
	Vector3 posHome;
	bool isStartFly;
	int timeInWater;
	Vector3 target;
	float angry = 0.9f;

	public float otskok = 45f;
	int pauseContrImp;
	float dragFlyToAim = 6;
	public bool isOskConnected = true;
	public float k_Forse = 1;

	public override void Start(){
		base.Start();
		// The home point is set higher than the destroy threshold in testBeeInHome, so the bee is
		// removed before it reaches the point.
		posHome = new Vector3(0,worldScreenSize.y * 1.5f);
		createOwnPhysicParam(100,100);


		isTestOutScreen = false;
		timeInFire2 = 1; 
	}

	public override void removeFirstIfOutOfScreen(){}

	// метод старта полета к кокой-то цели
	public void startFlyToAim(GameObject objectAim)
	{
		if(isInWater) return;

		curAim = objectAim;
		// Only the flight to an aim raises drag; the home flight keeps whatever drag the body
		// already has.
		body.drag = dragFlyToAim;
		isStartFly = true;
	}

	// метод старта полета домой
	public void startFlyToHome()
	{
		if(isInWater) return;

		curAim = null;
		target = posHome;
		isStartFly = true;
		// The fade starts two seconds after the order. Invoke finds the method by its name string,
		// so renaming startBeeAlphaTo0 silently stops the fade.
		Invoke("startBeeAlphaTo0",2f);
	}

	void startBeeAlphaTo0(){
		startAlphaTo0(true,0.05f);
	}

	//  поворачиваем голову в цель
	public override void Update()
	{
		if(isPause)return;

		base.Update();
			
		if(isInWater){

			timeInWater ++;
			// The test is == rather than >=, so the fade starts once even though the counter keeps
			// growing. The return skips turning the bee for that frame only.
			if(timeInWater==150){
				startAlphaTo0(true,0.03f );
				return;
			}
		}			

		Vector3 difference = (target - transform.position).normalized;
		float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
		// rotZ is the direction's angle from the x axis. For a target straight above, rotZ is 90
		// and the z rotation becomes 180.
		transform.rotation = Quaternion.AngleAxis(rotZ+90, Vector3.forward);
	}

	//  полет
	public override void FixedUpdate()
	{
		if(isPause)return;

		base.FixedUpdate ();
		if(!isStartFly)return;
		
		if(curAim != null)
			target = curAim.transform.position;
		else{
			testBeeInHome();
		}

		pauseContrImp ++;

		//  подталкивани

		float dist = Vector3.Distance(target,transform.position);
		float force = angry * (body.mass) * dist;
		// With mass 1, angry 0.9 and distance 5, the raw value is 4.5, which is clamped to 0.01.
		// The force stays at the maximum unless the bee is very close to the target.
		force = Mathf.Clamp(force,0.005f,0.01f);
		force *= k_Forse;

		Vector3 norm = (target - transform.position).normalized;
		body.AddForce(norm * force,ForceMode2D.Impulse);
	}

	void testBeeInHome()
	{
		if(transform.position.y > worldScreenSize.y){
			
			DestroyObject(gameObject);		
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		
		if(other.gameObject.tag == "water"){
			// включить гравитацию
			body.gravityScale = 1;		
			isInWater = true;
			// Clearing the flag stops FixedUpdate from pushing the bee, so gravity alone pulls it
			// down.
			isStartFly = false;
			
			body.angularDrag = 4;
			body.drag = 0;
			
			// This expects the first child to carry ClassBeeWings.
			transform.GetChild(0).gameObject.GetComponent<ClassBeeWings>().stop();
		}
		
	}


	public override void OnCollisionEnter2D(Collision2D collision)
	{
		if(isInWater) return;
		contrImpuls(collision);
	}
	
	public override void OnCollisionStay2D(Collision2D collision)
	{
		if(isInWater) return;
		contrImpuls(collision);
	}

	void contrImpuls(Collision2D collision)
	{
		// FixedUpdate increments the counter and this method resets it, so bounces are at least
		// three physics steps apart.
		if( pauseContrImp > 2){
			
			pauseContrImp = 0;
			ContactPoint2D contact = collision.contacts[0];
			Vector3 point = contact.point;	
			Vector3 norm = point - transform.position; // нормаль вектора
			
			// With otskok 45, mass 1 and angry 0.9, the impulse has size 4.05 and points away from
			// the first contact point.
			norm = Vector3.Normalize(norm) * otskok * body.mass * angry * 0.1f;
			body.AddForce(-norm,ForceMode2D.Impulse);
		}	
	}

	public override void startDestroyFromFire ()
	{
		startToBlack(0f,0.1f); 	
	}

	bool isInFire = false;
	public override void endActionBlack ()
	{
		isInFire = true;
		createOskoloks ();
	}
	
	public override Vector2 getImpForOskoloks ()
	{	

		// After burning, the fragments get no push and a slower spin.
		return (isInFire)?new Vector2(0,0):new Vector2(1.6f,2.1f); 		
	}

	public override Vector2 getRotationForOskoloks ()
	{
		return (isInFire)? new Vector2(0.01f,0.02f):new Vector2(0.1f,0.3f);
		
	}	
	
}
