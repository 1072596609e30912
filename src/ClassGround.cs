/*
 * Turns Unity mouse callbacks on the ground's collider into NotificationCenter posts, using the
 * static strings below as keys and the ground GameObject as the payload. The splitting and shaking
 * behaviour comes from the base classes.
 */
using UnityEngine;

/**
 * класс наследник грунта "ClassGroundBase", 
 * наследует возможность бедствия Razlom (разлом) от ClassGroundRazlom
 * 
 * содержит констатны событий мыши
 * 
 * 
 */
public class ClassGround : ClassGroundRazlom		
{
	/// <summary>
	/// These keys are mutable statics. Listeners must subscribe with the same string values, so
	/// changing one here changes the contract.
	/// </summary>
	public static string MOUSE_DOWN  =  "MOUSE_DOWN";
	public static string MOUSE_UP = "MOUSE_UP";
	public static string MOUSE_MOVE = "MOUSE_MOVE";
	public static string MOUSE_EXIT = "MOUSE_EXIT";
	public static string MOUSE_ENTER = "MOUSE_ENTER";
	public static string MOUSE_OVER = "MOUSE_OVER";
	   
	public float intensity = 0.5f;


	 public override void Start ()
	 {
		base.Start ();
	 }

	//  слушаем события мыши
	
	public void OnMouseDown()
	{
		NotificationCenter.getI.postNotification(ClassGround.MOUSE_DOWN,gameObject);
	}

	public void OnMouseUp()
	{
		NotificationCenter.getI.postNotification(ClassGround.MOUSE_UP,gameObject);
	}
	public void OnMouseEnter()
	{
		NotificationCenter.getI.postNotification(ClassGround.MOUSE_ENTER,gameObject);
	}
	public void OnMouseExit()
	{
		NotificationCenter.getI.postNotification(ClassGround.MOUSE_EXIT,gameObject);
	}
	public void OnMouseOver()
	{
		NotificationCenter.getI.postNotification(ClassGround.MOUSE_OVER,gameObject);
	}
}
