/*
 * In-level promo panel. Start shows only the store button for the platform, App Store on iPhone
 * and Google Play otherwise, then deactivates the panel. startAnimFree hides arrGameObj, saves
 * each disaster icon's position in tempPos and moves it to (Screen.width, Screen.height). It then
 * plays the open animation and pauses the game through timeScale 0, SetPauseResumeGameToAll and
 * LevelController.isPause. stopAfterClose undoes each of these and deactivates the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassPlayFreeInLevel : ClassBaseAnimation
{
    public GameObject[] arrGameObj;
	public Button butGooglePlay;
	public Button butAppStore;

	public override void Start()
	{
		base.Start();
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			butGooglePlay.gameObject.SetActive(false);
			butAppStore.gameObject.SetActive(true);
		}
		else
		{
			butGooglePlay.gameObject.SetActive(true);
			butAppStore.gameObject.SetActive(false);
		}
		gameObject.SetActive(false);
	}

    /// <summary>
    /// Starts the animation free.
    /// </summary>
    public void startAnimFree()
    {
        foreach (GameObject go in arrGameObj)
        {
            go.SetActive(false);
        }


        foreach (ClassBaseIconDisaster icon in ClassBaseIconDisaster.ArrIconDisasterObjClass)
        {
            icon.tempPos = icon.transform.position;
            icon.transform.position = new Vector2(Screen.width, Screen.height);
        }

        anim.Play("animFreeInLevel");
        playAnimate();

        // На паузу
        Time.timeScale = 0f;
        //Заморозить все данные
        ClassBaseGameObject.SetPauseResumeGameToAll(true);

        ClassLevelController.LevelController.isPause = true;
    }

    /// <summary>
    /// Останавливает анимацию после старта
    /// </summary>
    public void stopAfterStart()
    {
        // Unlike stopAfterClose, this leaves the game paused, the objects hidden and the icons
        // moved away.
        stopAnimate(); //Включ все обьекты стандарт
    }

    /// <summary>
    /// Нажали Х во время Free
    /// </summary>
    public void stopAfterClose()
    {
        stopAnimate(); //Включ все обьекты стандарт

        // На Старт
        Time.timeScale = 1f;

        foreach (GameObject go in arrGameObj)
        {
            go.SetActive(true);
        }

        foreach (ClassBaseIconDisaster icon in ClassBaseIconDisaster.ArrIconDisasterObjClass)
        {
            // tempPos comes from startAnimFree, so this restore is only meaningful after that
            // method has run.
            icon.transform.position = icon.tempPos;
        }

        gameObject.SetActive(false);

        ClassBaseGameObject.SetPauseResumeGameToAll(false);

        ClassLevelController.LevelController.isPause = false;
    }

    /// <summary>
    /// Закрывает сообщение
    /// </summary>
    public void closeAnimFree()
    {
        anim.Play("animCloseFreeInLevel");
        playAnimate();
    }

    /// <summary>
    /// Кликает на иконку PW
    /// </summary>
    public void ckickPW()
    {
        // Opens the link through ClassLinks and records the click under the LEVEL screen name.
        ClassLinks.CkickPW();
        ClassStatistic.clickPWFromLevel();

    }
}
