/*
 * Credits screen whose menu button fades back to the Menu scene.
 */
using UnityEngine;

public class ClassCreditsCanvasMenu : MonoBehaviour
{
	private void Start()
	{
	}

	public void onClickMenu()
	{
		AutoFade.LoadLevel("Menu", 0.3f, 0.3f, Color.black, true, true);
	}
}
