using TMPro;
using UnityEngine;

/// <summary>
/// Shows the player's money; the text refreshes only via updateMoneyText.
/// </summary>
public class UIMoney : MonoBehaviour
{
    [SerializeField] TMP_Text moneyText;

    [SerializeField] GameObject moneyManager;

    MoneyManager playerTotalMoney;
    // Start is called before the first frame update
    void Start()
    {
        playerTotalMoney = moneyManager.GetComponent<MoneyManager>();
        moneyText.SetText(playerTotalMoney.playertotalMoney.ToString());
    }

    public void updateMoneyText()
    {
        moneyText.SetText(playerTotalMoney.playertotalMoney.ToString());
    }
}
