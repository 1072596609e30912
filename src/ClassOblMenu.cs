/*
 * Scrolls its object left by 0.005 units each frame, not scaled by time. Once x reaches -9.33 or
 * less it jumps back to its starting x, so the motion loops.
 */
using UnityEngine;

public class ClassOblMenu : MonoBehaviour {

	float startPosX;
	Transform trans;
									void Start () 
									{
										trans = GetComponent<Transform>();
										startPosX = trans.position.x;
									}
									void Update () 
									{
										transform.position = new Vector3(trans.position.x-.005f,trans.position.y,trans.position.z);
										if(trans.position.x<=-9.33f)  trans.position = new Vector3(startPosX,trans.position.y,trans.position.z);
									}
}
