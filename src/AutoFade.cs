using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades out through the fade prefab (ClassFade), loads a scene and fades back in. The fader lives
/// across scenes; a request made while it fades is ignored. A loaded scene starts unpaused.
/// </summary>
public class AutoFade : MonoBehaviour
{
	private static AutoFade m_Instance = null;

	public static bool Fading = false;

	/// <summary>
	/// The scene that was left last.
	/// </summary>
	public static string NameLastLevel = string.Empty;

	private ClassFade fade;

	private static AutoFade Instance
	{
		get
		{
			if (m_Instance == null)
			{
				GameObject obj = (GameObject)Instantiate(Resources.Load("fade"));
				m_Instance = obj.AddComponent<AutoFade>();
				m_Instance.fade = obj.GetComponent<ClassFade>();
			}
			return m_Instance;
		}
	}

	public static void LoadLevel(string name, float fadeOutTime, float fadeInTime, Color color, bool isShowClock, bool isFadeIn)
	{
		if (Fading)
		{
			return;
		}
		Instance.StartCoroutine(Instance.fadeAndLoad(name, -1, fadeOutTime, fadeInTime, color, isShowClock, isFadeIn));
	}

	public static void LoadLevelByInd(int index, float fadeOutTime, float fadeInTime, Color color)
	{
		if (Fading)
		{
			return;
		}
		Instance.StartCoroutine(Instance.fadeAndLoad(null, index, fadeOutTime, fadeInTime, color, true, true));
	}

	public static void LoadLevelNow(string name)
	{
		load(name, -1);
	}

	private static void load(string name, int index)
	{
		NameLastLevel = SceneManager.GetActiveScene().name;
		Time.timeScale = 1f;
		if (name != null)
		{
			SceneManager.LoadScene(name);
		}
		else
		{
			SceneManager.LoadScene(index);
		}
	}

	/// <summary>
	/// Runs in real time, so it also works while the game is paused.
	/// </summary>
	private IEnumerator fadeAndLoad(string name, int index, float fadeOutTime, float fadeInTime, Color color, bool isShowClock, bool isFadeIn)
	{
		Fading = true;
		Image black = fade.picBlack.GetComponent<Image>();
		if (black != null)
		{
			black.color = color;
		}
		fade.startAction();
		for (float t = 0f; t < fadeOutTime; t += Time.unscaledDeltaTime)
		{
			fade.setAlpha(t / fadeOutTime);
			yield return null;
		}
		fade.setAlpha(1f);
		if (isShowClock)
		{
			fade.showClock();
			yield return null;
		}
		fade.hideClock();
		load(name, index);
		yield return null;
		fade.startPicBlackActive();
		for (float t = isFadeIn ? fadeInTime : 0f; t > 0f; t -= Time.unscaledDeltaTime)
		{
			fade.setAlpha(t / fadeInTime);
			yield return null;
		}
		fade.setAlpha(0f);
		fade.endAction();
		Fading = false;
	}
}
