/*
 * Displays MoneyManager's player total. Start shows the first value, and other scripts must call
 * updateMoneyText after they change the total.
 */
using TMPro;
using UnityEngine;

public class UIMoney : MonoBehaviour
{
    [SerializeField] TMP_Text moneyText;

    [SerializeField] GameObject moneyManager;

    MoneyManager money;
    // Start is called before the first frame update
    void Start()
    {
        money = moneyManager.GetComponent<MoneyManager>();
        moneyText.SetText(money.playertotalMoney.ToString());
    }

    public void updateMoneyText()
    {
        moneyText.SetText(money.playertotalMoney.ToString());
    }
}
