/*
 * Toggles removal mode, which Place checks before any placement, and swaps the button tint to show
 * the current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrashCant : MonoBehaviour
{
    public static TrashCant main;
    [SerializeField] GameObject image;
    [SerializeField] Color startColor;
    [SerializeField] Color selectedColor;
    public bool trashCanning;
    private void Awake()
    {
        main = this;
    }

    public void TrashCan()
    {
        // Both selections are cleared on every press, so no crop or trap stays selected while
        // removing.
        PlaceManager.main.selectedUnit = -1;
        PlaceManager.main.selectedTrap = -1;
        if (trashCanning == true)
        {
            trashCanning = false;
            image.GetComponent<Image>().color = startColor;
        }
        else if (trashCanning == false)
        {
            trashCanning = true;
            image.GetComponent<Image>().color = selectedColor;
        }
    }
}
