/*
 * Drives whole games through Play's commands and checks the wave machinery against
 * EnemyController's state. Each wave's preview is the 36-cell enemyTrackSpawn, read as four rows
 * of nine lanes with one row per critter kind. directionRandomNumber picks the side the wave comes
 * from. The tests set the tracker boxes, the critters spawned on Next Turn, and the crops and
 * traps those critters meet against that array.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class EnemyControllerTests
{
    static readonly string[] sides = { "North", "East", "South", "West" };
    /// <summary>
    /// Indexed by the preview row x / 9, so cells 0 to 8 are small critters and cells 27 to 35 are
    /// bosses.
    /// </summary>
    static readonly string[] kinds = { "smallEnemy", "mediumEnemy", "flyingEnemy", "bossEnemy" };

    /// <summary>The side's boxes show the counts, empty ones hidden and the shown ones closed up in their column.</summary>
    static void AssertTrackerShowsThePreview() {
        EnemyController c = EnemyController.main;
        string side = sides[c.directionRandomNumber];
        // Lower rows stack away from the board. On North and East, each filled cell ahead in the
        // same lane raises the box by one unit; on South and West, it lowers it by one.
        int rowStep = c.directionRandomNumber < 2 ? -1 : 1;
        for (int x = 0; x < 36; x++) {
            GameObject box = Find(side + " " + x);
            Assert.Equal(c.enemyTrackSpawn[x] != 0, box.activeSelf);
            if (!box.activeSelf) continue;
            Assert.Equal(c.enemyTrackSpawn[x].ToString(), Text(box.name));
            // Counts the filled cells above x in its lane. For example, x = 20 is lane 2, row 2;
            // with cells 2 and 11 both filled, above = 2, so on North the box sits 2 units above
            // box 2.
            int above = Enumerable.Range(0, x / 9).Count(r => c.enemyTrackSpawn[r * 9 + x % 9] != 0);
            Assert.Equal(Find(side + " " + x % 9).transform.localPosition.y - above * rowStep, box.transform.localPosition.y, 3);
        }
        Assert.Equal(Find("Marker " + side).transform.position.ToString(), Find("TrackerHandle").transform.position.ToString());
    }

    [Fact]
    public void Preview_ShowsTheComingWaveOnItsSide_WithNineLanesAfterThePlotUpgrade() {
        NewGame(2);
        AssertTrackerShowsThePreview();
        Assert.Equal(2, EnemyController.main.enemyTrackSpawn.Sum());
        Do("hover TrackerHitbox");
        Assert.True(Shown("Tracker"));
        Do("leave TrackerHitbox");
        Assert.False(Shown("Tracker"));

        Money(1000);
        Do("click Upgrades", "click Plot Upgrade", "click Next Turn");
        EndWave();
        AssertTrackerShowsThePreview();
        Assert.Equal(4, EnemyController.main.enemyTrackSpawn.Sum());
        Assert.Contains(Enumerable.Range(0, 36), x => x % 9 >= 7 && EnemyController.main.enemyTrackSpawn[x] > 0);
    }

    [Fact]
    public void Waves_SendThePreviewedCritters_BlockTheButtons_ThenPreviewTheNext() {
        NewGame();
        EnemyController c = EnemyController.main;
        // Each pass plays one wave and gives the preview sum expected afterwards; seed 1 has four
        // waves, so the last pass expects 0.
        foreach (int next in new[] { 4, 6, 9, 0 }) {
            int[] preview = (int[])c.enemyTrackSpawn.Clone();
            List<GameObject> lanes = new[] { c.nTargets, c.eTargets, c.sTargets, c.wTargets }[c.directionRandomNumber];
            Vector3 back = c.enemyMoveDirection;
            Do("click Next Turn");
            Assert.Equal(preview.Sum(), Critters().Count);
            for (int x = 0; x < 36; x++) {
                if (preview[x] == 0) continue;
                // Row r of a lane starts r steps of enemyMoveDirection behind the lane target. For
                // example, x = 11 is a medium critter in lane 2, one step back.
                Vector3 start = lanes[x % 9].transform.position - back * (x / 9);
                // Matches by tag and by an x plus y distance under 0.5, with no wait after the
                // click, so critters are still at their spawn points.
                Assert.Equal(preview[x], Critters().Count(o => o.tag == kinds[x / 9]
                    && System.Math.Abs(o.transform.position.x - start.x) + System.Math.Abs(o.transform.position.y - start.y) < 0.5f));
            }
            Assert.True(Shown("UIDisabler"));
            Assert.Equal("Crops is blocked", Do("click Crops"));

            EndWave();
            Assert.Empty(Critters());
            Assert.False(Shown("UIDisabler"));
            Assert.Equal(next, c.enemyTrackSpawn.Sum());
        }
        Do("click Next Turn");
        Assert.Empty(Critters());
        Assert.False(Shown("UIDisabler"));
    }

    [Fact]
    public void Critters_EatTheCropInTheirLane_WhichPaysNothingAfter() {
        NewGame();
        int critters = EnemyController.main.enemyTrackSpawn.Sum();
        Do("click Crops", "click Crop 0", "click " + PlotIn(EnemyController.main.directionRandomNumber, SmallLane()), "click Next Turn");
        // 50, less the carrot's cost of 10, plus its payout of 5, which is paid when Next Turn is
        // clicked.
        Assert.Equal("45", Text("MoneyText"));
        Do("wait 40");
        Assert.Empty(Clones("Carrot"));
        // The critter that ate the crop leaves the wave, so one fewer critter remains than
        // spawned.
        Assert.Equal(critters - 1, Critters().Count);

        EndWave();
        Do("click Next Turn");
        Assert.Equal("45", Text("MoneyText"));
    }

    [Fact]
    public void Traps_StopTheirCritters_Score_AndFreeThePlotWhenSpent() {
        NewGame();
        int side = EnemyController.main.directionRandomNumber, lane = SmallLane();
        // Trap 1 (medium critters) goes on the edge plot and Trap 0 (mousetrap) one plot deeper,
        // in the same lane of small critters.
        Do("click Traps", "click Trap 1", "click " + PlotIn(side, lane), "click Trap 0", "click " + PlotIn(side, lane, 1));
        Do("click Next Turn");
        EndWave();
        // 100 points is one small critter: the Snare let it pass, and the Mousetrap behind it
        // stopped it and was spent, which frees its plot for a new trap.
        Assert.Equal("100", Text("PointText"));
        Assert.Equal(1, EndScreen.main.totalCrittersStopped);
        Assert.Single(Clones("Snare"));
        Assert.Empty(Clones("Mousetrap"));

        Do("click Traps", "click Trap 0", "click " + PlotIn(side, lane, 1));
        Assert.Single(Clones("Mousetrap"));
        Assert.Equal("15", Text("MoneyText"));
    }

    /// <summary>
    /// Points per stopped kind are 100 for small, 150 for medium or flying and 300 for boss; 0
    /// marks a kind the trap lets through.
    /// </summary>
    [Theory]
    [InlineData(0, "smallEnemy", 100)]
    [InlineData(0, "mediumEnemy", 0)]
    [InlineData(1, "mediumEnemy", 150)]
    [InlineData(2, "flyingEnemy", 150)]
    [InlineData(3, "bossEnemy", 300)]
    [InlineData(4, "mediumEnemy", 150)]
    [InlineData(4, "flyingEnemy", 0)]
    public void Traps_StopOnlyTheCodeTheyDefendAgainst(int trap, string kind, int points) {
        NewGame();
        Do("click Traps", "click Trap " + trap, "click Plot 24");
        GameObject critter = new GameObject("Critter") { tag = kind };
        critter.AddComponent<EnemyMove>();
        critter.AddComponent<Rigidbody2D>();
        critter.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        critter.transform.position = Find("Plot 24").transform.position;
        EnemyController.main.enemiesAlive = 1;
        Do("wait 1");
        Assert.Equal(points, PointController.main.playerPoints);
        // Unity's null check is true for a destroyed object, so a critter that scored has been
        // destroyed and one that scored nothing remains.
        Assert.Equal(points == 0, critter != null);
    }
}
