using UnityEngine;

public class EggInWater : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Logs a message on every frame.
        Debug.Log("EggInWater Update UpY=");
	}
}
