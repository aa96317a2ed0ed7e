/*
 * Drives the career mode through the Play and Host helpers. Every test begins with Play.Start,
 * moves game time with Host.Wait, acts with Host.Tap, then checks labels, printed sounds, panel
 * state and the progress held on Play.Game. The first three tests follow one day of play: the
 * order drawn from unlocked items, right and wrong taps, and the guiding hand. The rest follow a
 * day's end: the countdown and a loss with replay, a won day with its unlock, and, through the
 * WinDay helper, how a win moves the calendar, difficulty, target and unlock index.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CareerTests
{
    [Fact]
    public void CareerPlayOpensThenOrdersFromUnlockedItems()
    {
        Play.Start();
        GameplayCareerMode play = Play.Career();
        // A new run shows day 1, a goal of 10M and a 01:00 timer, and only the six listed items
        // can be tapped.
        Assert.Contains("labels: [Day  1] [Goal: 10M] [01:00] [10] [0]", Host.ScreenText());
        Assert.EndsWith("tap: 1 2 9 10 13 14", Host.ScreenText());
        // No order is out at 1.9 s but one is at 2.1 s, so the first order appears between those
        // two times.
        Host.Wait(1.9f);
        Assert.Empty(Play.Order(play));

        Host.Wait(0.2f);
        List<string> order = Play.Order(play);
        Assert.Equal(3, order.Count);
        // Each of the three slots is filled from one pair of the unlocked items listed above, and
        // the slots keep this order.
        Assert.Contains(order[0], new[] { "1", "2" });
        Assert.Contains(order[1], new[] { "9", "10" });
        Assert.Contains(order[2], new[] { "13", "14" });
    }

    [Fact]
    public void RightTapsStackPiecesAndTheLastServesTheOrder()
    {
        Play.Start();
        GameplayCareerMode play = Play.Career();
        Host.Wait(2.1f);
        List<string> order = Play.Order(play);
        Host.Tap(order[0]);
        Host.Wait(0.3f);
        // The piece has landed on the cone and pops.
        Assert.True(play.iceCream.transform.GetChild(0).GetComponent<Animation>().isPlaying);
        Host.Tap(order[1]);
        // Two right taps leave two pieces stacked as children of the cone.
        Assert.Equal(2, play.iceCream.transform.childCount);
        Play.Printed();
        Host.Tap(order[2]);
        string printed = Play.Printed();
        Assert.Contains("sound: targetDoneSound", printed);
        Assert.Contains("sound: coinsSound", printed);
        // A served three-piece order shows +3 and ticks its first mark, and nothing can be tapped
        // until the next order arrives.
        Assert.Equal("+3", play.scoreAddLb.text);
        Assert.True(play.ticks[0].activeSelf);
        Assert.Empty(Host.Tappable());

        // After 1.6 s the tray has moved to y = -100, one ice cream is counted, the cone is empty
        // and the new order's first item can be tapped.
        Host.Wait(1.6f);
        Assert.Equal(-100f, play.tray.transform.localPosition.y);
        Assert.Equal(1, Play.Game.numOfIceCreams);
        Assert.Equal("3", play.scoreLb.text);
        Assert.Equal(0, play.iceCream.transform.childCount);
        Assert.Equal(3, Play.Order(play).Count);
        Assert.True(Play.CanTap(Play.Order(play)[0]));
    }

    [Fact]
    public void WrongTapsFlashOrBinAndTheHandGuidesEarlyDays()
    {
        Play.Start();
        GameplayCareerMode play = Play.Career();
        Host.Wait(2.1f);
        List<string> order = Play.Order(play);
        // The test treats item names as 1-based, so item "n" is itemsColliders[n - 1].
        Transform first = play.itemsColliders[int.Parse(order[0]) - 1].transform;
        Assert.True(first.Find("hand").gameObject.activeSelf);

        Play.Printed();
        // A wrong tap plays the wrong-option sound and lights the highlight of the right item. It
        // does not change the order.
        Host.Tap(order[1]);
        Assert.Contains("sound: wrongOptionSound", Play.Printed());
        Assert.True(first.Find("highlight").GetComponent<UITexture>().alpha > 0f);
        Assert.Equal(order, Play.Order(play));

        // A right tap followed by a wrong one bins the pieces: the trash sound plays and the cone
        // is empty 0.3 s later. The hand still marks the same first piece.
        Host.Tap(order[0]);
        Host.Tap(order[2]);
        Assert.Contains("sound: trashSound", Play.Printed());
        Host.Wait(0.3f);
        Assert.Equal(0, play.iceCream.transform.childCount);
        Assert.True(first.Find("hand").gameObject.activeSelf);
        Play.Serve(play);
        Assert.Contains("sound: targetDoneSound", Play.Printed());

        // A second run with the day count set to 3 shows no hand over the first piece, unlike the
        // day-1 run above.
        Play.Start();
        Play.Game.TotalDaysCount = 3;
        play = Play.Career();
        Host.Wait(2.1f);
        Assert.False(play.itemsColliders[int.Parse(Play.Order(play)[0]) - 1].transform.Find("hand").gameObject.activeSelf);
    }

    [Fact]
    public void TheCountdownEndsTheDayAndALossOffersReplay()
    {
        Play.Start();
        Play.Game.CareerModeTimer = 12;
        GameplayCareerMode play = Play.Career();
        // With CareerModeTimer 12, the label reads 00:10 at 4.1 s and 00:09 at 5.1 s, where it
        // also turns from white to red. It reaches 00:00 by 14.1 s.
        Host.Wait(4.1f);
        Assert.Equal("00:10", play.timerLb.text);
        Assert.Equal(Color.white, play.timerLb.color);
        Host.Wait(1f);
        Assert.Equal("00:09", play.timerLb.text);
        Assert.Equal(Color.red, play.timerLb.color);
        Host.Wait(9f);
        Assert.Equal("00:00", play.timerLb.text);
        // The end-of-service label appears within the second after 00:00. The scoreboard follows
        // between 2.3 and 2.5 s after that label.
        Assert.False(play.endServiceLb.gameObject.activeSelf);
        Host.Wait(1f);
        Assert.True(play.endServiceLb.gameObject.activeSelf);
        Assert.Equal("Oops..\n\nSo Close", play.expressionLb.text);
        Host.Wait(2.3f);
        Assert.Equal("CareerMode", Play.State);
        Host.Wait(0.2f);
        Assert.Equal("ScoreBoard", Play.State);

        Play.Until(() => Play.CanTap("replay"));
        Assert.True(Play.Panel<ScoreBoard>().cross.activeSelf);
        // A loss offers replay and the cross but not continue, and it leaves the day count at 1.
        Assert.False(Play.CanTap("continue"));
        Assert.Equal(1, Play.Game.TotalDaysCount);
        Host.Tap("replay");
        Assert.Equal("CareerMode", Play.State);
        // Replay opens a new career panel rather than reusing the old one.
        Assert.NotSame(play, Play.Panel<GameplayCareerMode>());
    }

    [Fact]
    public void AWonDayShowsTheNextDayAndTheUnlockedItem()
    {
        Play.Start();
        Play.Game.CareerModeTimer = 10;
        // The first served order scores 3, which already meets this target of 3. The second order
        // brings the score to 6.
        Play.Game.CareerModeTarget = 3;
        GameplayCareerMode play = Play.Career();
        Host.Wait(2.1f);
        Play.Serve(play);
        // The second order is still being served when the time runs out: it counts, and taps stop.
        Host.Wait(10f);
        Play.Serve(play);
        Play.Until(() => play.expressionLb.gameObject.activeSelf);
        Assert.Equal("Impressive", play.expressionLb.text);
        Assert.Equal("6", play.scoreLb.text);
        Host.Wait(1f);
        // Once the day is over, nothing on screen can be tapped.
        Assert.Empty(Host.Tappable());

        Play.Until(() => Play.CanTap("continue"));
        Assert.Contains("labels: [x 2] [5] [1] [= 6M] [3M]", Host.ScreenText());
        // Progress has already moved on while the scoreboard waits for continue: day count and day
        // index are 2, the target is 5, difficulty stays Training and item 3 is unlocked.
        Assert.Equal(2, Play.Game.TotalDaysCount);
        Assert.Equal(2, Play.Game.CurrentDayIndex);
        Assert.Equal(5, Play.Game.CareerModeTarget);
        Assert.Equal(GameManager.DifficultyLevel.Training, Play.Game.currDifficultyLevel);
        Assert.True(Play.Game.isNewItemUnlocked);
        Assert.False(Play.Game.icecreamshop_itemsList["3"].isLocked);

        // Continue leads to a days screen. Tapping "2" there shows the unlocked Strawberry, and
        // the next continue starts a run where item 3 joins the tappable items.
        Host.Tap("continue");
        Assert.Contains("days: day today", Host.ScreenText());
        Host.Tap("2");
        Assert.Contains("labels: [Strawberry]", Host.ScreenText());
        Host.Tap("continue");
        Assert.EndsWith("tap: 1 2 3 9 10 13 14", Host.ScreenText());
    }

    // A won day as the scoreboard sees it, from the given progress.
    static void WinDay(int total, int month, int day, int unlockIndex)
    {
        Play.Start();
        Play.Game.TotalDaysCount = total;
        Play.Game.CurrentMonth = month;
        Play.Game.CurrentDayIndex = day;
        Play.Game.UnlockItemIndex = unlockIndex;
        // Score and target are both 5, which every caller's asserts treat as a won day.
        Play.Game.currScoreTimerMode = 5;
        Play.Game.currTargetTimerMode = 5;
        // The scoreboard is pushed directly, with no career run before it.
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.ScoreBoard);
        Play.Until(() => Play.CanTap("continue"));
    }

    [Fact]
    public void AWinAdvancesTheCalendarDifficultyUnlocksAndTarget()
    {
        // Worked case: 5 days played, day 6 and unlock index 1 become day 8, BeginnerLevel, a
        // target of 70 and unlock index 2.
        WinDay(5, 1, 6, 1);
        Assert.Equal(8, Play.Game.CurrentDayIndex);
        Assert.Equal(GameManager.DifficultyLevel.BeginnerLevel, Play.Game.currDifficultyLevel);
        Assert.Equal(70, Play.Game.CareerModeTarget);
        Assert.Equal(2, Play.Game.UnlockItemIndex);
        // The next two wins, from 6 and 12 days played, give MidLevel and then AdvancedLevel.
        WinDay(6, 1, 9, 2);
        Assert.Equal(GameManager.DifficultyLevel.MidLevel, Play.Game.currDifficultyLevel);
        WinDay(12, 1, 16, 2);
        Assert.Equal(GameManager.DifficultyLevel.AdvancedLevel, Play.Game.currDifficultyLevel);

        // Day 31 of month 1 rolls over to day 1 of month 2 with a target of 12. The unlock index
        // stays 1, so no new item is unlocked.
        WinDay(2, 1, 31, 1);
        Assert.Equal(2, Play.Game.CurrentMonth);
        Assert.Equal(1, Play.Game.CurrentDayIndex);
        Assert.Equal(12, Play.Game.CareerModeTarget);
        Assert.Equal(1, Play.Game.UnlockItemIndex);
        Assert.False(Play.Game.isNewItemUnlocked);
        // Day 31 of month 12 wraps to month 1, which the next screen shows as January.
        WinDay(300, 12, 31, 14);
        Assert.Equal(1, Play.Game.CurrentMonth);
        Host.Tap("continue");
        Assert.Contains("[January]", Host.ScreenText());

        // With 19 days played and unlock index 14, continue returns to mode selection, with
        // confetti shown and the timer mode tappable.
        WinDay(19, 1, 27, 14);
        Host.Tap("continue");
        Assert.Equal("ModeSelection", Play.State);
        Assert.True(Play.Panel<ModeSelection>().confettiParticle.activeSelf);
        Assert.True(Play.CanTap("timer"));
    }
}
