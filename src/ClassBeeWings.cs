/*
 * Animates flapping by switching the wing renderer on and off, until stop() or a pause leaves it
 * visible.
 */
using UnityEngine;

/**
 * Хлопанье крыльями
 * 
 */
public class ClassBeeWings : ClassBaseGameObject
{
	bool isVis = false;
	int step = 0;
	bool isActive = true;

	public override void Start()
	{
		base.Start();
	}
	
	public override void removeFirstIfOutOfScreen(){}
	
	public void stop(){

		render.enabled = true;		
		isActive = false;

	}

	
	public override void Update()
	{
		base.Update();	
		
		if(isPause){
			
			render.enabled = true;		
			return;
		}
		
		if(!isActive)
			
			return;
		
		step ++;
		// The renderer flips every second frame, so the wings show for two frames and hide for
		// two.
		if(step > 1){
			
			isVis = !isVis;
			render.enabled = isVis;
			step = 0;
			
		}
	}	
}
