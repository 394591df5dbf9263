/*
 * Moves this object onto one of four positioner transforms chosen by the wave's direction. A click
 * toggles the camera between home and that side through CameraMove.main. The clicked flag
 * alternates, so odd clicks slide out and even clicks slide back, and hoveredOver mirrors the out
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyTrackerDragDown : MonoBehaviour
{
    public static EnemyTrackerDragDown main;

    [SerializeField] private GameObject enemyManager;
    private EnemyController enemyController;

    [SerializeField] private GameObject objectPositionerNorth;
    [SerializeField] private GameObject objectPositionerEast;
    [SerializeField] private GameObject objectPositionerSouth;
    [SerializeField] private GameObject objectPositionerWest;
    [SerializeField] private Camera mainCamera;  
    public bool hoveredOver;
    private bool clicked = false;

    // Start is called before the first frame update
    void Start()
    {
        main = this;
        enemyController = enemyManager.GetComponent<EnemyController>();
    }

    /// <summary>
    /// Copies both position and rotation; a direction outside 0 to 3 leaves the object where it
    /// was.
    /// </summary>
    public void DragDownPositionPlacer() {
        if (enemyController.directionRandomNumber == 0) {
            gameObject.transform.position = objectPositionerNorth.transform.position;
            gameObject.transform.rotation = objectPositionerNorth.transform.rotation;
        }
        else if (enemyController.directionRandomNumber == 1) {
            gameObject.transform.position = objectPositionerEast.transform.position;
            gameObject.transform.rotation = objectPositionerEast.transform.rotation;
        }
        else if (enemyController.directionRandomNumber == 2) {
            gameObject.transform.position = objectPositionerSouth.transform.position;
            gameObject.transform.rotation = objectPositionerSouth.transform.rotation;
        }
        else if (enemyController.directionRandomNumber == 3) {
            gameObject.transform.position = objectPositionerWest.transform.position;
            gameObject.transform.rotation = objectPositionerWest.transform.rotation;
        }
    }
    public void OnMouseDown() {
        if (clicked == false) {
            hoveredOver = true;
            // The camera coroutine runs on this component, so deactivating this object stops a
            // slide partway.
            StartCoroutine(CameraMove.main.MoveCameraTo(enemyController.directionRandomNumber, mainCamera));
            clicked = true;
        }
        else {
            hoveredOver = false;
            clicked = false;
            // The direction is read again here, so the return follows whichever side is current at
            // the second click.
            StartCoroutine(CameraMove.main.MoveCameraBack(enemyController.directionRandomNumber, mainCamera));
        }
    }
}
