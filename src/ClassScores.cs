/*
 * A level score that starts at 1000 and loses one point every 11 frames while play runs. It is
 * shown zero-padded to four digits, so 987 reads 0987. Static fields let other code read or stop
 * it, and destroying the counter sets Scores to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassScores : MonoBehaviour 
{

	public static int Scores = 1000;
	
	public Text textScores;
	public Image imageFon;
	string strScores = string.Empty;
	int stepPause = 0;
	public static bool isStopScore = false;
	
	void Start () {
		Scores = 1000;
		isStopScore = false;
		
			showScores();
	}
	
	void Update () 
	{
			if(!isStopScore && Time.timeScale != 0 && Scores>0)
			{
				// stepPause counts to 11 before a point is taken, so the full 1000 points take
				// 11000 frames.
				if((stepPause+=1)>10)
				{
				stepPause=0;
				Scores-=1;
				showScores();
				}
			}
	}
	
	void showScores()
	{
		strScores = Scores.ToString();
		while(strScores.Length<4)
		{
			strScores = "0"+strScores;
		}
		textScores.text = strScores;
	}
	
	void OnDestroy()
	{
		Scores = 0;
	}
}
