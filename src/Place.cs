using UnityEngine;

/// <summary>
/// A single plot: places one crop or trap, removes it in trash mode, and pays crop profit each
/// turn.
/// </summary>
public class Place : MonoBehaviour
{
    GameObject unit;

    [SerializeField] GameObject unitSelectmanager;
    PlaceManager placeManager;

    [SerializeField] GameObject moneyManager;
    MoneyManager money;
    UIMoney moneyUI;


    [SerializeField] GameObject turnManager;
    TurnManager turn;
    int longevity;
    int startLife;
    int unitPlaced;
    int currentUnitSelected;
    // Start is called before the first frame update
    void Start()
    {
        placeManager = unitSelectmanager.GetComponent<PlaceManager>();
        money = moneyManager.GetComponent<MoneyManager>();
        turn = turnManager.GetComponent<TurnManager>();
        moneyUI = moneyManager.GetComponent<UIMoney>();
    }

    private void OnMouseDown()
    {

        // Trash mode comes first so clicking a filled plot removes its contents instead of buying.
        if (TrashCant.main.trashCanning == true)
        {
            Debug.Log("Removed");
            // A crop's amount is decremented here, as on the expiry and enemy paths.
            if (unit != null && unit.tag == "crop")
            {
                PlaceManager.main.units[currentUnitSelected].amount--;
            }
            Destroy(unit);
            unitPlaced = 0;
            return;
        }
        //this makes it so that you need to unit selected in order for unit to be placed
        else if (placeManager.selectedUnit != -1)
        {
            // One item per plot; an occupied plot ignores the click.
            if (unit != null)
            {
                return;
            }
            //check if there is enough money to afford the selected crop
            if (PlaceManager.main.units[placeManager.selectedUnit].cost > money.playertotalMoney)
            {
                Debug.Log("Not enough money");
                return;
            }
            Crop unitToBuy = PlaceManager.main.GetSelectedUnit();
            // Crops sit 0.2 units above the plot centre; traps sit on it.
            unit = Instantiate(unitToBuy.prefab, new Vector3(transform.position.x, transform.position.y + .2f, 0), Quaternion.identity);
            PlaceManager.main.units[placeManager.selectedUnit].amount++;
            money.playertotalMoney -= PlaceManager.main.units[placeManager.selectedUnit].cost;
            // Placement turn and crop index are stored so NextTurn can time expiry and pay the
            // right profit.
            startLife = turn.turn;
            currentUnitSelected = placeManager.selectedUnit;
            longevity = PlaceManager.main.units[placeManager.selectedUnit].longevity;
            EndScreen.main.totalCropsPlanted += 1;
        }
        else if (placeManager.selectedTrap != -1)
        {
            if (unit != null)
            {
                return;
            }
            //check if there is enough money to afford the selected trap
            if (PlaceManager.main.traps[placeManager.selectedTrap].cost > money.playertotalMoney)
            {
                Debug.Log("Not enough money");
                return;
            }
            Traps unitToBuy = PlaceManager.main.GetSelectedTrap();
            unit = Instantiate(unitToBuy.prefab, transform.position, Quaternion.identity);
            PlaceManager.main.traps[placeManager.selectedTrap].amount++;
            money.playertotalMoney -= PlaceManager.main.traps[placeManager.selectedTrap].cost;
            EndScreen.main.totalTrapsPlaced += 1;
        }
        else
        {
            return;
        }
        moneyUI.updateMoneyText();
        PointController.main.UpdatePoints();
        // Reached only after a successful purchase, since every other path returns early.
        unitPlaced = 1;
    }

    /// <summary>
    /// Called each turn; only crops pay out, traps are skipped.
    /// </summary>
    public void NextTurn()
    {
        //just move on to next time when this thing has a thing!!!
        if (unit == null)
        {
            return;
        }
        if (unit.tag != "crop")
        {
            return;
        }

        // A crop with longevity 3 placed on turn 2 is removed on turn 5.
        if (longevity <= turn.turn - startLife)
        {
            Destroy(unit);
            PlaceManager.main.units[currentUnitSelected].amount--;
            unitPlaced = 0;
        }
        //give money to player for each turn that the crop is alive
        money.playertotalMoney += PlaceManager.main.units[currentUnitSelected].profit;

        //player gets points for this also
        PointController.main.playerPoints += PlaceManager.main.units[currentUnitSelected].profit;
        EndScreen.main.totalMoneyEarned += PlaceManager.main.units[currentUnitSelected].profit;
        //update the player's text
        moneyUI.updateMoneyText();
        PointController.main.UpdatePoints();
    }

    //for removing enemies if they go into crops
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "enemy" && unitPlaced != 0 && unit != null && unit.tag == "crop")
        {
            PlaceManager.main.units[currentUnitSelected].amount--;
            unitPlaced = 0;
        }
    }
}
