/*
 * Shows the main menu: it logs the screen, hides the promo banner and starts the background music.
 * Its buttons play a click and then either open mode selection or open store pages in the device's
 * market app.
 */
using UnityEngine;

public class MainMenu_Burger : BasePanel
{
    public UIInput deviceID;

    void Start()
    {
        MRUtilities.Instance.LogScreen("MainMenu_IceCreamShop");
        MRUtilities.Instance.HideCrossPromoBanner();

        //Play background sound
        Singleton<SoundManager>.Instance.PlayBackgroundSound();        
    }

    public void PlayBtnClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ModeSelection);
    }

    public void RateUsBtnClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();

        Application.OpenURL("market://details?id=com.tiddygames.icecreamshop");
    }

    public void MorefunBtnClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();

        Application.OpenURL("market://search?q=pub:Callator+Games");
    }
}
