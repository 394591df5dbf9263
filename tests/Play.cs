using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its commands.</summary>
static class Play
{
    public static string Do(params string[] lines) => string.Join("\n", lines.Select(Host.Do).Where(r => r != ""));

    public static void NewGame(int seed = 1) {
        Host.Start(seed);
        Do("click Play");
    }

    /// <summary>Waits until a wave has walked its whole path.</summary>
    public static void EndWave() => Do("wait 220");

    public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
    public static bool Shown(string name) => Find(name).activeInHierarchy;
    public static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;
    public static List<GameObject> Clones(string name) => Engine.objects.Where(o => o.name == name + "(Clone)").ToList();
    public static List<GameObject> Critters() => Engine.objects.Where(o => o.GetComponent<EnemyMove>() != null).ToList();
    public static void Money(int money) => Find("Money Manager").GetComponent<MoneyManager>().playertotalMoney = money;

    /// <summary>The plot that a lane of that side crosses at that depth from the side.</summary>
    public static string PlotIn(int side, int lane, int depth = 0) =>
        "Plot " + new[] { depth * 7 + lane, lane * 7 + 6 - depth, (6 - depth) * 7 + lane, lane * 7 + depth }[side];

    /// <summary>The first lane of the coming wave with a small critter in it.</summary>
    public static int SmallLane() => System.Array.FindIndex(EnemyController.main.enemyTrackSpawn, n => n > 0);
}
