/*
 * Presents the results of a career or timer round from values the game manager holds. It shows the
 * served count, the cash and coins split from the score, and a money counter that ticks up to the
 * score before a win or fail verdict appears. A win, meaning a score at least equal to the target,
 * also updates progress in Start. In career mode that moves the calendar, difficulty, item unlocks
 * and target; in timer mode it raises the timer target. Replay and continue pop back to a panel
 * chosen by the mode and, in career mode, by the day count.
 */
using UnityEngine;
using System.Collections;

public class ScoreBoard : BasePanel
{
    /// <summary>
    /// Current value of the money count-up, advanced once per ShowScoreAnimation call.
    /// </summary>
    int index;

    public UILabel burgerCountLb;
    public UILabel cashLb;
    public UILabel moneyLb;
    public UILabel coinsLb;
    public UILabel targetLb;
    public GameObject goodjobTxt;
    public GameObject newrecordTxt;
    public GameObject replayBtn;
    public GameObject continueBtn;
    public GameObject tick;
    public GameObject cross;
    public GameObject conffetiParticle;


    // Use this for initialization
    void Start()
    {
        MRUtilities.Instance.HideCrossPromoBanner();

        //Show Interstitial ad
        MRUtilities.Instance.ShowInterstitialAd(true);

        //Setup Game Score
        Singleton<SoundManager>.Instance.PlayBackgroundSound();

        StartCoroutine(ShowScore(burgerCountLb, Singleton<GameManager>.Instance.numOfIceCreams, 0.3f, "x "));
        // Cash is 70 percent of the score plus one and coins are 30 percent, both using integer
        // division. Example: a score of 25 gives cash 25*70/100+1 = 18 and coins 750/100 = 7.
        StartCoroutine(ShowScore(cashLb, (Singleton<GameManager>.Instance.currScoreTimerMode * 70 / 100) + 1, 0.6f, string.Empty));
        StartCoroutine(ShowScore(coinsLb, (Singleton<GameManager>.Instance.currScoreTimerMode * 30 / 100), 0.9f, string.Empty));

        // Ticks every 0.03 seconds after a 1.3-second delay; a score of 25 takes 26 ticks, about
        // 0.78 seconds, before the verdict.
        InvokeRepeating("ShowScoreAnimation", 1.3f, 0.03f);

        if (Singleton<GameManager>.Instance.gameMode == GameManager.GameMode.CareerMode)
        {
            MRUtilities.Instance.LogScreen("ScoreBoard_CareerMode_IceCreamShop");
            targetLb.text = Singleton<GameManager>.Instance.CareerModeTarget + "M";
        }
        else
        {
            MRUtilities.Instance.LogScreen("ScoreBoard_TimerMode_IceCreamShop");
            targetLb.text = Singleton<GameManager>.Instance.TimerModeTarget + "M";
        }

        // Progress is updated here when the panel starts, before the count-up finishes.
        if (Singleton<GameManager>.Instance.currScoreTimerMode >= Singleton<GameManager>.Instance.currTargetTimerMode)
        {
            CheckValuesRelatedToModes();
        }
        else
        {
            if (Singleton<GameManager>.Instance.gameMode == GameManager.GameMode.CareerMode)
            {
                MRUtilities.Instance.LogEvent("Failed", "Career Mode", Singleton<GameManager>.Instance.currScoreTimerMode.ToString());
            }
            else
            {
                MRUtilities.Instance.LogEvent("Failed", "Timer Mode", Singleton<GameManager>.Instance.currScoreTimerMode.ToString());
            }
        }
    }

    /// <summary>
    /// Waits timeX seconds and then writes the prefix plus the value; the staggered delays reveal
    /// the three labels one after another.
    /// </summary>
    private IEnumerator ShowScore(UILabel lb, int val, float timeX, string str)
    {
        yield return new WaitForSeconds(timeX);
        Singleton<SoundManager>.Instance.PlayScoreSound();
        lb.text = str + val;
    }

    private void ShowScoreAnimation()
    {
        Singleton<SoundManager>.Instance.PlayScoreCountSound();
        index++;

        // Once index passes the score, the repeating call is cancelled and the verdict is shown,
        // using the same comparison as Start.
        if (index <= Singleton<GameManager>.Instance.currScoreTimerMode)
        {
            moneyLb.text = "= " + index + "M";
        }
        else
        {
            Singleton<SoundManager>.Instance.StopInGameLoop();
            CancelInvoke("ShowScoreAnimation");

            if (Singleton<GameManager>.Instance.currScoreTimerMode >= Singleton<GameManager>.Instance.currTargetTimerMode)
            {
                Singleton<SoundManager>.Instance.PlayCelebrationSound();
                newrecordTxt.SetActive(true);
                tick.SetActive(true);
                continueBtn.SetActive(true);
                conffetiParticle.SetActive(true);
            }
            else
            {
                Singleton<SoundManager>.Instance.PlayLevelFailSound();
                replayBtn.SetActive(true);
                cross.SetActive(true);
                goodjobTxt.SetActive(true);
            }
        }
    }

    public void ReplayBtnClicked()
    {
        if (Singleton<GameManager>.Instance.gameMode == GameManager.GameMode.CareerMode)
        {
            GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.CareerMode);
        }
        else
        {
            GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.TimerMode);
        }
    }

    /// <summary>
    /// The continue button appears only on a win, and by then CheckValuesRelatedToModes has already
    /// raised TotalDaysCount. A count of exactly 20 returns to mode selection with the celebration,
    /// where the other modes unlock.
    /// </summary>
    public void ContinueBtnClicked()
    {
        if (Singleton<GameManager>.Instance.gameMode == GameManager.GameMode.CareerMode)
        {
            if (Singleton<GameManager>.Instance.TotalDaysCount == 20)
            {
                Singleton<GameManager>.Instance.isParticleShown = true;
                GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.ModeSelection);
            }
            else
            {
                GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.CalenderScene);
            }
        }
        else
        {
            GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.TimerMode);
        }
    }

    private void CheckValuesRelatedToModes()
    {
        if (Singleton<GameManager>.Instance.gameMode == GameManager.GameMode.CareerMode)
        {
            MRUtilities.Instance.LogEvent("Target Achieved", "Career Mode", Singleton<GameManager>.Instance.currScoreTimerMode.ToString());

            // Advances the calendar day and skips multiples of 7, so from day 6 the index goes to
            // 8.
            Singleton<GameManager>.Instance.CurrentDayIndex = Singleton<GameManager>.Instance.CurrentDayIndex + 1;

            //Add one day to indexing if sunday is detected
            if (Singleton<GameManager>.Instance.CurrentDayIndex % 7 == 0)
            {
                Singleton<GameManager>.Instance.CurrentDayIndex = Singleton<GameManager>.Instance.CurrentDayIndex + 1;
            }

            //Add played days to total days count
            Singleton<GameManager>.Instance.TotalDaysCount = Singleton<GameManager>.Instance.TotalDaysCount + 1;

            //Check current day to set month value
            if (Singleton<GameManager>.Instance.CurrentDayIndex > Singleton<GameManager>.Instance.daysInMonths[Singleton<GameManager>.Instance.CurrentMonth - 1])
            {
                Singleton<GameManager>.Instance.CurrentDayIndex = 1;
                Singleton<GameManager>.Instance.CurrentMonth = Singleton<GameManager>.Instance.CurrentMonth % 12 + 1;
            }

            //Manage current days and current difficulty level
            if (Singleton<GameManager>.Instance.TotalDaysCount > Singleton<GameManager>.Instance.midLevelDays)
            {
                Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.AdvancedLevel;
            }
            else if (Singleton<GameManager>.Instance.TotalDaysCount > Singleton<GameManager>.Instance.beginnerDays)
            {
                Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.MidLevel;
            }
            else if (Singleton<GameManager>.Instance.TotalDaysCount > Singleton<GameManager>.Instance.trainingdays)
            {
                Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.BeginnerLevel;
            }
            else
            {
                Singleton<GameManager>.Instance.currDifficultyLevel = GameManager.DifficultyLevel.Training;
            }

            //Manage itemsList and show locked items   
            if (Singleton<GameManager>.Instance.UnlockItemIndex < Singleton<GameManager>.Instance.numOfDaysToUnlockItems.Length && Singleton<GameManager>.Instance.TotalDaysCount > Singleton<GameManager>.Instance.numOfDaysToUnlockItems[Singleton<GameManager>.Instance.UnlockItemIndex])
            {
                Singleton<GameManager>.Instance.isNewItemUnlocked = true;
                Singleton<GameManager>.Instance.itemsToUnlock[Singleton<GameManager>.Instance.UnlockItemIndex].isLocked = false;
                Singleton<GameManager>.Instance.UnlockItemIndex = Singleton<GameManager>.Instance.UnlockItemIndex + 1;
            }
            
            //Manage target
            if (Singleton<GameManager>.Instance.TotalDaysCount % 1 == 0)
            {
                Singleton<GameManager>.Instance.CareerModeTarget = Singleton<GameManager>.Instance.CareerModeTarget + 2;
            }

            if (Singleton<GameManager>.Instance.TotalDaysCount % 6 == 0)
            {
                Singleton<GameManager>.Instance.CareerModeTarget = Singleton<GameManager>.Instance.CareerModeTimer + 10;
            }
        }
        else
        {
            MRUtilities.Instance.LogEvent("Target Achieved", "Timer Mode", Singleton<GameManager>.Instance.currScoreTimerMode.ToString());

            //Manage target
            if (Singleton<GameManager>.Instance.TimerModeWins % 1 == 0)
            {
                Singleton<GameManager>.Instance.TimerModeTarget = Singleton<GameManager>.Instance.TimerModeTarget + 23;
            }
        }
    }

}
