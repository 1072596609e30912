using UnityEngine;


/**
 * классс стрелки - Ветер, направление ветра
 * 
 */
public class ClassStrelkaWind : ClassBaseGameObject
{
	public static string STRELKA_SELECTED = "STRELKA_SELECTED";

	/// <summary>
	/// Private and set to zero; nothing here reads it.
	/// </summary>
	int cours = 0;
	public override void Start ()
	{
		base.Start();	
	}	
}
