// The game's two scenes, built in code as the editor's scenes hold them: objects, components, serialized
// fields, the buttons' wiring and blank placeholder sprites. Names, prices and waves are placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code; Engine runs the builder registered under a name when that
/// scene loads, after destroying the old objects.
/// </summary>
static class Scenes
{
    /// <summary>
    /// The keys are the names given to SceneManager.LoadScene, such as Start Screen from
    /// Host.Start.
    /// </summary>
    public static void Register() {
        Engine.scenes["Start Screen"] = StartScreen;
        Engine.scenes["Game Scene"] = GameScene;
    }

    /// <summary>
    /// The local position is set after parenting, so x and y count from the parent; with no parent
    /// the object is a root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0) {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>Adds a component and sets its serialized fields by name, as the scene loader does.</summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new() {
        T c = go.AddComponent<T>();
        // Fields come as name, value pairs: Add<Place>(plot, "moneyManager", moneyManager) sets
        // Place.moneyManager. Names are looked up on T, private ones included, and values are set
        // only after AddComponent has returned.
        for (int i = 0; i < fields.Length; i += 2) {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
        return c;
    }

    static TMP_Text Text(string name, GameObject parent, float x = 0, float y = 0) => Make(name, parent, x, y).AddComponent<TextMeshPro>();

    /// <summary>
    /// The button's object is a child of parent, so hiding a page hides its buttons and Press
    /// answers that they are hidden.
    /// </summary>
    static void Button(string name, GameObject parent, Action click, Action hover = null, Action leave = null) =>
        Host.buttons.Add(new Button { gameObject = Make(name, parent), click = click, hover = hover, leave = leave });

    /// <summary>A prefab is an asset, not an object of the scene.</summary>
    static GameObject Prefab(string name, string tag = "Untagged") {
        // Taken back out of the scene's list, so frames never wake, update or collide the prefab
        // itself. Its 0.5 by 0.5 box meets a 1 by 1 plot box while both centre distances are under
        // 0.75.
        GameObject go = new GameObject(name) { tag = tag };
        Engine.objects.Remove(go);
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        return go;
    }

    /// <summary>
    /// The Credits button shares its name with the Credits page; Press finds the button first,
    /// while show Credits lists both.
    /// </summary>
    static void StartScreen() {
        Host.buttons.Clear();
        GameObject canvas = Make("Canvas");
        GameObject credits = Make("Credits", canvas), howToPlay = Make("HowToPlay", canvas);
        SceneScript menu = Add<SceneScript>(Make("Menu"), "credits", credits, "hTP", howToPlay);
        Button("Play", canvas, menu.ChangeScene);
        Button("Credits", canvas, menu.Credits);
        Button("HowToPlay", canvas, menu.HowToPlay);
        Button("Back", credits, menu.EndCreditsOrHTP);
        Button("Back", howToPlay, menu.EndCreditsOrHTP);
        Button("Exit", canvas, menu.ExitGame);
    }

    static void GameScene() {
        Host.buttons.Clear();
        GameObject moneyManager = Make("Money Manager"), placeManager = Make("Place Manager"), turnManager = Make("Turn Manager"),
            upgradeManager = Make("Upgrade Manager"), uiManager = Make("UI Manager"), enemyManager = Make("Enemy Manager");

        GameObject canvas = Make("Canvas");
        GameObject shopPage = Make("ShopPage", canvas), upgradePage = Make("UpgradePage", canvas), trapPage = Make("TrapPage", canvas),
            settings = Make("Settings", canvas), endGamePrompt = Make("EndGamePrompt", canvas), endGameScreen = Make("EndGameScreen", canvas);
        TMP_Text moneyText = Text("MoneyText", canvas), turnText = Text("TurnText", canvas), pointText = Text("PointText", canvas),
            infoText = Text("InfoText", canvas), endScreenText = Text("EndScreenText", endGameScreen);
        pointText.text = "0";
        // While UIDisabler is shown, Host.Press refuses every button.
        GameObject infoImage = Make("InfoImage", canvas), trashImage = Make("TrashImage", canvas), uiDisabler = Make("UIDisabler", canvas);
        infoImage.AddComponent<Image>();
        trashImage.AddComponent<Image>();

        GameObject cameraObject = Make("Main Camera");
        // x -0.5 is the middle of the grid, whose columns run from -3.5 to 2.5.
        cameraObject.transform.position = new Vector3(-0.5f, 0, -10);
        Camera camera = cameraObject.AddComponent<Camera>();

        // Plots 0 to 48 in a 7 x 7 grid, row by row from the top left, and 49 to 80 in the ring around it.
        GameObject grid = Make("Grid"), plotUpgrade = Make("PlotUpgrade");
        List<GameObject> plots = new List<GameObject>(), ringPlots = new List<GameObject>();
        // Names count both lists, so grid plots are Plot 0 to Plot 48 and ring plots go on from
        // Plot 49. Row r, column c sits at (c - 3.5, 3 - r): Plot 0 at (-3.5, 3), Plot 48 at (2.5,
        // -3).
        void Plot(int row, int col, GameObject parent, List<GameObject> list) {
            GameObject plot = Make("Plot " + (plots.Count + ringPlots.Count), parent, col - 3.5f, 3 - row);
            Add<Place>(plot, "unitSelectmanager", placeManager, "moneyManager", moneyManager, "turnManager", turnManager);
            Add<PlotHover>(plot, "sr", plot.AddComponent<SpriteRenderer>(), "hoverColor", new Color(0.8f, 1, 0.8f));
            plot.AddComponent<BoxCollider2D>();
            list.Add(plot);
        }
        for (int i = 0; i < 49; i++) Plot(i / 7, i % 7, grid, plots);
        for (int i = 0; i < 81; i++) {
            // Keeps the 32 border cells of a 9 by 9 square and shifts them up and left by one, so
            // rows and columns run from -1 to 7: cell 0 becomes Plot 49 at (-4.5, 4). Hiding
            // PlotUpgrade hides the whole ring.
            if (i / 9 == 0 || i / 9 == 8 || i % 9 == 0 || i % 9 == 8) Plot(i / 9 - 1, i % 9 - 1, plotUpgrade, ringPlots);
        }

        // Lane points north, east, south and west: lanes 0 to 6 line up with the grid's columns or
        // rows, lanes 7 and 8 (the upgrade's) with the ring's.
        string[] sides = { "North", "East", "South", "West" };
        // Lists 0 to 3 get seven points each from lanes 0 to 6, and lists 4 to 7 two each from
        // lanes 7 and 8; they go to nTargets through w2Targets in that order.
        List<GameObject>[] lanes = Enumerable.Range(0, 8).Select(s => new List<GameObject>()).ToArray();
        GameObject lanePoints = Make("Lanes");
        for (int lane = 0; lane < 9; lane++) {
            int line = lane < 7 ? lane : lane == 7 ? -1 : 7;
            // North and south points lie at y 5.5 and -5.5, east and west at x 5 and -6, each 5.5
            // from the board's middle at (-0.5, 0).
            float[] x = { line - 3.5f, 5, line - 3.5f, -6 }, y = { 5.5f, 3 - line, -5.5f, 3 - line };
            for (int s = 0; s < 4; s++) lanes[lane < 7 ? s : s + 4].Add(Make(sides[s] + " Lane " + lane, lanePoints, x[s], y[s]));
        }

        // The tracker: a side of 36 boxes in rows of nine, one row a kind of critter, at each marker.
        float[] markerX = { -0.5f, 3, -0.5f, -4 }, markerY = { 4, 0, -4, 0 }, firstRow = { -2, -1.25f, 0.65f, 0.8f }, rowStep = { -1, -1, 1, 1 };
        GameObject tracker = Make("Tracker");
        GameObject[] markers = new GameObject[4];
        List<GameObject>[] boxes = new List<GameObject>[4];
        for (int s = 0; s < 4; s++) {
            markers[s] = Make("Marker " + sides[s], null, markerX[s], markerY[s]);
            GameObject side = Make("Tracker " + sides[s], tracker, markerX[s], markerY[s]);
            // Box i sits in column i % 9 and row i / 9, the same row * 9 + lane index that
            // EnemyController counts by. i / 9 is integer division, so North's rows fall at y -2,
            // -1, 0 and 1 from the marker and South's at 0.65, -0.35, -1.35 and -2.35.
            boxes[s] = Enumerable.Range(0, 36).Select(i => Text(sides[s] + " " + i, side, i % 9 - 4, firstRow[s] - i / 9 * rowStep[s]).gameObject).ToList();
        }
        // EnemyController shows the hitbox during a preview and hides it while a wave is out.
        GameObject handle = Make("TrackerHandle"), hitbox = Make("TrackerHitbox", null, 6, -6);
        handle.AddComponent<BoxCollider2D>();
        hitbox.AddComponent<BoxCollider2D>();

        Crop[] crops = {
            new Crop("Carrot", 10, 0, Prefab("Carrot", "crop"), 5, 3),
            new Crop("Corn", 20, 0, Prefab("Corn", "crop"), 10, 3),
            new Crop("Pumpkin", 30, 0, Prefab("Pumpkin", "crop"), 15, 4),
            new Crop("Melon", 50, 0, Prefab("Melon", "crop"), 25, 5),
        };
        GameObject TrapPrefab(string name) {
            GameObject prefab = Prefab(name);
            prefab.AddComponent<TrapInteract>();
            return prefab;
        }
        Traps[] traps = {
            new Traps("Mousetrap", 10, 0, 1, TrapPrefab("Mousetrap"), 1, "small"),
            new Traps("Snare", 15, 0, 2, TrapPrefab("Snare"), 2, "medium"),
            new Traps("Net", 20, 0, 3, TrapPrefab("Net"), 2, "flying"),
            new Traps("Cage", 40, 0, 4, TrapPrefab("Cage"), 1, "boss"),
            new Traps("Fence", 30, 0, 5, TrapPrefab("Fence"), 3, "small and medium"),
        };
        // The prefab is tagged by kind, such as smallEnemy. It gets EnemyMove, which SendWave
        // looks up on each copy, and a Rigidbody2D. Engine reports overlaps only where one of the
        // two boxes has a Rigidbody2D, so only pairs that include a critter raise
        // OnTriggerEnter2D.
        Enemies Critter(string type, int counteredBy) {
            GameObject prefab = Prefab(type + " Critter", type.ToLower() + "Enemy");
            prefab.AddComponent<EnemyMove>();
            prefab.AddComponent<Rigidbody2D>();
            return new Enemies(type, counteredBy, prefab);
        }
        // SendWave copies enemies[row] for tracker row row, so this order must stay small, medium,
        // flying, boss to match the rows PreviewWave fills.
        List<Enemies> enemies = new List<Enemies> { Critter("Small", 1), Critter("Medium", 2), Critter("Flying", 3), Critter("Boss", 4) };
        // Waves take small, medium, boss, flying.
        Waves[] waves = { new Waves("1", 2, 0, 0, 0), new Waves("2", 3, 1, 0, 0), new Waves("3", 3, 2, 0, 1), new Waves("4", 4, 2, 1, 2) };

        // Most fields receive GameObjects, not components. Scripts such as EnemyController call
        // GetComponent in Start, and Engine runs Start only after every Awake of that frame, so
        // components added further down are still found.
        Add<MoneyManager>(moneyManager);
        Add<UIMoney>(moneyManager, "moneyText", moneyText, "moneyManager", moneyManager);
        PlaceManager places = Add<PlaceManager>(placeManager, "units", crops, "traps", traps, "infoBoard", uiManager);
        TrashCant trash = Add<TrashCant>(placeManager, "image", trashImage, "startColor", Color.white, "selectedColor", new Color(1, 0.5f, 0.5f));
        TurnManager turns = Add<TurnManager>(turnManager, "plotGrids", plots, "plotGridsUpgrade1", ringPlots,
            "endGamePrompt", endGamePrompt, "endGameScreen", endGameScreen, "moneyText", moneyManager);
        UITurn uiTurn = Add<UITurn>(turnManager, "turnText", turnText, "turnManager", turnManager);
        Add<EndTurn>(turnManager, "uiDisabler", uiDisabler, "placeManager", placeManager);
        Add<EndScreen>(turnManager, "endScreenText", endScreenText, "endScreen", endGameScreen);
        Upgrades upgrades = Add<Upgrades>(upgradeManager, "turnManager", turnManager, "moneyManager", moneyManager, "uiManager", uiManager,
            "mainCamera", camera, "enemyManager", enemyManager, "unitManager", placeManager, "TrackerList", markers.ToList(),
            "Tracker", tracker, "trackerDragDown", handle);
        UIInteractable ui = Add<UIInteractable>(uiManager, "shopPage", shopPage, "upgradePage", upgradePage, "trapPage", trapPage,
            "plotUpgradeUno", plotUpgrade, "settings", settings);
        // The blank sprites carry only the trap and crop names, in array order, so show InfoImage
        // tells which one InfoBoard picked.
        Add<InfoBoard>(uiManager, "trapSprites", traps.Select(t => new Sprite { name = t.name }).ToList(),
            "cropSprites", crops.Select(c => new Sprite { name = c.name }).ToList(), "image", infoImage, "infoText", infoText);
        Add<PointController>(uiManager, "pointText", pointText);
        Add<PlayerTurn>(uiManager, "unitSelectmanager", placeManager, "moneyManager", moneyManager);
        SceneScript menu = Add<SceneScript>(uiManager);
        // EnemyController previews waves[turn], so once turn reaches 4 every count is zero and
        // Next Turn sends no critter.
        EnemyController enemyController = Add<EnemyController>(enemyManager, "waves", waves, "enemies", enemies,
            "nTargets", lanes[0], "eTargets", lanes[1], "sTargets", lanes[2], "wTargets", lanes[3],
            "n2Targets", lanes[4], "e2Targets", lanes[5], "s2Targets", lanes[6], "w2Targets", lanes[7],
            "turnManager", turnManager, "enemyTracker", enemyManager, "trackerHitbox", hitbox);
        Add<EnemyTracker>(enemyManager, "enemyManager", enemyManager, "upgradeManager", upgradeManager,
            "trackerListNorth", boxes[0], "trackerListEast", boxes[1], "trackerListSouth", boxes[2], "trackerListWest", boxes[3]);
        // boxes[0][0] is the text North 0, in column 0 of row 0 on the north side.
        Add<CameraMove>(cameraObject, "enemyManager", enemyManager, "upgradeManager", upgradeManager, "mainCamera", camera,
            "northEnemyTrackerText", boxes[0][0].GetComponent<TMP_Text>());
        Add<PlayerZoom>(cameraObject, "cameraZoom", camera);
        Add<EnemyTrackerDragDown>(handle, "enemyManager", enemyManager, "objectPositionerNorth", markers[0], "objectPositionerEast", markers[1],
            "objectPositionerSouth", markers[2], "objectPositionerWest", markers[3], "mainCamera", camera);
        Add<EnemyTrackerHitbox>(hitbox, "enemyTracker", tracker);

        Button("Crops", canvas, ui.CropClicked);
        Button("Upgrades", canvas, ui.UpgradesClicked);
        Button("Traps", canvas, ui.TrapClicked);
        Button("Trash", canvas, trash.TrashCan);
        // SendWave comes last: it disables this button through EndTurn and sends the wave
        // previewed during the turn. The next preview waits until no critter is left, or comes at
        // once for an empty wave.
        Button("Next Turn", canvas, () => {
            turns.Turn();
            uiTurn.updateTurnText();
            turns.TurnEndCropDestroyer();
            enemyController.SendWave();
        });
        Button("End Game", canvas, turns.GameHasEndedPrompt);
        Button("Yes", endGamePrompt, turns.GameHasEndedSelected);
        Button("No", endGamePrompt, turns.GameHasEndedPromptDenied);
        Button("Quit", settings, menu.QuitGame);
        Button("Plot Upgrade", upgradePage, upgrades.UpgradeGridCount);
        // InfoBoard.main is read when the pointer leaves, not while the scene is built.
        Action clear = () => InfoBoard.main.ChangeInfo(-1, -1, -1);
        // foreach gives each lambda its own n, so Crop 2 selects unit 2; the names run Crop 0 to
        // Crop 3, and below Trap 0 to Trap 4.
        foreach (int n in Enumerable.Range(0, crops.Length)) {
            Button("Crop " + n, shopPage, () => places.SetSelectedUnit(n));
            Button("Crop Profit " + n, upgradePage, () => upgrades.UpgradeCropProfit(n), () => upgrades.OnButtonHoveredOverCropP(n), clear);
            Button("Crop Longevity " + n, upgradePage, () => upgrades.UpgradeCropLongevity(n), () => upgrades.OnButtonHoveredOverCropL(n), clear);
        }
        foreach (int n in Enumerable.Range(0, traps.Length)) {
            Button("Trap " + n, trapPage, () => places.SetSelectedTrap(n));
            Button("Trap Life " + n, upgradePage, () => upgrades.UpgradeTrapHealth(n), () => upgrades.OnButtonHoveredOverTrapL(n), clear);
            Button("Trap Cost " + n, upgradePage, () => upgrades.UpgradeTrapCost(n), () => upgrades.OnButtonHoveredOverTrapC(n), clear);
        }
    }
}
