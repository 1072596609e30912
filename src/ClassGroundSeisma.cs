/*
 * Shakes the ground up and down through its rigidbody, with a swing that first grows and then dies
 * away. createSeisma stores the start position and resets the counters. While the shake runs, each
 * FixedUpdate moves the body one step and redraws the outline. At the end the start position is
 * restored and SEISMA_OVER is posted.
 */
using UnityEngine;

/**
 * дополнительные параметры для бедствия "разлом" здесь происходят сотрясения грунта
 * 
 * 
 */

public class ClassGroundSeisma : ClassGroundBase
{
	public static string SEISMA_OVER = "SEISMA_OVER";

	bool isStartSeisma;
	
	float maxPik ;
	float curPic;
	
	float stepPos;
	int coursSwing;
	
	int coursScale;
	int startScale;
	int minScale;
	int curScale;	
	
	Vector3 startPos;

	public  virtual void cancelSeismaDisaster()
	{
		transform.position = startPos;
		isStartSeisma = false;
		transform.position = startPos;
				
		NotificationCenter.getI.postNotification(ClassGroundSeisma.SEISMA_OVER,gameObject);	 
		
	}


	public void createSeisma()
	{

		 
		startPos = transform.position; 
		isStartSeisma = true;
		
		maxPik = 1f;
		curPic = 0;		
		
		stepPos = 0.5f;
		coursSwing = 1;
		
		coursScale = -6;
		startScale = 130;
		minScale = 30;
		curScale = startScale;
	}
	
	public override void FixedUpdate ()
	{
		base.FixedUpdate ();
		if(isStartSeisma){
			
			makeSwing();
			updateLine();	
		}
	}
	
	void makeSwing()
	{
		
		float nextPos = stepPos * coursSwing;
		
		
		// Each step moves the body by stepPos divided by curScale; at the start this is 0.5/130,
		// about 0.0038.
		Vector3 pos = new Vector3(transform.position.x, transform.position.y + nextPos/curScale,0);		
		
		body.MovePosition(pos);
		
		
		curPic += nextPos;
		
		// curPic gains ±0.5 per step. Direction flips when it reaches ±1, which is four steps per
		// half-swing after the first.
		if(Mathf.Abs(curPic) >= Mathf.Abs(maxPik)){
			
			if(coursSwing == 1)
				coursSwing = -1;
			else {
				
				coursSwing = 1;
				curScale += coursScale;
			}
		}
		
		// curScale drops by 6 per full swing (130, 124, and so on) until it falls below 30 at 28,
		// which makes the swing larger. It then climbs back, and the shake ends once it passes
		// 130.
		if(curScale < minScale && coursScale < 0){			
			
			coursScale = - coursScale;			
		}			
		else if(curScale > startScale){
			
			cancelSeismaDisaster();
		}
	}

	public override void destroy ()
	{
		base.destroy ();
	}
}
