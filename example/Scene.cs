// The Unity player's part, scene side: builds in code what the engine scene would hold, the
// managers and one inactive panel prefab per GameState, each with only the objects, components and
// names that its script looks up or binds. Art that is not under Resources/ is a blank placeholder.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds every object with new GameObject and AddComponent; Host.Start calls Build right after
/// PlayerLoop.Reset. The panel prefabs it makes are handed to GameNavigationController, which
/// copies one at a time under UI Root.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Serves both as CalenderScene's month names and as the names of its twelve month objects, so
    /// index m names the same month in both; index 0 is January.
    /// </summary>
    public static readonly string[] Months = { "January", "February", "March", "April", "May", "June",
        "July", "August", "September", "October", "November", "December" };

    // Art of the locked items, in GameManager's unlock order.
    static readonly int[] unlockArt = { 3, 4, 5, 6, 7, 8, 11, 12, 15, 16, 17, 18, 19, 20 };

    public static void Build()
    {
        // A GameObject holding GameManager exists from the start, so GameManager.Instance finds
        // this one through FindObjectOfType instead of making its own.
        new GameObject("GameManager").AddComponent<GameManager>();

        // Placeholder clips, named after their fields.
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // GetFields lists the public fields; only those of type AudioClip get a clip named after
        // the field, so the AudioClip[] field is skipped here and filled below.
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
        {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, new AudioClip(f.Name));
        }
        sound.iceCreamItemSounds = new AudioClip[20];
        // Index i holds the clip for item id i + 1, so item 1 sounds as item1 at index 0, matching
        // the id - 1 indexing of SoundManager.iceCreamItemSounds.
        for (int i = 0; i < 20; i++) sound.iceCreamItemSounds[i] = new AudioClip("item" + (i + 1));

        // The prefabs are never parented, so UI Root holds no prefab, only the copies
        // GameNavigationController opens, and Host.OpenPanel reads child 0. The array must follow
        // GameState's order, because OpenPanel indexes it by (int)state: MainMenu is 0 and
        // ScoreBoard is 7.
        GameNavigationController navigation = new GameObject("UI Root").AddComponent<GameNavigationController>();
        // TimerMode and MakerMode are bare panels with no children, so opening them prints no
        // labels and nothing to tap.
        navigation.panels = new GameObject[] { MainMenu(), ModeSelectionPanel(), Calender(), NewItemPanel(),
            CareerMode(), Panel<BasePanel>("TimerMode").gameObject, Panel<BasePanel>("MakerMode").gameObject, ScoreBoardPanel() };
    }

    static GameObject MainMenu()
    {
        MainMenu_Burger menu = Panel<MainMenu_Burger>("MainMenu");
        Button(menu.gameObject, "play", menu, "PlayBtnClicked");
        Button(menu.gameObject, "rate", menu, "RateUsBtnClicked");
        Button(menu.gameObject, "more", menu, "MorefunBtnClicked");
        return menu.gameObject;
    }

    static GameObject ModeSelectionPanel()
    {
        ModeSelection modes = Panel<ModeSelection>("ModeSelection");
        GameObject go = modes.gameObject;
        modes.backgroundCol = Button(go, "background", modes, "BtnPressed").GetComponent<Collider>();
        Button(go, "career", modes, "CareerModeClicked");
        modes.timeModeBtn = Button(go, "timer", modes, "TimeModeClicked");
        // The timer and creator buttons get a UITexture with no texture, which Host.ScreenText
        // leaves out until one is set on it.
        modes.timeModeBtn.AddComponent<UITexture>();
        modes.creatorModeBtn = Button(go, "creator", modes, "BurgerModeClicked");
        modes.creatorModeBtn.AddComponent<UITexture>();
        // The hint slides up from below the screen.
        UILabel hint = Label(go, "hint", "Play 20 days to unlock");
        hint.transform.localPosition = new Vector3(0, -800, 0);
        TweenPosition slide = Tween<TweenPosition>(hint.gameObject);
        // from copies the -800 position set just above, so these lines must stay in this order;
        // the tween starts disabled and ends at -500.
        slide.from = hint.transform.localPosition;
        slide.to = new Vector3(0, -500, 0);
        slide.duration = 0.5f;
        modes.textPopup = hint.gameObject;
        modes.confettiParticle = Hide(Picture(go, "confetti", Art("confetti")).gameObject);
        return go;
    }

    static GameObject Calender()
    {
        CalenderScene calendar = Panel<CalenderScene>("CalenderScene");
        GameObject go = calendar.gameObject;
        calendar.totalDayLb = Label(go, "day", "");
        calendar.targetLb = Label(go, "target", "");
        calendar.timeLb = Label(go, "time", "");
        calendar.currentDay = Art("today");
        calendar.months = Months;
        calendar.monthsArray = new GameObject[12];
        for (int m = 0; m < 12; m++)
        {
            GameObject month = Hide(Child(go, Months[m]));
            Label(month, "name", Months[m]);
            GameObject days = Child(month, "days");
            // Every month gets 31 day buttons, named 1 to 31. Each is hidden and has its collider
            // off, so Host.Tappable lists none of them until both are turned back on.
            for (int d = 1; d <= 31; d++)
            {
                GameObject day = Hide(Button(days, d.ToString(), calendar, "DayBtnClicked"));
                day.GetComponent<Collider>().enabled = false;
                day.AddComponent<UITexture>().mainTexture = Art("day");
                Tween<TweenScale>(day).to = new Vector3(1.2f, 1.2f, 1);
            }
            calendar.monthsArray[m] = month;
        }
        return go;
    }

    static GameObject NewItemPanel()
    {
        NewItem panel = Panel<NewItem>("ItemUnlocked");
        panel.itemNameLb = Label(panel.gameObject, "name", "");
        panel.unlockedItem = Picture(panel.gameObject, "item", null);
        panel.items = new Texture[unlockArt.Length];
        // Index i of items lines up with GameManager.itemsToUnlock and itemsNames: i = 0 loads
        // items/3, shown under Strawberry, and i = 6 loads items/11.
        for (int i = 0; i < unlockArt.Length; i++) panel.items[i] = ItemArt(unlockArt[i]);
        Button(panel.gameObject, "continue", panel, "ContinuedButtonClicked");
        return panel.gameObject;
    }

    static GameObject CareerMode()
    {
        GameplayCareerMode play = Panel<GameplayCareerMode>("CareerMode");
        GameObject go = play.gameObject;
        play.dayLb = Label(go, "day", "");
        play.goalLb = Label(go, "goal", "");
        play.timerLb = Label(go, "timer", "");
        Tween<TweenScale>(play.timerLb.gameObject).to = new Vector3(1.3f, 1.3f, 1);
        play.targetLb = Label(go, "target", "");
        play.scoreLb = Label(go, "score", "0");
        Tween<TweenScale>(play.scoreLb.gameObject).to = new Vector3(1.3f, 1.3f, 1);
        play.endServiceLb = Label(go, "endService", "Time Over");
        Hide(play.endServiceLb.gameObject);
        play.expressionLb = Label(go, "expression", "");
        Hide(play.expressionLb.gameObject);
        play.transparentImage = Picture(go, "shade", null).gameObject;
        Tween<TweenAlpha>(play.transparentImage).from = 0f;

        // The "+N" that rises and fades after each order.
        play.scoreAddLb = Label(go, "scoreAdd", "");
        // Alpha 0 keeps the label out of Host.ScreenText's InView check. Its TweenAlpha runs from
        // the default 1 down to 0, so the label shows as soon as the tween starts and fades with
        // it.
        play.scoreAddLb.alpha = 0f;
        Tween<TweenAlpha>(play.scoreAddLb.gameObject).to = 0f;
        Tween<TweenPosition>(play.scoreAddLb.gameObject).to = new Vector3(0, 100, 0);
        Tween<TweenScale>(play.scoreAddLb.gameObject).to = new Vector3(1.5f, 1.5f, 1);

        // Pieces stack on the cone; a binned ice cream shrinks and fades first.
        play.iceCream = Child(go, "cone");
        play.iceCream.transform.localPosition = new Vector3(0, -300, 0);
        TweenScale shrink = Tween<TweenScale>(play.iceCream);
        shrink.to = Vector3.zero;
        shrink.duration = 0.25f;
        TweenAlpha fade = Tween<TweenAlpha>(play.iceCream);
        fade.to = 0f;
        fade.duration = 0.25f;
        play.tray = Child(go, "tray");
        Tween<TweenPosition>(play.tray).to = new Vector3(0, -100, 0);

        // The piece template drops onto the cone and then pops.
        play.itemTxt = Picture(go, "piece", null);
        Hide(play.itemTxt.gameObject);
        // The drop is added without the Tween helper and has no to, so it runs from y 666 to the
        // local origin. When it finishes, it sends ShowIceCreamPopAnimation, with the tween as
        // argument, to the panel root.
        TweenPosition drop = play.itemTxt.gameObject.AddComponent<TweenPosition>();
        drop.from = new Vector3(0, 666, 0);
        drop.duration = 0.3f;
        drop.eventReceiver = go;
        drop.callWhenFinished = "ShowIceCreamPopAnimation";
        play.itemTxt.gameObject.AddComponent<Animation>();

        // Ids run 1 to 8 for scoops, 9 to 12 for syrups and 13 to 20 for add-ons, the same ranges
        // the item buttons below use.
        play.availableItems = ItemArt(1, 8);
        play.availableSyrups = ItemArt(9, 4);
        play.availableAdons = ItemArt(13, 8);

        // Set k holds k + 3 slots: its scoops, then one syrup and one add-on.
        play.iceCreamSets = new GameObject[4];
        // Set 1 (k = 0) gets 3 slots and set 4 gets 6; each slot grows from zero scale in 0.3
        // seconds once played.
        for (int k = 0; k < 4; k++)
        {
            play.iceCreamSets[k] = Hide(Child(go, "set" + (k + 1)));
            GameObject slots = Child(play.iceCreamSets[k], "icecream");
            for (int i = 0; i < k + 3; i++)
            {
                TweenScale grow = Tween<TweenScale>(Picture(slots, "slot", null).gameObject);
                grow.from = Vector3.zero;
                grow.duration = 0.3f;
            }
        }

        // The item buttons carry the item ids as names.
        play.itemsColliders = new Collider[20];
        play.scoopsItems = new GameObject[8];
        play.syrupsItems = new GameObject[4];
        play.adonsItems = new GameObject[8];
        GameObject group = null;
        // The group changes at ids 1, 9 and 13. Id 10, for example, goes to syrups,
        // itemsColliders[9] and syrupsItems[1], and its button is named 10, so `tap 10` presses
        // it. All twenty buttons start visible with their colliders on.
        for (int id = 1; id <= 20; id++)
        {
            if (id == 1) group = Child(go, "scoops");
            if (id == 9) group = Child(go, "syrups");
            if (id == 13) group = Child(go, "addons");
            GameObject button = Button(group, id.ToString(), play, "IngredientsItemClicked");
            Hide(Picture(button, "hand", Art("hand")).gameObject);
            UITexture highlight = Picture(button, "highlight", Art("highlight"));
            // The highlight starts invisible; its tween runs from the default alpha 1 to 0, a
            // flash when played.
            highlight.alpha = 0f;
            Tween<TweenAlpha>(highlight.gameObject).to = 0f;
            play.itemsColliders[id - 1] = button.GetComponent<Collider>();
            if (id < 9) play.scoopsItems[id - 1] = button;
            else if (id < 13) play.syrupsItems[id - 9] = button;
            else play.adonsItems[id - 13] = button;
        }

        // Coins fade out by themselves.
        play.coinParticles = Hide(Picture(go, "coins", Art("coins")).gameObject);
        play.coinParticles.AddComponent<TweenAlpha>().to = 0f;
        play.ticks = new GameObject[] { Hide(Picture(go, "tick", Art("tick")).gameObject) };
        return go;
    }

    static GameObject ScoreBoardPanel()
    {
        ScoreBoard board = Panel<ScoreBoard>("ScoreBoard");
        GameObject go = board.gameObject;
        board.burgerCountLb = Label(go, "served", "");
        board.cashLb = Label(go, "cash", "");
        board.coinsLb = Label(go, "coins", "");
        board.moneyLb = Label(go, "money", "");
        board.targetLb = Label(go, "target", "");
        board.goodjobTxt = Hide(Picture(go, "goodJob", Art("goodJob")).gameObject);
        board.newrecordTxt = Hide(Picture(go, "newRecord", Art("newRecord")).gameObject);
        board.tick = Hide(Picture(go, "tick", Art("tick")).gameObject);
        board.cross = Hide(Picture(go, "cross", Art("cross")).gameObject);
        board.conffetiParticle = Hide(Picture(go, "confetti", Art("confetti")).gameObject);
        // The replay and continue buttons start hidden, so the scoreboard offers nothing to tap
        // until one is activated.
        board.replayBtn = Hide(Button(go, "replay", board, "ReplayBtnClicked"));
        board.continueBtn = Hide(Button(go, "continue", board, "ContinueBtnClicked"));
        return go;
    }

    // A prefab root is inactive, so nothing in it wakes or runs until a copy is opened.
    static T Panel<T>(string name) where T : BasePanel
    {
        GameObject go = new GameObject(name);
        // The object goes inactive before AddComponent, so the script is added to an object that
        // is already inactive.
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Children keep the order they are added in, which is the scene order Host.Shown walks and
        // prints.
        go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Hide(GameObject go)
    {
        // Host.AddShown stops at an inactive object, so its whole subtree drops out of the printed
        // screen and out of the tap list.
        go.SetActive(false);
        return go;
    }

    static UILabel Label(GameObject parent, string name, string text)
    {
        UILabel label = Child(parent, name).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    static UITexture Picture(GameObject parent, string name, Texture texture)
    {
        UITexture picture = Child(parent, name).AddComponent<UITexture>();
        picture.mainTexture = texture;
        return picture;
    }

    static GameObject Button(GameObject parent, string name, BasePanel panel, string function)
    {
        GameObject go = Child(parent, name);
        // An enabled collider plus a UIButtonMessage is exactly what Host.Tappable asks for. A tap
        // sends function to the panel root, with this button's object as argument.
        go.AddComponent<BoxCollider>();
        UIButtonMessage message = go.AddComponent<UIButtonMessage>();
        message.target = panel.gameObject;
        message.functionName = function;
        return go;
    }

    // Tweens in the scene wait for their script to play them.
    static T Tween<T>(GameObject go) where T : UITweener
    {
        T tween = go.AddComponent<T>();
        // A disabled tween stays put until PlayForward or PlayReverse enables it.
        tween.enabled = false;
        return tween;
    }

    static Texture Art(string name)
    {
        // A 1 by 1 blank carrying only the name, which Host.ScreenText prints for a shown picture.
        return new Texture(name, 1, 1);
    }

    static Texture ItemArt(int id)
    {
        return Resources.Load<Texture>("items/" + id);
    }

    static Texture[] ItemArt(int firstId, int count)
    {
        Texture[] art = new Texture[count];
        for (int i = 0; i < count; i++) art[i] = ItemArt(firstId + i);
        return art;
    }
}
