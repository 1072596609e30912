/*
 * A hive that collects its child bees at Start and copies its bounce, force and fragment settings
 * onto each one. A coroutine then glides the hive to 0.7 of worldScreenSize.y. Flight orders stop
 * that glide and pass the order to every bee that still exists. FixedUpdate posts COUNT_BEE_0 on
 * every physics step while the hive has no children. destroy marks the hive, stops the glide and
 * drops the list.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System;

/**
 * Класс улья. 
 * 
 * 
 * 
 */
public class ClassUley : ClassBaseGameObject
{
	public static string COUNT_BEE_0 = "COUNT_BEE_0";
	
	ArrayList arrBees = new ArrayList();
	
	Vector3 velocityUley;
	Vector3 posEndUley;
	IEnumerator moveFirstRoutine;
	
	static int ID = 0;
	[HideInInspector]
	public int idd = 0;

	public bool isOskConnected = true;
	public float otskokBee = 45;
	public float k_Forse = 1f;
	
	public bool isDestroyed = false;
	
	public override void Start()
	{	
		base.Start();
		ID ++;
		idd = ID;
		
		// наполняем массив пчелами
		foreach(Transform child in transform)
		{
			arrBees.Add(child.gameObject);
			// These are public fields on the bee, so the hive's values replace the bee's own
			// defaults.
			child.gameObject.GetComponent<ClassBee>().otskok = otskokBee;
			child.gameObject.GetComponent<ClassBee>().k_Forse = k_Forse;
			child.gameObject.GetComponent<ClassBee>().isOskConnected = isOskConnected;
			
		}
		

		velocityUley = new Vector3(0,5,0);
		posEndUley  = new Vector3(0,worldScreenSize.y * 0.7f,0);
		moveFirstRoutine = moveFirst();
		StartCoroutine(moveFirstRoutine);
	}
	
	public override void removeFirstIfOutOfScreen(){}

	//ENUMERATOR *******************************************
	IEnumerator moveFirst(){
		
		// The loop runs for as long as SmoothDamp leaves any velocity. The flight orders and
		// destroy stop it in any case.
		while(velocityUley.magnitude > 0)
		{
			
			transform.position =  Vector3.SmoothDamp(transform.position,
			                                          posEndUley, ref velocityUley,0.3f);
					
			yield return new WaitForSeconds(0.01f);
		}
	}
	//ENUMERATOR end *******************************************	

	void FixedUpdate()
	{
		// This posts on every step while the count stays zero, not once. Any child counts, not
		// just bees.
		if(transform.childCount == 0)
			
		{	
			NotificationCenter.getI.postNotification(ClassUley.COUNT_BEE_0,gameObject);
		}
	}
	// запуск роя в полет на указанный объект
	public void startBeesFlyToAim(System.Object target)
	{
		if(moveFirstRoutine != null) StopCoroutine(moveFirstRoutine);
		
		foreach(GameObject bee in arrBees)
		{
			// Entries for destroyed bees compare as null in Unity, so they are skipped.
			if(bee != null)
				bee.GetComponent<ClassBee>().startFlyToAim((GameObject)target);
		}
	}
	// запуск роя в полет домой
	public void startBeesFlyToHome()
	{

		if(moveFirstRoutine != null) StopCoroutine(moveFirstRoutine);
		
		foreach(GameObject bee in arrBees)
		{
			if(bee != null)
				bee.GetComponent<ClassBee>().startFlyToHome();
		}
	}

	public override void destroy ()
	{
		isDestroyed = true;
		if(moveFirstRoutine != null) StopCoroutine(moveFirstRoutine);
		arrBees = null;
		base.destroy ();
	}
}
