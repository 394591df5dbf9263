/*
 * Keeps the crop and trap catalogues and the player's current pick, where -1 means nothing is
 * chosen. Selecting either kind clears the other, calls TrashCan first when trashCanning is set,
 * and refreshes the info board.
 */
using UnityEngine;

public class PlaceManager : MonoBehaviour
{
    public static PlaceManager main;

    [SerializeField] public Crop[] units;
    [SerializeField] public Traps[] traps;

    public int selectedUnit = -1;
    public int selectedTrap = -1;
    [SerializeField] private GameObject infoBoard;
    private InfoBoard info;

    /// <summary>
    /// Set in Awake so other scripts can use main from their Start.
    /// </summary>
    private void Awake() {
        main = this;
    }
    private void Start() {
        info = infoBoard.GetComponent<InfoBoard>();
    }
    /// <summary>
    /// With selectedUnit at -1 this index throws, so check the selection before calling; the same
    /// holds for GetSelectedTrap.
    /// </summary>
    public Crop GetSelectedUnit() {
        return units[selectedUnit];
    }
    public Traps GetSelectedTrap() {
        return traps[selectedTrap];
    }
    public void SetSelectedUnit(int _selectedUnit) {
        if (TrashCant.main.trashCanning) {
            TrashCant.main.TrashCan();
        }
        selectedUnit = _selectedUnit;
        // Choosing a crop clears the trap, and choosing a trap the crop, so the board shows this one.
        selectedTrap = -1;
        info.ChangeInfo(selectedUnit, selectedTrap, 0);
    }
    public void SetSelectedTrap(int _selectedTrap) {
        if (TrashCant.main.trashCanning) {
            TrashCant.main.TrashCan();
        }
        selectedTrap = _selectedTrap;
        selectedUnit = -1;
        info.ChangeInfo(selectedUnit, selectedTrap, 0);
    }
}
