/*
 * Tests the game's menu flow through the Play and Host helpers, one scene at a time, since
 * parallel test runs are disabled. Each test starts the scene with Play.Start, sets GameManager
 * fields directly, then taps named objects and checks the open panel's name, printed output and
 * screen text. Play.Printed clears its buffer, so each check sees only what was printed since the
 * previous call.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithMusicAndLeadsToModesAndStores()
    {
        Play.Start();
        string printed = Play.Printed();
        Assert.Equal("MainMenu", Play.State);
        Assert.Contains("analytics screen: MainMenu_IceCreamShop", printed);
        Assert.Contains("sound: backgroundSound", printed);

        Host.Tap("rate");
        // This output holds only what the rate tap printed, because the call above cleared the
        // buffer.
        Assert.Contains("open url: market://details?id=com.tiddygames.icecreamshop", Play.Printed());
        Host.Tap("more");
        Assert.Contains("open url: market://search?q=pub:Callator+Games", Play.Printed());
        Host.Tap("play");
        Assert.Equal("ModeSelection", Play.State);
    }

    [Fact]
    public void LockedModesAreDimmedAndTheBackgroundShowsAHint()
    {
        Play.Start();
        Host.Tap("play");
        ModeSelection modes = Play.Panel<ModeSelection>();
        Assert.Equal(0.5f, modes.timeModeBtn.GetComponent<UITexture>().alpha);
        Assert.Equal(0.5f, modes.creatorModeBtn.GetComponent<UITexture>().alpha);
        // Tap returns false here, so locked buttons do not take the tap.
        Assert.False(Host.Tap("timer"));
        Assert.False(Host.Tap("creator"));

        Assert.True(Host.Tap("background"));
        // After one second the hint popup sits at y -500. Background taps stay blocked at 2.7
        // seconds after the tap and work again by 2.8 seconds.
        Host.Wait(1f);
        Assert.Equal(-500f, modes.textPopup.transform.localPosition.y);
        Host.Wait(1.7f);
        Assert.False(Play.CanTap("background"));
        Host.Wait(0.1f);
        Assert.True(Play.CanTap("background"));

        Host.Tap("career");
        Assert.Equal("CalenderScene", Play.State);
    }

    [Fact]
    public void FromDayTwentyTheModesOpenAndTheCelebrationPlaysOnce()
    {
        Play.Start();
        // Twenty total days unlocks both modes, and the set flag asks for the celebration.
        Play.Game.TotalDaysCount = 20;
        Play.Game.isParticleShown = true;
        Host.Tap("play");
        Assert.Contains("sound: celebrationSound", Play.Printed());
        Assert.True(Play.Panel<ModeSelection>().confettiParticle.activeSelf);
        // The flag is cleared once the confetti shows, so the celebration plays only once.
        Assert.False(Play.Game.isParticleShown);
        Assert.False(Play.CanTap("background"));
        Host.Tap("timer");
        Assert.Equal("TimerMode", Play.State);

        // The second run leaves the flag unset, so no confetti appears.
        Play.Start();
        Play.Game.TotalDaysCount = 20;
        Host.Tap("play");
        Assert.False(Play.Panel<ModeSelection>().confettiParticle.activeSelf);
        Host.Tap("creator");
        Assert.Equal("MakerMode", Play.State);
    }

    [Fact]
    public void CalendarShowsTheMonthUpToTheCurrentDay()
    {
        Play.Start();
        Play.Game.CurrentMonth = 2;
        Play.Game.CurrentDayIndex = 9;
        Play.Game.TotalDaysCount = 8;
        Play.Game.CareerModeTarget = 12;
        // 125 seconds shows as 02:05, which is 2 × 60 + 5.
        Play.Game.CareerModeTimer = 125;
        Host.Tap("play");
        Host.Tap("career");
        string screen = Host.ScreenText();
        Assert.Contains("labels: [Day   8] [12M] [02:05] [February]", screen);
        // Days 1 to 9 but the seventh, the ninth marked; only the current day takes a tap.
        Assert.Contains("days: day day day day day day day today", screen);
        Assert.EndsWith("tap: 9", screen);

        // Month 2 is at index 1 of monthsArray, and child 8 is the ninth, current day.
        Transform today = Play.Panel<CalenderScene>().monthsArray[1].transform.Find("days").GetChild(8);
        Host.Wait(0.5f);
        Assert.True(today.localScale.x > 1f);
        Host.Tap("9");
        Assert.Equal("CareerMode", Play.State);
    }

    [Fact]
    public void APendingUnlockShowsTheNewItemBeforeCareerPlay()
    {
        Play.Start();
        Play.Game.isNewItemUnlocked = true;
        Play.Game.UnlockItemIndex = 2;
        Host.Tap("play");
        Host.Tap("career");
        Host.Tap("1");
        Assert.Equal("ItemUnlocked", Play.State);
        // Showing the unlock screen clears the pending flag.
        Assert.False(Play.Game.isNewItemUnlocked);
        string screen = Host.ScreenText();
        Assert.Contains("labels: [Mint]", screen);
        Assert.Contains("ItemUnlocked: 4", screen);

        Host.Tap("continue");
        Assert.Equal("CareerMode", Play.State);
    }
}
