using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Previews the next wave on the tracker while no wave is out, and sends it from one side when the
/// turn ends.
/// </summary>
public class EnemyController : MonoBehaviour
{
    public static EnemyController main;

    [SerializeField] public Waves[] waves;
    /// <summary>
    /// One per tracker row, in the field order of Waves: small, medium, flying, boss.
    /// </summary>
    [SerializeField] private List<Enemies> enemies = new List<Enemies>();

    /// <summary>
    /// Lane points per side; the plot upgrade adds the second lists to the first ones.
    /// </summary>
    public List<GameObject> nTargets = new List<GameObject>();
    public List<GameObject> eTargets = new List<GameObject>();
    public List<GameObject> sTargets = new List<GameObject>();
    public List<GameObject> wTargets = new List<GameObject>();
    public List<GameObject> n2Targets = new List<GameObject>();
    public List<GameObject> e2Targets = new List<GameObject>();
    public List<GameObject> s2Targets = new List<GameObject>();
    public List<GameObject> w2Targets = new List<GameObject>();

    [SerializeField] private GameObject turnManager;
    private TurnManager turn;
    [SerializeField] private GameObject enemyTracker;
    private EnemyTracker tracker;
    [SerializeField] private GameObject trackerHitbox;

    /// <summary>
    /// Side of the next wave: 0 north, 1 east, 2 south, 3 west.
    /// </summary>
    public int directionRandomNumber;
    public Vector3 enemyMoveDirection;
    /// <summary>
    /// Critters of the next wave per tracker box, index row * 9 + lane.
    /// </summary>
    public int[] enemyTrackSpawn = new int[36];
    public int enemiesAlive;
    /// <summary>
    /// Raised while no wave is out; the next Update then previews the coming wave.
    /// </summary>
    public bool noEnemiesAlive = true;

    private void Awake() {
        main = this;
    }

    private void Start() {
        turn = turnManager.GetComponent<TurnManager>();
        tracker = enemyTracker.GetComponent<EnemyTracker>();
    }

    private void Update() {
        if (noEnemiesAlive) {
            noEnemiesAlive = false;
            EndTurn.main.ButtonEnable();
            PreviewWave();
        }
    }

    private List<GameObject> Targets() {
        List<GameObject>[] sides = { nTargets, eTargets, sTargets, wTargets };
        return sides[directionRandomNumber];
    }

    /// <summary>
    /// Picks a side and a lane for each critter of waves[turn]; once every wave is sent all counts
    /// stay 0.
    /// </summary>
    private void PreviewWave() {
        directionRandomNumber = Random.Range(0, 4);
        // From the north critters walk down, from the east left, from the south up, from the west right.
        Vector3[] moveDirections = { new Vector3(0, -1, 0), new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 0, 0) };
        enemyMoveDirection = moveDirections[directionRandomNumber];
        enemyTrackSpawn = new int[36];
        if (turn.turn < waves.Length) {
            Waves wave = waves[turn.turn];
            int[] counts = { wave.enemySmallCount, wave.enemyMediumCount, wave.enemyFlyingCount, wave.enemyBossCount };
            for (int row = 0; row < counts.Length; row++) {
                for (int i = 0; i < counts[row]; i++) {
                    enemyTrackSpawn[row * 9 + Random.Range(0, Targets().Count)]++;
                }
            }
        }
        tracker.UpdateTrackerText();
        EnemyTrackerDragDown.main.DragDownPositionPlacer();
        trackerHitbox.SetActive(true);
    }

    /// <summary>
    /// Sends the previewed wave; the Next Turn button calls it after the crops have paid.
    /// </summary>
    public void SendWave() {
        EndTurn.main.ButtonDisable();
        trackerHitbox.SetActive(false);
        enemiesAlive = 0;
        for (int x = 0; x < enemyTrackSpawn.Length; x++) {
            for (int i = 0; i < enemyTrackSpawn[x]; i++) {
                // A row r critter starts r units behind its lane point.
                Vector3 spawn = Targets()[x % 9].transform.position - enemyMoveDirection * (x / 9);
                EnemyMove enemy = Instantiate(enemies[x / 9].enemyPrefab, spawn, Quaternion.identity).GetComponent<EnemyMove>();
                enemy.StartCoroutine(enemy.MoveEnemyUnit());
                enemiesAlive++;
            }
        }
        // A wave of none ends at once.
        noEnemiesAlive = enemiesAlive == 0;
    }
}
