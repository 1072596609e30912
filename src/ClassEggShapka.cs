/*
 * Hides the shapka part for frames 26 to 30 but still passes the frame to the base class; nothing
 * here reactivates it.
 */
using UnityEngine;

public class ClassEggShapka : ClassPartEgg {
	
	private static int Ii = 0;
	
	public override void Start () {
		nameAnim = "shapka";
		base.Start ();
	}
	
	public override void gotoAndStopNumFrame (int numFrame) {
		if (numFrame == 26 || numFrame == 27 || numFrame == 28 || numFrame == 29 || numFrame == 30) {
			gameObject.SetActive (false);
		}
		base.gotoAndStopNumFrame (numFrame);
	}
}
