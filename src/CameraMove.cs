/*
 * Slides the main camera from its home view to one of four side views and back. The side is an
 * integer from 0 to 3 (up, right, down, left) taken from EnemyController.directionRandomNumber.
 * Both coroutines move the camera 0.1 units each frame until it passes a limit read from Upgrades,
 * then set that coordinate exactly to the limit. Start caches the EnemyController and Upgrades
 * components and publishes main, which EnemyTrackerDragDown uses to start the slides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so a script that reads it during its own Start may find it
    /// null.
    /// </summary>
    public static CameraMove main;

    [SerializeField] private GameObject enemyManager;
    private EnemyController enemyController;
    [SerializeField] private GameObject upgradeManager;
    private Upgrades upgrades;

    [SerializeField] private Camera mainCamera;

    [SerializeField] private TMP_Text northEnemyTrackerText;

    private void Start() {
        enemyController = enemyManager.GetComponent<EnemyController>();
        main = this;
        upgrades = upgradeManager.GetComponent<Upgrades>();
    }

    /// <summary>
    /// Runs the return leg for the side the current wave uses, and needs Start to have cached
    /// enemyController first.
    /// </summary>
    public void Starter() {
        StartCoroutine(MoveCameraBack(enemyController.directionRandomNumber, mainCamera));
    }

    /// <summary>
    /// A value outside 0 to 3 matches no branch, so the coroutine ends at once without moving the
    /// camera.
    /// </summary>
    public IEnumerator MoveCameraTo(int _directionRandomNumber , Camera _mainCamera) {

        if (_directionRandomNumber == 0) {
            // It yields before each step, so the first move lands on the next frame. With a limit
            // of 2.05 starting from y 0, 21 steps reach 2.1, and the next line pulls the camera
            // back to 2.05.
            while (mainCamera.transform.position.y <= upgrades.yCameraShiftsUp) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(0, .1f));
            }
            mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, upgrades.yCameraShiftsUp , mainCamera.transform.position.z);
        }

        if (_directionRandomNumber == 1) {
            while (mainCamera.transform.position.x <= upgrades.xCameraShiftsRight) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(.1f, 0));
            }
            mainCamera.transform.position = new Vector3(upgrades.xCameraShiftsRight, mainCamera.transform.position.y, mainCamera.transform.position.z);
        }

        if (_directionRandomNumber == 2) {
            while (mainCamera.transform.position.y >= upgrades.yCameraShiftsDown) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(0, -.1f));
            }
            mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, upgrades.yCameraShiftsDown, mainCamera.transform.position.z);
        }
        if (_directionRandomNumber == 3) {
            // The left limit is held as a positive distance and negated here, so an
            // xCameraShiftsLeft of 3 stops the camera at x -3.
            while (mainCamera.transform.position.x >= -1*upgrades.xCameraShiftsLeft) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(-.1f, 0));
            }
            mainCamera.transform.position = new Vector3(-1*upgrades.xCameraShiftsLeft, mainCamera.transform.position.y, mainCamera.transform.position.z);
        }

    }
    /// <summary>
    /// Sides 0 and 2 return y to 0, while sides 1 and 3 return x to upgrades.xShifted rather than
    /// to 0.
    /// </summary>
    public IEnumerator MoveCameraBack(int _directionRandomNumber , Camera _mainCamera) {
        if (_directionRandomNumber == 0) {
            while (mainCamera.transform.position.y >= 0) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(0, -.1f));
            }
            mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, 0, mainCamera.transform.position.z);
        }

        if (_directionRandomNumber == 1) {
            while (mainCamera.transform.position.x >= upgrades.xShifted) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(-.1f, 0));
            }
            mainCamera.transform.position = new Vector3(upgrades.xShifted, mainCamera.transform.position.y, mainCamera.transform.position.z);
        }

        if (_directionRandomNumber == 2) {
            while (mainCamera.transform.position.y <= 0) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(0, .1f));
            }
            mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, 0, mainCamera.transform.position.z);
        }
        if (_directionRandomNumber == 3) {
            while (mainCamera.transform.position.x <= upgrades.xShifted) {
                yield return new WaitForEndOfFrame();
                _mainCamera.transform.Translate(new Vector2(.1f, 0));
            }
            mainCamera.transform.position = new Vector3(upgrades.xShifted, mainCamera.transform.position.y, mainCamera.transform.position.z);
        }

    }

}
