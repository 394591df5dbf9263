/*
 * Holds the player's money as one public integer starting at 50.
 */
using UnityEngine;

public class MoneyManager : MonoBehaviour
{
    public int playertotalMoney = 50;
}
