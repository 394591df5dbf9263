using UnityEngine;

/// <summary>
/// Scroll-wheel zoom that changes the camera's field of view and keeps it between minZoomFOV and
/// maxZoomFOV.
/// </summary>
public class PlayerZoom : MonoBehaviour
{
    public float zoomSpeed = 5f; // Speed at which the player zooms
    public float minZoomFOV = 40f; // Minimum field of view value
    public float maxZoomFOV = 80f; // Maximum field of view value
    [SerializeField] private Camera cameraZoom;
    private void Awake() {
        cameraZoom = GetComponent<Camera>();
    }
    /// <summary>
    /// Any scroll amount gives one fixed zoomSpeed step, whatever its size.
    /// </summary>
    void Update() {
        // Check for mouse scroll input
        float scrollInput = Input.GetAxis("Mouse ScrollWheel");

        // Zoom in
        if (scrollInput > 0f) {
            ZoomIn();
        }
        // Zoom out
        else if (scrollInput < 0f) {
            ZoomOut();
        }
    }
    public void ZoomIn() {
        cameraZoom.fieldOfView -= zoomSpeed;
        // Clamp after the change, e.g. 42 minus 5 gives 37, which is raised to 40.
        if (cameraZoom.fieldOfView < minZoomFOV) {
            cameraZoom.fieldOfView = minZoomFOV;
        }
    }

    public void ZoomOut() {
        cameraZoom.fieldOfView += zoomSpeed;
        if (cameraZoom.fieldOfView > maxZoomFOV) {
            cameraZoom.fieldOfView = maxZoomFOV;
        }
    }
}
