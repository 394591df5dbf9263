/*
 * Sells the grid upgrade and the per-type crop and trap upgrades. Each purchase checks
 * MoneyManager's total, subtracts the price, edits the shared Crop or Traps entry in PlaceManager,
 * refreshes the money text and redraws InfoBoard with the matching slot. The hover methods only
 * redraw InfoBoard. Start registers the static instance and fetches the components every method
 * relies on, so purchases must come after Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class Upgrades : MonoBehaviour
{

    public static Upgrades main;
    [SerializeField] GameObject turnManager;
    TurnManager turn;

    [SerializeField] GameObject moneyManager;
    MoneyManager money;
    UIMoney moneyUI;

    [SerializeField] GameObject uiManager;
    UIInteractable ui;

    [SerializeField] Camera mainCamera;
    CameraMove mainCameraScript;

    [SerializeField] GameObject enemyManager;
    EnemyController enemyController;

    [SerializeField] GameObject unitManager;
    PlaceManager placeManager;

    [SerializeField] List<GameObject> TrackerList;
    [SerializeField] GameObject Tracker;

    /// <summary>
    /// Public camera shift values that UpgradeGridCount replaces with wider ones after the grid
    /// upgrade.
    /// </summary>
    public float xShifted = -0.5f;
    public float xCameraShiftsRight = 3.8f;
    public float xCameraShiftsLeft = 4.7f;
    public float yCameraShiftsUp = 4.3f;
    public float yCameraShiftsDown = -4.3f;


    [SerializeField] GameObject trackerDragDown;
    EnemyTrackerDragDown enemyTrackerDragDown;

    public bool plotUpgradeOne;


    /// <summary>
    /// Caps how many cost reductions each trap type can receive; trapSelectedCostLimit counts them
    /// per trap.
    /// </summary>
    int trapUpgradeCostLimit = 3;
    /// <summary>
    /// Trap lists have five entries and crop lists four, indexed like PlaceManager's traps and
    /// units.
    /// </summary>
    public List<int> trapSelectedHealthCost = new List<int>() { 50, 50, 50, 50, 50 };
    List<int> trapSelectedCostLimit = new List<int>() { 0, 0, 0, 0, 0 };
    public  List<int> trapSelectedCostMargin = new List<int>() { 2, 4, 4, 4, 4 };
    /// <summary>
    /// Price of the next profit upgrade; UpgradeCropProfit doubles it after each purchase.
    /// </summary>
    public List<int> cropSelectedProfitCost = new List<int>() {50, 75, 100, 100 };
    public List<int> cropSelectedProfitCostMargin = new List<int>() { 5, 15, 25, 50 };
    public List<int> cropSelectedLongevityCost = new List<int>() { 25, 25, 50, 75 };
    public List<int> trapDecreaseCostMargin = new List<int>() { 25, 25, 25, 25, 25 };
    public List<int> trapDecreaseCostIncrement = new List<int>() { 25, 50, 50, 100, 150 };//for each trap
    // Start is called before the first frame update
    void Start()
    {
        main = this;

        turn = turnManager.GetComponent<TurnManager>();
        money = moneyManager.GetComponent<MoneyManager>();
        ui = uiManager.GetComponent<UIInteractable>();
        moneyUI = moneyManager.GetComponent<UIMoney>();
        enemyController = enemyManager.GetComponent<EnemyController>();
        enemyTrackerDragDown = trackerDragDown.GetComponent<EnemyTrackerDragDown>();
        mainCameraScript = mainCamera.GetComponent<CameraMove>();
        placeManager = unitManager.GetComponent<PlaceManager>();
    }

    //var stuff
    
    public  void UpgradeGridCount()
    {

        //more gardening
        if (money.playertotalMoney >= 200 && plotUpgradeOne == false)
        {
            // The plotUpgradeOne flag limits this block to a single run, so the added grids and
            // targets are appended to their lists only once.
            money.playertotalMoney -= 200;
            plotUpgradeOne = true;
            ui.plotUpgradeUno.SetActive(true);
            UpdateTheDangMoney();

            //camera change
            mainCamera.fieldOfView = 62;
            mainCamera.transform.position = new Vector3(-1.5f, 0f, -10f);


            // The four trackers move 1.25 units outward (up, right, down and left) to frame the
            // larger grid.
            TrackerList[0].transform.position += new Vector3(0f, 1.25f, 0f);
            TrackerList[1].transform.position += new Vector3(1.25f, 0f, 0f);
            TrackerList[2].transform.position += new Vector3(0f, -1.25f, 0f);
            TrackerList[3].transform.position += new Vector3(-1.25f, 0f, 0f);
            Tracker.transform.localScale = new Vector3(0.6f, 0.48f, 1f);

            xShifted = -1.5f;
            xCameraShiftsRight = 2.7f;
            xCameraShiftsLeft = 5.7f;
            yCameraShiftsUp = 4.2f;
            yCameraShiftsDown = -4.2f;

            //list for plot placements
            for (int i = 0; i < turn.plotGridsUpgrade1.Count; i++)
            {
                // The upgrade plots join the active plotGrids list that TurnManager holds.
                turn.plotGrids.Add(turn.plotGridsUpgrade1[i]);
            }

            //lists for enemies
            for (int i = 0; i < enemyController.n2Targets.Count; i++)
            {
                // Second-ring enemy targets are appended to each direction's active target list.
                enemyController.nTargets.Add(enemyController.n2Targets[i]);
            }
            for (int i = 0; i < enemyController.e2Targets.Count; i++)
            {
                enemyController.eTargets.Add(enemyController.e2Targets[i]);
            }
            for (int i = 0; i < enemyController.s2Targets.Count; i++)
            {
                enemyController.sTargets.Add(enemyController.s2Targets[i]);
            }
            for (int i = 0; i < enemyController.w2Targets.Count; i++)
            {
                enemyController.wTargets.Add(enemyController.w2Targets[i]);
            }
            //this grabs the enemies pos value and assigns it to the new tracker pos after they have placed an upgrade
            enemyTrackerDragDown.DragDownPositionPlacer();

            // Called last, after the shift fields, trackers and lists are updated.
            mainCameraScript.Starter();
        }
        return;
    }


    //trap stuff
    

    public void UpgradeTrapHealth(int _upgradeTrap)
    {
        if (money.playertotalMoney >= trapSelectedHealthCost[_upgradeTrap])
        {
            money.playertotalMoney -= trapSelectedHealthCost[_upgradeTrap];
            // Changes the shared trap entry; traps already placed copied their life in Awake and
            // keep that value.
            placeManager.traps[_upgradeTrap].life += 1;
            UpdateTheDangMoney();
            // Slot 1 redraws the life upgrade text with the current values.
            InfoBoard.main.ChangeInfo(-1, _upgradeTrap, 1);
        }
    }
    public void UpgradeTrapCost(int _upgradeTrap)
    {
        // Both the price and the three-purchase cap must pass. For trap 0, each purchase costs 25
        // and lowers the trap's cost by 2, up to three times, for 6 in total.
        if (money.playertotalMoney >= trapDecreaseCostIncrement[_upgradeTrap] && trapSelectedCostLimit[_upgradeTrap] < trapUpgradeCostLimit)
        {
            money.playertotalMoney -= trapDecreaseCostIncrement[_upgradeTrap];
            placeManager.traps[_upgradeTrap].cost -= trapSelectedCostMargin[_upgradeTrap];
            trapSelectedCostLimit[_upgradeTrap] += 1;
            UpdateTheDangMoney();
            InfoBoard.main.ChangeInfo(-1, _upgradeTrap, 2);
        }
    }

    //crop stuff
    public void UpgradeCropProfit(int _upgradeCrop)
    {
        if (money.playertotalMoney >= cropSelectedProfitCost[_upgradeCrop])
        {
            money.playertotalMoney -= cropSelectedProfitCost[_upgradeCrop];
            // Doubles the price: crop 0 costs 50, then 100, then 200, and each purchase adds 5
            // profit.
            cropSelectedProfitCost[_upgradeCrop] += cropSelectedProfitCost[_upgradeCrop];
            placeManager.units[_upgradeCrop].profit += cropSelectedProfitCostMargin[_upgradeCrop];
            UpdateTheDangMoney();
            InfoBoard.main.ChangeInfo(_upgradeCrop, -1, 1);
        }
    }
    public void UpgradeCropLongevity(int _upgradeCrop)
    {
        if (money.playertotalMoney >= cropSelectedLongevityCost[_upgradeCrop])
        {
            // The longevity price stays fixed; only the crop's longevity grows by one.
            money.playertotalMoney -= cropSelectedLongevityCost[_upgradeCrop];
            // Place copies longevity when planting, so this affects only crops planted afterwards.
            placeManager.units[_upgradeCrop].longevity += 1;
            UpdateTheDangMoney();
            InfoBoard.main.ChangeInfo(_upgradeCrop, -1, 2);
        }
    }
    //ui stuff
    void UpdateTheDangMoney()
    {
        moneyUI.updateMoneyText();
    }

    public void OnButtonHoveredOverCropP(int _selectedUnit)
    {
        // The hover methods pass slot 1 or 2 to match the upgrade button under the pointer.
        InfoBoard.main.ChangeInfo(_selectedUnit, -1, 1);
    }

    public void OnButtonHoveredOverTrapL(int _selectedTrap)
    {
        InfoBoard.main.ChangeInfo(-1, _selectedTrap, 1);
    }

    public void OnButtonHoveredOverCropL(int _selectedUnit)
    {
        InfoBoard.main.ChangeInfo(_selectedUnit, -1, 2);
    }

    public void OnButtonHoveredOverTrapC(int _selectedTrap)
    {
        InfoBoard.main.ChangeInfo(-1, _selectedTrap, 2);
    }

}
