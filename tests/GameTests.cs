/*
 * Plays the menus, shop, board, camera and end screen through Play's text commands, then reads
 * labels, money, points and camera values back from named scene objects. Each test starts a fresh
 * game with NewGame. Prices traced across the tests: a carrot costs 10 and pays 5 money and 5
 * points a turn for 3 turns, a cage costs 40, and a plot upgrade costs 100.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
    [Fact]
    public void StartScreen_PanelsOpenAndClose_PlayOpensTheGame_ExitQuits() {
        Host.Start(1);
        // Before any panel is opened, Back is hidden and the click reports so; an empty reply
        // means a click was taken.
        Assert.Equal("Back is hidden", Do("click Back"));
        Do("click Credits");
        Assert.Equal("", Do("click Back"));
        Do("click HowToPlay");
        Assert.Equal("", Do("click Back"));
        Assert.Equal("Back is hidden", Do("click Back"));
        Do("click Exit");
        Assert.True(Host.quit);

        NewGame();
        Assert.Equal("50", Text("MoneyText"));
    }

    [Fact]
    public void ShopPages_ShowOneAtATime_EscapeTogglesSettings_QuitReturnsToStart() {
        NewGame();
        // Joins the names of the shop pages now shown; each tab button switches to its own page,
        // so at most one name appears.
        string Pages() => string.Join(",", new[] { "ShopPage", "UpgradePage", "TrapPage" }.Where(Shown));
        Assert.Equal("", Pages());
        Do("click Crops");
        Assert.Equal("ShopPage", Pages());
        Do("click Upgrades");
        Assert.Equal("UpgradePage", Pages());
        Do("click Traps");
        Assert.Equal("TrapPage", Pages());

        Do("key Escape");
        Assert.True(Shown("Settings"));
        Do("key Escape");
        Assert.False(Shown("Settings"));
        // Quit from Settings returns to the start screen, recognised by its Play button.
        Do("key Escape", "click Quit");
        Assert.Contains(Host.buttons, b => b.gameObject.name == "Play");
    }

    [Fact]
    public void InfoBoard_ShowsTheChosenCrop_ThenTheTrapChosenAfterIt() {
        NewGame();
        Do("click Crops", "click Crop 1");
        Assert.Equal("Name: Corn\nCost: 20\n\nDescription: Lasts for 3 turns, earning the player 10 gold at the end of each turn.", Text("InfoText"));
        Assert.Equal("Corn", Find("InfoImage").GetComponent<Image>().sprite.name);

        Do("click Traps", "click Trap 2");
        Assert.Equal("Name: Net\nCost: 20\n\nDescription: Defends against flying critters 2 times.", Text("InfoText"));
        Assert.Equal("Net", Find("InfoImage").GetComponent<Image>().sprite.name);
        // The plot takes the item chosen last, the Net, not the Corn shown before it.
        Do("click Plot 0");
        Assert.Single(Clones("Net"));
        Assert.Empty(Clones("Corn"));
    }

    [Fact]
    public void Planting_TakesThePrice_OneItemAPlot_RefusesWhenTooDear() {
        NewGame();
        StringWriter log = new StringWriter();
        // Refusals are written to the error stream, captured here to check the message.
        Console.SetError(log);
        // The second click on the occupied plot is refused, so money drops only once, from 50 to
        // 40.
        Do("click Crops", "click Crop 0", "click Plot 0", "click Plot 0");
        Assert.Equal("40", Text("MoneyText"));
        Assert.Single(Clones("Carrot"));

        Do("click Traps", "click Trap 3", "click Plot 1");
        Assert.Equal("0", Text("MoneyText"));
        Assert.Single(Clones("Cage"));

        Do("click Crops", "click Crop 0", "click Plot 2");
        Assert.Contains("Not enough money", log.ToString());
        Assert.Single(Clones("Carrot"));
        Assert.Equal("0", Text("MoneyText"));
    }

    [Fact]
    public void Trash_TogglesAndEmptiesAPlot_ThatTakesANewItemAfter() {
        NewGame();
        Do("click Crops", "click Crop 0", "click Plot 0", "click Trash");
        Assert.Equal(new Color(1, 0.5f, 0.5f), Find("TrashImage").GetComponent<Image>().color);
        Do("click Plot 0");
        Assert.Empty(Clones("Carrot"));
        Do("click Trash");
        Assert.Equal(Color.white, Find("TrashImage").GetComponent<Image>().color);

        // The cleared plot accepts a carrot again; money is 50 - 10 - 10 = 30, as trashing refunds
        // nothing.
        Do("click Crop 0", "click Plot 0");
        Assert.Single(Clones("Carrot"));
        Assert.Equal("30", Text("MoneyText"));
    }

    [Fact]
    public void NextTurn_CountsToTheWaves_CropsPayEachTurnUntilTheirLongevityIsSpent() {
        NewGame(7);
        Do("click Crops", "click Crop 0", "click Plot 24");
        for (int turn = 1; turn <= 3; turn++) {
            Do("click Next Turn");
            EndWave();
            Assert.Equal(turn.ToString(), Text("TurnText"));
            // Each turn the carrot adds 5 money and 5 points: after turn 2, money is 40 + 10 = 50
            // and points are 10.
            Assert.Equal((40 + 5 * turn).ToString(), Text("MoneyText"));
            Assert.Equal((5 * turn).ToString(), Text("PointText"));
        }
        Assert.Empty(Clones("Carrot"));

        Do("click Next Turn");
        EndWave();
        // After the fourth wave, a further Next Turn leaves the counter at 4 and pays nothing, so
        // money stays at 40 + 15 = 55.
        Do("click Next Turn");
        Assert.Equal("4", Text("TurnText"));
        Assert.Equal("55", Text("MoneyText"));
    }

    [Fact]
    public void Upgrades_TakeTheirPrice_ChangeTheBoard_RefuseWhenShort() {
        NewGame();
        Money(1000);
        // Two plot upgrades at 100 each; the wait passes frames before the board and camera are
        // read.
        Do("click Upgrades", "click Plot Upgrade", "click Plot Upgrade", "wait 5");
        Assert.Equal("800", Text("MoneyText"));
        Assert.True(Shown("Plot 80"));
        Assert.Equal(9, EnemyController.main.nTargets.Count);
        Assert.StartsWith("camera at (-1.5, 0, -10), field of view 62", Do("show"));

        // Crop Profit 0 costs 50 and puts the carrot on the info board, whose price line now
        // begins with Cost: 100.
        Do("click Crop Profit 0");
        Assert.Equal("750", Text("MoneyText"));
        Assert.StartsWith("Name: Carrot\nCost: 100", Text("InfoText"));
        Do("click Crop Longevity 0", "click Trap Life 0");
        // Together with Crop Longevity and Trap Life, these six clicks cost 150 in all, taking 750
        // to 600.
        Do("click Trap Cost 0", "click Trap Cost 0", "click Trap Cost 0", "click Trap Cost 0");
        Assert.Equal("600", Text("MoneyText"));
        Do("click Crops", "click Crop 0");
        Assert.EndsWith("Lasts for 4 turns, earning the player 10 gold at the end of each turn.", Text("InfoText"));
        Do("click Traps", "click Trap 0");
        Assert.Equal("Name: Mousetrap\nCost: 4\n\nDescription: Defends against small critters 2 times.", Text("InfoText"));

        Money(10);
        // At 10 money both upgrades are refused, so money stays at 10 and Corn's profit stays at
        // 10.
        Do("click Upgrades", "click Crop Profit 1", "click Trap Life 1");
        Assert.Equal(10, Find("Money Manager").GetComponent<MoneyManager>().playertotalMoney);
        Assert.Equal(10, PlaceManager.main.units[1].profit);

        Do("hover Trap Cost 1");
        Assert.EndsWith("Decrease cost of trap by 4 a max of 3 times", Text("InfoText"));
        Do("leave Trap Cost 1");
        Assert.Equal("", Text("InfoText"));
    }

    [Fact]
    public void TrackerHandle_PansToTheWavesSideAndBack() {
        NewGame();
        // Camera positions the handle pans to, in the same North, East, South, West order as
        // directionRandomNumber.
        string[] limits = { "(-0.5, 4.3, -10)", "(3.8, 0, -10)", "(-0.5, -4.3, -10)", "(-4.7, 0, -10)" };
        Do("click TrackerHandle", "wait 60");
        Assert.StartsWith("camera at " + limits[EnemyController.main.directionRandomNumber], Do("show"));
        Do("click TrackerHandle", "wait 60");
        Assert.StartsWith("camera at (-0.5, 0, -10)", Do("show"));
    }

    [Fact]
    public void Wheel_ZoomsBy5_Between40And80() {
        NewGame();
        Camera camera = Find("Main Camera").GetComponent<Camera>();
        // A positive scroll narrows the field of view by 5 from the starting 60, so 1 gives 55.
        Do("scroll 1");
        Assert.Equal(55, camera.fieldOfView);
        // Each step is 5 whatever the scroll size: three steps of 0.5 take 55 to 40, and the other
        // two are held at the floor.
        Do(Enumerable.Repeat("scroll 0.5", 5).ToArray());
        Assert.Equal(40, camera.fieldOfView);
        // A negative scroll widens the view: 40 + 8 * 5 = 80, and the ninth step is held at the
        // cap.
        Do(Enumerable.Repeat("scroll -1", 9).ToArray());
        Assert.Equal(80, camera.fieldOfView);
    }

    [Fact]
    public void PlotHover_TintsAndRestores() {
        NewGame();
        Do("hover Plot 10");
        Assert.Equal(new Color(0.8f, 1, 0.8f), Find("Plot 10").GetComponent<SpriteRenderer>().color);
        Do("leave Plot 10");
        Assert.Equal(Color.white, Find("Plot 10").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void EndGame_PromptsOnlyAfterTheLastWave_YesShowsTheTotals() {
        NewGame();
        Do("click End Game");
        Assert.False(Shown("EndGamePrompt"));
        for (int wave = 0; wave < 4; wave++) {
            Do("click Next Turn");
            EndWave();
        }
        Do("click End Game");
        Assert.True(Shown("EndGamePrompt"));
        Do("click No");
        Assert.False(Shown("EndGamePrompt"));
        // With nothing planted, placed or stopped, every total is 0 and the rating is 1 star.
        Do("click End Game", "click Yes");
        Assert.True(Shown("EndGameScreen"));
        Assert.Equal("Total Points: 0\nTotal Money Earned: 0\nTotal Crops Planted: 0\nTotal Traps Placed: 0\nCritters Stopped: 0\n\nOverall Rating: 1 star",
            Text("EndScreenText"));
    }

    [Theory]
    [InlineData(2499, "1 star")]
    [InlineData(2500, "2 stars")]
    [InlineData(10000, "3 stars")]
    [InlineData(50000, "4 stars")]
    [InlineData(150000, "5 stars")]
    [InlineData(690, "nice")]
    [InlineData(1000000000, "this shouldnt be possible.")]
    public void Rating_FollowsThePointLadder(int points, string rating) {
        NewGame();
        PointController.main.playerPoints = points;
        // Ends the game at once, without any waves, so the rating depends only on the points set
        // above.
        EndScreen.main.GameHasEnded();
        Assert.EndsWith("Overall Rating: " + rating, Text("EndScreenText"));
    }
}
