/*
 * Part of the egg named glaza: frames 6 to 30 fold onto 1 to 5 before reaching the base class, so
 * five frames repeat through each later block.
 */
using UnityEngine;

public class ClassEggGlaza : ClassPartEgg {
	
	private static int Ii = 1;
	
	public override void Start () {
		nameAnim = "glaza";
		base.Start ();
	}
	
	public override void gotoAndStopNumFrame (int numFrame) {
		// Example: 17 maps to 2 and 30 maps to 5; frames 1 to 5 and anything above 30 pass
		// unchanged.
		if (numFrame == 6 || numFrame == 11 || numFrame == 16 || numFrame == 21 || numFrame == 26) {
			numFrame = 1;
		}
		if (numFrame == 7 || numFrame == 12 || numFrame == 17 || numFrame == 22 || numFrame == 27) {
			numFrame = 2;
		}
		if (numFrame == 8 || numFrame == 13 || numFrame == 18 || numFrame == 23 || numFrame == 28) {
			numFrame = 3;
		}
		if (numFrame == 9 || numFrame == 14 || numFrame == 19 || numFrame == 24 || numFrame == 29) {
			numFrame = 4;
		}
		if (numFrame == 10 || numFrame == 15 || numFrame == 20 || numFrame == 25 || numFrame == 30) {
			numFrame = 5;
		}
		base.gotoAndStopNumFrame (numFrame);
	}
}
