/*
 * Announces the item unlocked by the last career win and clears the unlock flag. The score board
 * has already advanced UnlockItemIndex past that item, hence the minus one. Continue returns to
 * career mode.
 */
using UnityEngine;


public class NewItem : BasePanel
{
    public UILabel itemNameLb;
    public UITexture unlockedItem;
    public Texture[] items;

    void Start()
    {
        //Log analytic event
        MRUtilities.Instance.LogScreen("NewItemUnlocked_IceCreamShop");

        MRUtilities.Instance.HideCrossPromoBanner();

        Singleton<GameManager>.Instance.isNewItemUnlocked = false;
        itemNameLb.text = Singleton<GameManager>.Instance.itemsNames[Singleton<GameManager>.Instance.UnlockItemIndex - 1];
        unlockedItem.mainTexture = items[Singleton<GameManager>.Instance.UnlockItemIndex - 1];
        unlockedItem.MakePixelPerfect();
    }

    public void ContinuedButtonClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CareerMode);
    }
}
