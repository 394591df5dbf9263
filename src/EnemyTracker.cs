/*
 * Shows how many enemies each spawn cell holds, on a grid of text boxes for the side the current
 * wave comes from. Start adds the four serialized lists in north, east, south, west order, so
 * trackerTextBoxes is indexed by directionRandomNumber. UpdateTrackerText resets the lower rows
 * through ResetPosition, then writes each count from enemyController.enemyTrackSpawn. It hides
 * zero counts and pulls the boxes below a hidden one upward, reading boxes as four rows of nine
 * with index = row * 9 + column.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UI = UnityEngine.UI;

public class EnemyTracker : MonoBehaviour
{
    [SerializeField] private GameObject enemyManager;
    private EnemyController enemyController;
    private int direction;

    private TextMeshPro text;

    [SerializeField] private GameObject upgradeManager;
    private Upgrades upgrades;

    private List<List<GameObject>> trackerTextBoxes = new List<List<GameObject>>();

    private float enemyPos;
    int enemyDir;

    [SerializeField] private List<GameObject> trackerListNorth = new List<GameObject>();
    [SerializeField] private List<GameObject> trackerListEast = new List<GameObject>();
    [SerializeField] private List<GameObject> trackerListSouth = new List<GameObject>();
    [SerializeField] private List<GameObject> trackerListWest = new List<GameObject>();

    private void Start() {
        enemyController = enemyManager.GetComponent<EnemyController>();
        upgrades = upgradeManager.GetComponent<Upgrades>();

        trackerTextBoxes.Add(trackerListNorth);
        trackerTextBoxes.Add(trackerListEast);
        trackerTextBoxes.Add(trackerListSouth);
        trackerTextBoxes.Add(trackerListWest);
    }
    private void CollisionEnter2D(Collision2D collision) {
        
    }
    /// <summary>
    /// A value outside 0 to 3 leaves direction at its last value, which starts at 0.
    /// </summary>
    public void UpdateTrackerText() {
        if (enemyController.directionRandomNumber == 0) {
            direction = 0;
        }
        else if (enemyController.directionRandomNumber == 1) {
            direction = 1;
        }
        else if (enemyController.directionRandomNumber == 2) {
            direction = 2;
        }
        else if (enemyController.directionRandomNumber == 3) {
            direction = 3;
        }

        // These values set where ResetPosition places the rows; for north, -2 and -1 put rows 1 to
        // 3 at local y -1, 0 and 1.
        if (direction == 0) {
            enemyPos = -2;
            enemyDir = -1;
        }
        else if (direction == 1) {
            enemyPos = -1.25f;
            enemyDir = -1;

        }
        else if (direction == 2) {
            enemyPos = 0.65f;
            enemyDir = 1;
        }
        else if (direction == 3) {
            enemyPos = 0.8f;
            enemyDir = 1;
        }
        for (int i = 0; i < trackerTextBoxes[direction].Count; i++) {
            ResetPosition(i);
        }
        
        for (int x = 0; x < trackerTextBoxes[direction].Count; x++) {
            // Without the plot upgrade columns 7 and 8 of every row are hidden; with it all nine are drawn.
            if (upgrades.plotUpgradeOne == false && (x == 8 || x == 17 || x == 26 || x == 35 || x == 7 || x == 16 || x == 25 || x == 34)) {
                trackerTextBoxes[direction][x].SetActive(false);
                continue;
            }
            text = trackerTextBoxes[direction][x].GetComponent<TextMeshPro>();
            // enemyTrackSpawn is read with the same index, so it needs at least as many entries as
            // the list.
            text.SetText(enemyController.enemyTrackSpawn[x].ToString());
            if (enemyController.enemyTrackSpawn[x] != 0) {//turns on Text if enemyCount != 0
                trackerTextBoxes[direction][x].SetActive(true);
            }
            else {//turns off Text if enemyCount == 0
                trackerTextBoxes[direction][x].SetActive(false);
                // An empty box shifts every later box in its column by one enemyDir step. An empty
                // box at x 3 moves boxes 12, 21 and 30, while one at x 20 moves only 29. Each list
                // needs 36 boxes for these indexes.
                if (x < 27) {
                    trackerTextBoxes[direction][x + 9].transform.localPosition += new Vector3(0, enemyDir, 0);
                    if (x < 18) {
                        trackerTextBoxes[direction][x + 18].transform.localPosition += new Vector3(0, enemyDir, 0);
                        if (x < 9) {
                            trackerTextBoxes[direction][x + 27].transform.localPosition += new Vector3(0, enemyDir, 0);
                        }
                    }
                }
                
            }
        }
        
    }

    /// <summary>
    /// Row 0 (i below 9) is left where it is, and rows 1, 2 and 3 get y = enemyPos minus one, two
    /// or three enemyDir, keeping x. It uses the direction, enemyPos and enemyDir set by the last
    /// UpdateTrackerText call.
    /// </summary>
    public void ResetPosition(int i) {
        //places all columns at original place after every wave
        if (i >= 9 && i < 18) {
            trackerTextBoxes[direction][i].transform.localPosition = new Vector3(trackerTextBoxes[direction][i].transform.localPosition.x, enemyPos-1*enemyDir, 0);
        }
        else if (i >= 18 && i < 27) {
            trackerTextBoxes[direction][i].transform.localPosition = new Vector3(trackerTextBoxes[direction][i].transform.localPosition.x, enemyPos-2*enemyDir, 0);
        }
        else if (i >= 27) {
            trackerTextBoxes[direction][i].transform.localPosition = new Vector3(trackerTextBoxes[direction][i].transform.localPosition.x, enemyPos-3*enemyDir, 0);
        }
    }
}
