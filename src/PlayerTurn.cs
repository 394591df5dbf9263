using UnityEngine;
using TMPro;

/// <summary>
/// Caches the unit and money components from objects set in the Inspector; both fields must be
/// assigned or Start throws.
/// </summary>
public class PlayerTurn : MonoBehaviour
{
    [SerializeField]
    private GameObject unitSelectmanager;
    private PlaceManager placeManager;  //Player Units

    [SerializeField]
    private GameObject moneyManager;
    private MoneyManager money;  //Player gold count

    private int longevity;

    private void Start()
    {
        placeManager = unitSelectmanager.GetComponent<PlaceManager>();  //gets player units

        money = moneyManager.GetComponent<MoneyManager>();    //gets player gold count
    }
}
