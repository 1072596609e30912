/*
 * A flood that starts below the screen and rises with SmoothDamp. When its upward speed drops to
 * 0.01, it posts WATER_MAX and sinks. Once it is below its start height, it posts WATER_OVER and
 * stops moving. The static fields expose the current instance and whether water is active, and
 * OnDestroy clears both. Trigger contacts are passed on as inWaterEnter and inWaterExit to any
 * ClassBaseGameObject. curUpYWater gives the water's top edge to other code.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * Класс "водяное бедствие".
 * 
 * 
 * 
 */
public class ClassWaterDisaster : ClassBaseGameObject
{
	public static ClassWaterDisaster	WaterDisaster;

	public static string WATER_OVER = "WATER_OVER";
	public static string WATER_MAX = "WATER_MAX";
	private Vector3 wantedPos;
	private Vector3 startPos;
	Vector3 velocityWater;
	bool isWaterStopped;
	int cours = 1;

	public static bool IsWaterInAction = false;
	float heightWater;
	float heightWater2;

	public Text textDebug;

	public override void Start()
	{	
		base.Start();	
		// The water starts with an upward speed of 1, so the peak test does not see a speed at or
		// below 0.01 on its first step.
		velocityWater = new Vector3(0,1,0);
		heightWater = GetComponent<BoxCollider2D>().size.y;
		heightWater2 = render.bounds.size.y;
		
		startPos = new Vector3(0,Screen.height,0);
		Vector3 borderPos = Camera.main.ScreenToWorldPoint(startPos);
		// This negates the world y of the screen's top edge and lowers the centre by
		// heightWater/1.3 below that.
		startPos = new Vector3(0,-borderPos.y - heightWater/1.3f,0);
		
		// With its centre at minus half its height, the water's top edge rests at y 0 when it
		// peaks.
		wantedPos = new Vector3(0,-heightWater/2f,0);
		transform.position = startPos;
		
		cours = 1;
		WaterDisaster = this;
		IsWaterInAction = true;
	}
	
	public void setCoursDown(){
		
		cours = -1;		
		wantedPos = startPos;
		// Doubling moves the goal past startPos; for example, -10 becomes -20. Since SmoothDamp
		// only approaches its goal, this lets the water cross startPos and trigger the end test.
		wantedPos.y *= 2;
		
	}
	
	void FixedUpdate()
	{
		if(isWaterStopped)return;

		if(cours == 1){
			
			transform.position =  Vector3.SmoothDamp(transform.position,
			                                         wantedPos, ref velocityWater,2f);
			
			if(velocityWater.y <= 0.01f){

				setCoursDown();
				
				NotificationCenter.getI.postNotification(ClassWaterDisaster.WATER_MAX,gameObject);
			}
			
		}else{
			
			transform.position =  Vector3.SmoothDamp(transform.position,
			                                         wantedPos, ref velocityWater,7f);
			
			if(transform.position.y < startPos.y){
				
				isWaterStopped = true;
				NotificationCenter.getI.
					postNotification(ClassWaterDisaster.WATER_OVER,gameObject);	
			}
		}
		
		// определяем текущую высоту
		curUpYWater = transform.position.y+heightWater/2f;
		// This runs on every step until the water stops, because the early return then skips it.
		ClassLevelController.LevelController.resetTimeWaitLose();

	}

	/// <summary>
	/// -99 means there is no water; OnDestroy sets it back to this value.
	/// </summary>
	public float curUpYWater = -99f;

	void OnTriggerEnter2D(Collider2D other)
	{
				
		ClassBaseGameObject item = other.gameObject.GetComponent<ClassBaseGameObject>();
		
		if(item != null){
		
			item.inWaterEnter();
			
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		ClassBaseGameObject item = other.gameObject.GetComponent<ClassBaseGameObject>();
		
		if (item!=null) {	
			item.inWaterExit();
		}
	}
	
	void OnDestroy ()
	{
		IsWaterInAction = false;
		WaterDisaster = null;
		curUpYWater = -99f;

	}
}
