/*
 * Shows the mode choice and gates it on career progress. Until 20 career days are played, the
 * timer and creator buttons are dimmed and cannot be tapped, and a background collider is switched
 * on instead. A celebration requested by the score board plays once, because the flag is cleared
 * when it is shown. Each button logs an event and pushes its panel.
 */
using UnityEngine;

public class ModeSelection : BasePanel
{
    public GameObject timeModeBtn;
    public GameObject creatorModeBtn;
    public GameObject textPopup;
    public Collider backgroundCol;
    public GameObject confettiParticle;

    void Start()
    {
        //Log analytic event
        MRUtilities.Instance.LogScreen("GameModes_IceCreamShop");

        MRUtilities.Instance.HideCrossPromoBanner();

        //Play background sound
        Singleton<SoundManager>.Instance.PlayBackgroundSound();

        // ScoreBoard sets the celebration flag when continue is pressed at a day count of exactly
        // 20, the same point at which these buttons unlock.
        if (Singleton<GameManager>.Instance.TotalDaysCount < 20)
        {
            timeModeBtn.GetComponent<UITexture>().alpha = 0.5f;
            creatorModeBtn.GetComponent<UITexture>().alpha = 0.5f;
            timeModeBtn.GetComponent<BoxCollider>().enabled = false;
            creatorModeBtn.GetComponent<BoxCollider>().enabled = false;
            backgroundCol.enabled = true;
        }
        else
        {
            backgroundCol.enabled = false;
        }

        //Show Celebration 
        if (Singleton<GameManager>.Instance.isParticleShown)
        {
            Singleton<GameManager>.Instance.isParticleShown = false;
            Singleton<SoundManager>.Instance.PlayCelebrationSound();
            confettiParticle.SetActive(true);
        }
    }

    public void CareerModeClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        MRUtilities.Instance.LogEvent("Game Mode", "Career", "Selected");

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CalenderScene);
    }

    public void TimeModeClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        MRUtilities.Instance.LogEvent("Game Mode", "Timer", "Selected");

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TimerMode);
    }

    public void BurgerModeClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();
        MRUtilities.Instance.LogEvent("Game Mode", "Creator", "Selected");

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.MakerMode);
    }

    /// <summary>
    /// Slides the text popup in and turns the background collider off for 2.8 seconds, so repeated
    /// taps cannot restart the tween while it plays.
    /// </summary>
    public void BtnPressed()
    {
        backgroundCol.enabled = false;
        textPopup.GetComponent<TweenPosition>().ResetToBeginning();
        textPopup.GetComponent<TweenPosition>().PlayForward();
        Invoke("EnableBackgroundCollider", 2.8f);
    }

    private void EnableBackgroundCollider()
    {
        backgroundCol.enabled = true;
    }
}
