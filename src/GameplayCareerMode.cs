/*
 * Runs one timed career-mode day of assembling ice creams. After a short delay it picks an order
 * layout, fills it with random unlocked scoops, one syrup and one add-on, and starts a countdown.
 * Taps on ingredients are checked against the front of the expected order list: a right pick
 * stacks a piece and counts a point, and a wrong pick wipes the stack and restores the order from
 * its mirror copy. A finished order adds its points to the score label, which holds the running
 * total. TimeOver judges that total, and GameOver hands it to the game manager before the score
 * board is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameplayCareerMode : BasePanel
{
    /// <summary>
    /// Number of unlocked entries in each shop list, counted by InitializeArray; random picks draw
    /// only from indexes below these counts.
    /// </summary>
    private int availableItemsCount;
    private int availableAdonsCount;
    private int availableSyrupsCount;
    /// <summary>
    /// Index into iceCreamSets of the layout shown for the current order.
    /// </summary>
    private int currentOption;
    private int rndIndex;
    private GameObject itemClone;
    private GameObject coinParticlesClone;

    /// <summary>
    /// Hand hints stay on only while TotalDaysCount is 2 or less; Start turns them off from day 3
    /// on.
    /// </summary>
    private bool isHandVisible = true;
    /// <summary>
    /// True until the first right pick of an attempt; on a wrong pick it decides between flashing
    /// the expected item and playing the trash sound.
    /// </summary>
    private bool isFirstTime = true;

    /// <summary>
    /// Ids still to be placed, front first; the mirror keeps the whole order so a wrong pick can
    /// refill this list from the start.
    /// </summary>
    private List<int> itemsInOption;
    private List<int> itemsInOptionMirror;
    private List<int> rndList;


    public int currCountdownValue;
    public int currTargetValue;
    /// <summary>
    /// Right picks in the current attempt; banked into the score only when the order is completed,
    /// and zeroed on a wrong pick.
    /// </summary>
    public int currScoreValue;


    public UILabel timerLb;
    public UILabel targetLb;
    public UILabel scoreLb;
    public UILabel dayLb;
    public UILabel goalLb;
    public UILabel endServiceLb;
    public UILabel scoreAddLb;
    public UILabel expressionLb;

    public GameObject iceCream;
    public GameObject tray;
    public UITexture itemTxt;
    public Texture[] availableItems;
    public Texture[] availableSyrups;
    public Texture[] availableAdons;
    public GameObject[] iceCreamSets;
    public GameObject[] scoopsItems;
    public GameObject[] syrupsItems;
    public GameObject[] adonsItems;
    public Collider[] itemsColliders;
    public GameObject coinParticles;
    public GameObject[] ticks;
    public GameObject transparentImage;
    public GameObject highlightImage;

    /// <summary>
    /// Vertical target for the next stacked piece; each right pick with an id below 9 raises it by
    /// 50 before the piece is placed.
    /// </summary>
    public float offset = 15f;

    void Start()
    {
        //Log analytic event
        MRUtilities.Instance.LogScreen("CareerMode_IceCreamShop");

        MRUtilities.Instance.HideCrossPromoBanner();

        //Stop background sounds     
        Singleton<SoundManager>.Instance.StopOneShotGameLoop();

        //Set Game mode state         
        Singleton<GameManager>.Instance.gameMode = GameManager.GameMode.CareerMode;

        //Set default variable values
        Singleton<GameManager>.Instance.numOfIceCreams = 0;
        // The game manager's score and target are reset here; GameOver writes the final score
        // back.
        Singleton<GameManager>.Instance.currScoreTimerMode = 0;
        Singleton<GameManager>.Instance.currTargetTimerMode = Singleton<GameManager>.Instance.CareerModeTarget;

        //Play transparent animation
        transparentImage.GetComponent<TweenAlpha>().PlayForward();

        dayLb.text = "Day  " + Singleton<GameManager>.Instance.TotalDaysCount;
        goalLb.text = "Goal: " + Singleton<GameManager>.Instance.CareerModeTarget + "M";

        //Show/hide hand icon
        if (Singleton<GameManager>.Instance.TotalDaysCount > 2)
        {
            isHandVisible = false;
        }

        //Show/hide locked items
        InitializeArray();

        //Set default timer value
        currCountdownValue = Singleton<GameManager>.Instance.CareerModeTimer;

        // Example: a timer of 125 seconds gives minutes 2 and seconds 5, shown as 02:05.
        int minutes = Mathf.FloorToInt(currCountdownValue / 60F);
        int seconds = Mathf.RoundToInt(currCountdownValue % 60F);

        timerLb.text = minutes.ToString("00") + ":" + seconds.ToString("00");
        targetLb.text = Singleton<GameManager>.Instance.currTargetTimerMode.ToString();

        rndList = new List<int>();
        itemsInOption = new List<int>();
        itemsInOptionMirror = new List<int>();

        // Gameplay begins in the StartGame coroutine, two seconds later.
        StartCoroutine(StartGame());
    }

    //Start Swipe game
    public IEnumerator StartGame()
    {
        yield return new WaitForSeconds(2f);
        // Random.Range with ints excludes the upper bound, so the layout comes from the first N
        // sets, where N is levelDifficultySets for the current difficulty.
        currentOption = Random.Range(0, Singleton<GameManager>.Instance.levelDifficultySets[Singleton<GameManager>.Instance.currDifficultyLevel]);
        iceCreamSets[currentOption].SetActive(true);

        // itemsInOption is empty here, so after this call it holds exactly one order.
        AssignIngredientItemsToOptions(availableItems, "icecream", itemsInOption, false);

        StartCoroutine(StartCountdown());

        // Must follow the assignment so the mirror copies the finished order.
        PopulateMirrorLists();

        if (isHandVisible && itemsInOption.Count > 0)
        {
            // Colliders are looked up by id minus one, so ids start at 1 and map to colliders in
            // order; hands and highlights use the same mapping throughout.
            itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Walks the three shop dictionaries in enumeration order, hides the UI object at the same
    /// position when its entry is locked, and counts the unlocked ones. The i-th key is matched to
    /// the i-th array slot, so each array needs at least as many objects as its dictionary has
    /// keys.
    /// </summary>
    public void InitializeArray()
    {
        int index = 0;

        foreach (string key in Singleton<GameManager>.Instance.icecreamshop_itemsList.Keys)
        {
            if (!Singleton<GameManager>.Instance.icecreamshop_itemsList[key].isLocked)
            {
                availableItemsCount++;
            }
            else
            {
                scoopsItems[index].SetActive(false);
            }
            index++;
        }

        index = 0;

        foreach (string key in Singleton<GameManager>.Instance.icecreamshop_syrupsList.Keys)
        {
            if (!Singleton<GameManager>.Instance.icecreamshop_syrupsList[key].isLocked)
            {
                availableSyrupsCount++;
            }
            else
            {
                syrupsItems[index].SetActive(false);
            }
            index++;
        }

        index = 0;

        foreach (string key in Singleton<GameManager>.Instance.icecreamshop_adonsList.Keys)
        {
            if (!Singleton<GameManager>.Instance.icecreamshop_adonsList[key].isLocked)
            {
                availableAdonsCount++;
            }
            else
            {
                adonsItems[index].SetActive(false);
            }
            index++;
        }
    }

    public IEnumerator StartCountdown()
    {
        // Each pass shows the value, waits one second and decrements. The label reads 00:00 last,
        // and the loop ends when the value reaches -1, so TimeOver runs about one second after
        // zero is shown. From the tick that leaves fewer than 10 seconds, every second also plays
        // a warning sound and pulses the label in red.
        while (currCountdownValue >= 0)
        {
            int minutes = Mathf.FloorToInt(currCountdownValue / 60F);
            int seconds = Mathf.RoundToInt(currCountdownValue % 60F);

            timerLb.text = minutes.ToString("00") + ":" + seconds.ToString("00");
            yield return new WaitForSeconds(1f);
            currCountdownValue--;

            if (currCountdownValue < 10)
            {
                Singleton<SoundManager>.Instance.PlayRunningOutofTimeSound();
                timerLb.color = Color.red;
                timerLb.GetComponent<TweenScale>().ResetToBeginning();
                timerLb.GetComponent<TweenScale>().PlayForward();
            }
        }

        TimeOver();
    }

    public void ShowIceCreamPopAnimation()
    {
        if (!itemClone.GetComponent<Animation>().isPlaying)
        {
            itemClone.GetComponent<Animation>().Play();
        }
    }

    /// <summary>
    /// Item names are numeric ids; a tap is right only when its id equals the front of
    /// itemsInOption.
    /// </summary>
    public void IngredientsItemClicked(GameObject item)
    {
        if (itemsInOption.Count > 0 && int.Parse(item.name) == itemsInOption[0])
        {
            Singleton<SoundManager>.Instance.PlayIceCreamItemSound(int.Parse(item.name) - 1);

            // Only ids below 9 raise the stacking height, so a piece with a higher id lands at the
            // same height as the one before it.
            if (int.Parse(item.name) < 9)
            {
                offset = offset + 50f;
            }

            itemsInOption.RemoveAt(0);

            // A wipe still pending from a wrong pick would take this piece too, so wipe now.
            if (IsInvoking("DesctroyIceCreamsItems"))
            {
                CancelInvoke("DesctroyIceCreamsItems");
                iceCream.GetComponent<TweenScale>().enabled = false;
                iceCream.GetComponent<TweenAlpha>().enabled = false;
                DesctroyIceCreamsItems();
            }

            // The template texture is swapped to the tapped item, cloned under the stack, dropped
            // from y 666 and tweened to the current offset.
            itemTxt.mainTexture =  Resources.Load<Texture>("items/" + item.name);
            itemClone = NGUITools.AddChild(iceCream, itemTxt.gameObject);
            itemClone.transform.localPosition = new Vector3(0, 666, 0);
            itemClone.GetComponent<TweenPosition>().to = new Vector3(0, offset, 0);
            itemClone.SetActive(true);

            isFirstTime = false;

            currScoreValue++;

            //Show hand at icecream option
            if (isHandVisible && itemsInOption.Count > 0)
            {
                itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
            }

            // Hides the hand on the tapped item; the next check shows it again only if the same id
            // is also next in the order.
            if (isHandVisible)
            {
                item.transform.Find("hand").gameObject.SetActive(false);
            }

            if (isHandVisible && itemsInOption.Count > 0 && itemsInOption[0] == int.Parse(item.name))
            {
                item.transform.Find("hand").gameObject.SetActive(true);
            }

            // Order complete: taps are blocked while the tray slides and coins show, and
            // ShowNextOption runs 1.6 seconds later; TimeOver cancels that call if time runs out
            // first.
            if (itemsInOption.Count == 0)
            {
                Singleton<SoundManager>.Instance.PlayTargetDoneSound();
                tray.GetComponent<TweenPosition>().PlayForward();
                DisableColliders();
                ShowCoinParticles();
                Invoke("ShowNextOption", 1.6f);
                ticks[0].SetActive(true);
            }
        }
        else
        {
            // Before any right pick in this attempt, a wrong tap flashes the highlight on the
            // expected item; once pieces are stacked it plays the trash sound, because the stack
            // is thrown away.
            if (isFirstTime && itemsInOption.Count > 0 && (itemsInOption[0] != int.Parse(item.name)))
            {
                itemsColliders[itemsInOption[0] - 1].transform.Find("highlight").GetComponent<TweenAlpha>().ResetToBeginning();
                itemsColliders[itemsInOption[0] - 1].transform.Find("highlight").GetComponent<TweenAlpha>().PlayForward();
                Singleton<SoundManager>.Instance.PlayWrongOptionSound();
            }
            else
            {
                Singleton<SoundManager>.Instance.PlayTrashSound();
            }

            //Hide hand at icecream incorrect option
            if (isHandVisible && itemsInOption.Count > 0)
            {
                itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(false);
            }

            PressedWrongOption();
        }
    }

    /// <summary>
    /// Fills the child group named itemTag in the active layout. Every child but the last two gets
    /// a random scoop from itemsArray, the second-to-last a syrup and the last an add-on. Each
    /// child is renamed to its texture's name, which must parse as an integer id, and the ids are
    /// appended to itemsList in stacking order. Example: a group with 5 children gets scoops at
    /// children 0 to 2, the loop leaves i at 3 for the syrup, and i becomes 4 for the add-on.
    /// </summary>
    private void AssignIngredientItemsToOptions(Texture[] itemsArray, string itemTag, List<int> itemsList, bool isAdon)
    {
        int i;
        for (i = 0; i < iceCreamSets[currentOption].transform.Find(itemTag).childCount - 2; i++)
        {
            // Scoops come only from the first availableItemsCount textures of itemsArray.
            rndIndex = Random.Range(0, availableItemsCount);

            iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<UITexture>().mainTexture = itemsArray[rndIndex];
            iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<TweenScale>().ResetToBeginning();
            iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<TweenScale>().PlayForward();
            iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).name = itemsArray[rndIndex].name;
            itemsList.Add(int.Parse(itemsArray[rndIndex].name));

        }

        rndIndex = Random.Range(0, availableSyrupsCount);
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<UITexture>().mainTexture = availableSyrups[rndIndex];
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<TweenScale>().ResetToBeginning();
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<TweenScale>().PlayForward();
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).name = availableSyrups[rndIndex].name;
        itemsList.Add(int.Parse(availableSyrups[rndIndex].name));

        rndIndex = Random.Range(0, availableAdonsCount);
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i = i + 1).GetComponent<UITexture>().mainTexture = availableAdons[rndIndex];
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<TweenScale>().ResetToBeginning();
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).GetComponent<TweenScale>().PlayForward();
        iceCreamSets[currentOption].transform.Find(itemTag).GetChild(i).name = availableAdons[rndIndex].name;
        itemsList.Add(int.Parse(availableAdons[rndIndex].name));
    }

    /// <summary>
    /// Runs after a finished order: counts the ice cream, banks its points, clears the stack and
    /// per-order state, and deals a fresh order into the emptied itemsInOption.
    /// </summary>
    private void ShowNextOption()
    {
        Singleton<GameManager>.Instance.numOfIceCreams++;

        // Adds this order's pieces to the score; a 5-piece order adds 5.
        UpdatePlayerScore();

        currScoreValue = 0;
        isFirstTime = true;
        ticks[0].SetActive(false);
        offset = -50f;

        //Destroy icecreams items
        NGUITools.DestroyChildren(iceCream.transform);

        iceCreamSets[currentOption].SetActive(false);

        currentOption = Random.Range(0, Singleton<GameManager>.Instance.levelDifficultySets[Singleton<GameManager>.Instance.currDifficultyLevel]);

        iceCreamSets[currentOption].SetActive(true);

        itemsInOptionMirror.Clear();

        rndList.Clear();

        // itemsInOption is already empty, because this only runs once the order has been used up.
        AssignIngredientItemsToOptions(availableItems, "icecream", itemsInOption, false);

        PopulateMirrorLists();

        EnableColliders();

        if (isHandVisible && itemsInOption.Count > 0)
        {
            itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Starts wiping the stack and restores the full order from the mirror, so the player rebuilds
    /// the same ice cream from its first piece.
    /// </summary>
    private void PressedWrongOption()
    {
        offset = -50f;
        ticks[0].SetActive(false);
        isFirstTime = true;
        iceCream.GetComponent<TweenScale>().PlayForward();
        iceCream.GetComponent<TweenAlpha>().PlayForward();

        currScoreValue = 0;
        itemsInOption.Clear();
        PopulateLists();

        if (isHandVisible && itemsInOption.Count > 0)
        {
            itemsColliders[itemsInOption[0] - 1].transform.Find("hand").gameObject.SetActive(true);
        }

        // Invoke finds the method by its name, so this string must match the method name exactly.
        // IngredientsItemClicked cancels the call and runs the wipe at once if a right pick comes
        // first.
        Invoke("DesctroyIceCreamsItems", 0.26F);
    }

    /// <summary>
    /// Removes every stacked piece and rewinds the shrink and fade tweens so the stack is ready for
    /// the next attempt.
    /// </summary>
    private void DesctroyIceCreamsItems()
    {
        NGUITools.DestroyChildren(iceCream.transform);

        iceCream.GetComponent<TweenScale>().ResetToBeginning();
        iceCream.GetComponent<TweenAlpha>().ResetToBeginning();
    }

    /// <summary>
    /// The score lives in the label text, so that text must always parse as an integer; TimeOver
    /// and GameOver read it back the same way.
    /// </summary>
    private void UpdatePlayerScore()
    {
        scoreLb.text = (int.Parse(scoreLb.text) + currScoreValue).ToString();
        scoreLb.GetComponent<TweenScale>().ResetToBeginning();
        scoreLb.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// Appends rather than replaces, so ShowNextOption clears the mirror before calling this, and
    /// StartGame calls it once on an empty mirror.
    /// </summary>
    private void PopulateMirrorLists()
    {
        foreach (int item in itemsInOption)
        {
            itemsInOptionMirror.Add(item);
        }
    }

    /// <summary>
    /// Refills itemsInOption from the mirror after PressedWrongOption has cleared it.
    /// </summary>
    private void PopulateLists()
    {
        foreach (int item in itemsInOptionMirror)
        {
            itemsInOption.Add(item);
        }
    }

    private void TimeOver()
    {
        // An order served just before the end counts now, and taps stop, so the verdict and the
        // saved score agree.
        if (IsInvoking("ShowNextOption"))
        {
            CancelInvoke("ShowNextOption");
            Singleton<GameManager>.Instance.numOfIceCreams++;
            UpdatePlayerScore();
        }
        DisableColliders();

        Singleton<SoundManager>.Instance.PlayTimeoutSound();

        //Stop Background Sounds
        Singleton<SoundManager>.Instance.StopInGameLoop();

        //Play Transparent Image
        transparentImage.GetComponent<TweenAlpha>().delay = 0f;
        transparentImage.GetComponent<TweenAlpha>().duration = 1.5f;
        transparentImage.GetComponent<TweenAlpha>().PlayReverse();

        //Show time over label
        endServiceLb.gameObject.SetActive(true);

        // The target was copied from CareerModeTarget in Start.
        if (int.Parse(scoreLb.text) >= Singleton<GameManager>.Instance.currTargetTimerMode)
        {
            expressionLb.text = "Impressive";
        }
        else
        {
            expressionLb.text = "Oops..\n\nSo Close";
        }

        expressionLb.gameObject.SetActive(true);

        StartCoroutine(GameOver());
    }

    //Show Gameover Message
    public IEnumerator GameOver()
    {
        yield return new WaitForSeconds(2.5f);
        // The score board reads the score that is stored in the game manager here.
        Singleton<GameManager>.Instance.currScoreTimerMode = int.Parse(scoreLb.text);

        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ScoreBoard);
    }

    private int GenerateUniqueRandomNumber()
    {
        int randomNum;

        //Select random number from list
        int tempRndIndex = Random.Range(0, rndList.Count - 2);
        randomNum = rndList[tempRndIndex];

        //Remove that random number from list
        rndList.Remove(randomNum);

        //Add same number to the last of list
        rndList.Add(randomNum);

        return randomNum;
    }

    /// <summary>
    /// Blocks taps on every ingredient; used while a finished order animates and after time runs
    /// out.
    /// </summary>
    private void DisableColliders()
    {
        foreach (Collider collider in itemsColliders)
        {
            collider.enabled = false;
        }
    }

    private void EnableColliders()
    {
        foreach (Collider collider in itemsColliders)
        {
            collider.enabled = true;
        }
    }

    /// <summary>
    /// Shows a +N popup for the pieces in the finished order, then spawns a coin particle clone
    /// under this panel at a fixed spot, tilted 90 degrees on X.
    /// </summary>
    private void ShowCoinParticles()
    {
        Singleton<SoundManager>.Instance.PlayCoinsSound();
     
        scoreAddLb.text = "+" + currScoreValue;
        scoreAddLb.GetComponent<TweenAlpha>().ResetToBeginning();
        scoreAddLb.GetComponent<TweenAlpha>().PlayForward();
        scoreAddLb.GetComponent<TweenPosition>().ResetToBeginning();
        scoreAddLb.GetComponent<TweenPosition>().PlayForward();
        scoreAddLb.GetComponent<TweenScale>().ResetToBeginning();
        scoreAddLb.GetComponent<TweenScale>().PlayForward();

        coinParticlesClone = NGUITools.AddChild(gameObject, coinParticles);
        coinParticlesClone.transform.localPosition = new Vector3(0, 558, 0);
        coinParticlesClone.transform.localRotation = Quaternion.Euler(90, 0, 0);
        coinParticlesClone.SetActive(true);
    }
}
