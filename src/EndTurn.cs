using UnityEngine;

/// <summary>
/// Toggles an overlay that blocks the UI during turn resolution.
/// </summary>
public class EndTurn : MonoBehaviour
{

    public static EndTurn main;
    [SerializeField] GameObject uiDisabler;


    //these are to set selects to back to -1 when said to
    [SerializeField] GameObject placeManager;
    PlaceManager placeManagerScript;
    // Start is called before the first frame update
    void Start()
    {
        main = this;
        placeManagerScript = placeManager.GetComponent<PlaceManager>();
        ButtonEnable();
    }

    public void ButtonEnable()
    {
        uiDisabler.SetActive(false);
    }

    public void ButtonDisable()
    {
        // Disabling also clears the crop and trap selection so nothing is placed afterwards by
        // mistake.
        uiDisabler.SetActive(true);
        placeManagerScript.selectedUnit = -1;
        PlaceManager.main.selectedTrap = -1;
    }
}
