using UnityEngine;

/// <summary>
/// Background component that only logs a click.
/// </summary>
public class ClassFonGame : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnMouseDown () {
		print ("ClassFonGame OnMouseDown");
	
	}
	
	
	
}
