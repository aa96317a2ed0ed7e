using System.Collections.Generic;

/// <summary>
/// Game state shared by the panels: career progress, difficulty, item unlocks and the scores that
/// the play panels hand to the scoreboard.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public enum GameMode { CareerMode, TimerMode }
    public enum DifficultyLevel { Training, BeginnerLevel, MidLevel, AdvancedLevel }

    public GameMode gameMode;
    public DifficultyLevel currDifficultyLevel = DifficultyLevel.Training;

    // Career progress; CurrentMonth and CurrentDayIndex are 1-based.
    public int TotalDaysCount = 1;
    public int CurrentMonth = 1;
    public int CurrentDayIndex = 1;
    public int CareerModeTarget = 10;
    public int CareerModeTimer = 60;
    public int UnlockItemIndex;

    public int TimerModeTarget = 50;
    public int TimerModeWins;

    // Filled by the play panel for the scoreboard.
    public int numOfIceCreams;
    public int currScoreTimerMode;
    public int currTargetTimerMode;

    public bool isNewItemUnlocked;
    public bool isParticleShown;

    // Days played before each level; see ScoreBoard.CheckValuesRelatedToModes.
    public int trainingdays = 2;
    public int beginnerDays = 6;
    public int midLevelDays = 12;

    // How many ice-cream sets an order may be picked from at each level.
    public Dictionary<DifficultyLevel, int> levelDifficultySets = new Dictionary<DifficultyLevel, int>()
    {
        { DifficultyLevel.Training, 1 },
        { DifficultyLevel.BeginnerLevel, 2 },
        { DifficultyLevel.MidLevel, 3 },
        { DifficultyLevel.AdvancedLevel, 4 }
    };

    public int[] daysInMonths = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

    public Dictionary<string, BaseItem> icecreamshop_itemsList = DataProvider.GetIceCreamShop_ItemsData();
    public Dictionary<string, BaseItem> icecreamshop_syrupsList = DataProvider.GetIceCreamShop_SyrupsData();
    public Dictionary<string, BaseItem> icecreamshop_adonsList = DataProvider.GetIceCreamShop_AdonsData();

    // The locked items in unlock order; an item unlocks once more days than its entry in
    // numOfDaysToUnlockItems are played, and is shown under its entry in itemsNames.
    public List<BaseItem> itemsToUnlock = new List<BaseItem>();
    public int[] numOfDaysToUnlockItems = { 1, 3, 5, 7, 9, 11, 13, 15, 17, 19, 21, 23, 25, 27 };
    public string[] itemsNames =
    {
        "Strawberry", "Mint", "Mango", "Pistachio", "Blueberry", "Coffee",
        "Strawberry Syrup", "Honey",
        "Nuts", "Cookie", "Marshmallow", "Candy", "Banana", "Coconut"
    };

    void Awake()
    {
        // Each list unlocks in its own order, so the unlocked items stay first in it.
        AddLockedItems(icecreamshop_itemsList);
        AddLockedItems(icecreamshop_syrupsList);
        AddLockedItems(icecreamshop_adonsList);
    }

    private void AddLockedItems(Dictionary<string, BaseItem> items)
    {
        foreach (BaseItem item in items.Values)
        {
            if (item.isLocked) itemsToUnlock.Add(item);
        }
    }
}
