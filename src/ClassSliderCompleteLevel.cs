/*
 * A level-complete panel built on the pause panel. It fills in the current and best scores, and
 * once the slide-in stops at center it grants level-milestone achievements, requests ads, hides
 * the coin counter for early levels or kids mode, and starts the button and eggcellent animations.
 * Update then reveals the selector and next buttons on a frame schedule.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ClassSliderCompleteLevel : ClassSliderPause
{

    public Text currentText;
    public Text bestText;
    public Button butReset;
    public Button butNext;
    public Button butSelector;

    public GameObject eggxellent;
    private bool isPlayButAnimInCenter;

    public AudioClip soundFanfar;

    public override void Start()
    {
        base.Start();

        // Removes the buttons' Animator components; the buttons are animated later through
        // ClassButInSliderComplete.playAnimate instead.
        DestroyObject(butReset.GetComponent<Animator>());
        DestroyObject(butNext.GetComponent<Animator>());
        DestroyObject(butSelector.GetComponent<Animator>());

        if (!ClassFlags.IsKids && ClassLevelController.NumLevel > 3)
        {
        }

        currentText.text = ClassScores.Scores.ToString();
        // The best score is read under MaxScoreLevel plus the level number, and GetInt yields 0
        // when no score was saved.
        int best = PlayerPrefs.GetInt(ClassIconLevel.MaxScoreLevel + ClassLevelController.NumLevel);
        bestText.text = best.ToString();

    }

    public void onClickBrokenEggs()
    {
        // Without an authenticated local user the tap does nothing, not even the click sound.
        if (!Social.localUser.authenticated) {
            return;
        }
        Sound.Play(audioSours, soundClick, 1, false, false, true);

        (Social.Active as GooglePlayGames.PlayGamesPlatform).SetDefaultLeaderboardForUI("YOUR_LEADERBOARD_ID");
        Social.ShowLeaderboardUI();
    }

    public override void waitABit()
    {
        base.waitABit();
        Sound.Play(audioSours, soundFanfar, 1, false, false, true);
    }

    public override void stopedInCenter()
    {
        // The base shows the coin counter first, and the checks below may hide it again.
        base.stopedInCenter();

        ClassPreloader.AddCountInterLevelHappened(1);

        print("ClassSliderCompleteLevel NumLevel=" + ClassLevelController.NumLevel + "  eggxellent=" + eggxellent);

        // Achievements fire only on exactly levels 10, 30, 50 and 100, not on the levels past
        // them.
        if (ClassLevelController.NumLevel == 10)
        {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_10_LEVELS);
        }
        if (ClassLevelController.NumLevel == 30)
        {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_30_LEVELS);
        }
        if (ClassLevelController.NumLevel == 50)
        {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_50_LEVELS);
        }

        if (ClassLevelController.NumLevel == 100)
        {
            ClassAchievements.MakeAchiByName(ClassAchievements.BIT_100_LEVELS);
        }

        ClassAchievements.UpdateAchievementsAndLeaderboards();
            
        debugConsol.text += "NumLevel%5=" + ClassLevelController.NumLevel % 3;
        // Levels 1 to 3 and kids mode keep the coin counter hidden.
        if (ClassLevelController.NumLevel <= 3) coinsCounter.SetActive(false);
        if (ClassFlags.IsKids) coinsCounter.SetActive(false);

        ClassPreloader.showAdMobeAfterLevel(ClassLevelController.NumLevel, debugConsol, true);
        ClassPreloader.TestIsAdInMenuLoaded(null, ClassLevelController.NumLevel);

        // When isPlayButAnimInCenter is set, the reset button appears now and Update then reveals
        // the other two buttons.
        if (isPlayButAnimInCenter)
        {
            butReset.gameObject.SetActive(true);
            butReset.GetComponent<ClassButInSliderComplete>().playAnimate();
            isStartPlayButton = true;
        }

        playAnimEggcellent();
    }

    void playAnimEggcellent()
    {
        eggxellent.GetComponent<ClassEggcellent>().playAnimate();
    }

    bool isStartPlayButton;
    int timerPlayButton;
    public override void Update()
    {
        base.Update();
        if (isStartPlayButton)
        {
            timerPlayButton++;
            // The timer is never reset, so the sequence runs once: the selector appears on frame
            // 10 and next on frame 20, and then the flag stops it.
            if (timerPlayButton == 10)
            {
                butSelector.gameObject.SetActive(true);
                butSelector.GetComponent<ClassButInSliderComplete>().playAnimate();
            }
            if (timerPlayButton == 20)
            {
                butNext.gameObject.SetActive(true);
                butNext.GetComponent<ClassButInSliderComplete>().playAnimate();
                isStartPlayButton = false;
            }
        }
    }

    void playNext()
    {

    }

    void playSelector()
    {

    }

    public void clickNextFromComplete()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        ClassLevelController.LevelController.NEXT_LEVEL_FROM_COMPLETE();
    }

    public void clickSocialFromComplete()
    {
        Sound.Play(audioSours, soundClick, 1, false, false, true);
        print("ClassSliderCompleteLevel clickSocialFromComplete");
    }

    public override void destroy()
    {
        base.destroy();
    }
}
