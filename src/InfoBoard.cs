/*
 * Fills the shop info panel with the name, cost and description of a crop or trap, and shows its
 * sprite. Upgrades and the hover handlers call ChangeInfo with a crop index, a trap index and an
 * upgrade slot, where -1 marks an unused index. Stats and prices are read from PlaceManager.main
 * and Upgrades.main on each call, so the text reflects their values at that moment.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InfoBoard : MonoBehaviour
{
    public static InfoBoard main;
    /// <summary>
    /// Indexed by the same trap and crop indices as PlaceManager.main.traps and units, so the order
    /// of these lists must match theirs.
    /// </summary>
    [SerializeField] private List<Sprite> trapSprites = new List<Sprite>();
    [SerializeField] private List<Sprite> cropSprites = new List<Sprite>();

    [SerializeField] private GameObject image;

    private PlaceManager placeManager;

    [SerializeField] private TMP_Text infoText;

    /// <summary>
    /// Rebuilt on every call. Slot 0 is the base info and slots 1 and 2 are the two upgrades,
    /// matching _selectedUpgrade.
    /// </summary>
    private List<string> cropInfoStuff = new List<string>();
    private List<string> trapInfoStuff = new List<string>();
    private List<string> cropStuffDesc = new List<string>();
    private List<string> trapStuffDesc = new List<string>();

    // Start is called before the first frame update
    void Start()
    {
        infoText.text = "";
        // A clear tint hides the image until something is selected.
        image.GetComponent<Image>().color = Color.clear;
        main = this;
    }

    public void ChangeInfo(int _selectedCrop, int _selectedTrap, int _selectedUpgrade)
    {

        // A crop index wins if both indices are set.
        if (_selectedCrop != -1)
        {
            

            cropStuffDesc = new List<string>()
            {
                "Lasts for " + PlaceManager.main.units[_selectedCrop].longevity + " turns, earning the player " + PlaceManager.main.units[_selectedCrop].profit + " gold at the end of each turn.",
                "Increases the amount you make by " + Upgrades.main.cropSelectedProfitCostMargin[_selectedCrop],
                "Increases how long crop lasts by 1"
            };
            
            //crop upgrade menu info for the info board
            cropInfoStuff = new List<string>()
            {
                "Name: " + PlaceManager.main.units[_selectedCrop].name + "\nCost: " + PlaceManager.main.units[_selectedCrop].cost + "\n\nDescription: " + cropStuffDesc[0],
                "Name: " + PlaceManager.main.units[_selectedCrop].name + "\nCost: " + Upgrades.main.cropSelectedProfitCost[_selectedCrop] + "\n\nDescription: " + cropStuffDesc[1],
                "Name: " + PlaceManager.main.units[_selectedCrop].name + "\nCost: " + Upgrades.main.cropSelectedLongevityCost[_selectedCrop] + "\n\nDescription: " + cropStuffDesc[2]
            };

            //change image and text
            infoText.SetText(cropInfoStuff[_selectedUpgrade]);
            // Switching the tint to white shows the sprite untinted after Start or a clear has
            // hidden it.
            image.GetComponent<Image>().sprite = cropSprites[_selectedCrop];
            image.GetComponent<Image>().color = Color.white;
        }

        
        else if (_selectedTrap != -1)
        {
            

            // Trap slot 2 shows trapDecreaseCostIncrement, the price UpgradeTrapCost charges,
            // while its description quotes trapSelectedCostMargin, the amount the trap's cost
            // drops.
            trapStuffDesc = new List<string>()
            {
                "Defends against " + PlaceManager.main.traps[_selectedTrap].defends + " critters " + PlaceManager.main.traps[_selectedTrap].life + " times.",
                "Increases amount of uses by 1",
                "Decrease cost of trap by " + Upgrades.main.trapSelectedCostMargin[_selectedTrap] + " a max of 3 times"
            };
            //trap upgrade menu info for the info board
            trapInfoStuff = new List<string>()
            {
                "Name: " + PlaceManager.main.traps[_selectedTrap].name + "\nCost: " + PlaceManager.main.traps[_selectedTrap].cost + "\n\nDescription: " + trapStuffDesc[0],//base info
                "Name: " + PlaceManager.main.traps[_selectedTrap].name + "\nCost: " + Upgrades.main.trapSelectedHealthCost[_selectedTrap] + "\n\nDescription: " + trapStuffDesc[1],//increase critter defend amount upgrade info
                "Name: " + PlaceManager.main.traps[_selectedTrap].name + "\nCost: " + Upgrades.main.trapDecreaseCostIncrement[_selectedTrap] + "\n\nDescription: " + trapStuffDesc[2]//decreases cost
            };

            //change image and text
            infoText.SetText(trapInfoStuff[_selectedUpgrade]);
            image.GetComponent<Image>().sprite = trapSprites[_selectedTrap];
            image.GetComponent<Image>().color = Color.white;
        }
        
        
        else
        {
            // With both indices at -1, the board clears only when the upgrade slot is also -1; any
            // other slot leaves the previous text and image on screen.
            if (_selectedUpgrade == -1)
            {
                infoText.text = "";
                image.GetComponent<Image>().color = Color.clear;
            }
            
        }
    }
}
