/*
 * Serializable crop record holding cost, amount, profit, longevity and prefab; PlaceManager keeps
 * an Inspector-edited array of these.
 */
using UnityEngine;

[System.Serializable]
public class Crop
{
    public string name;
    public int cost;
    public int amount;
    public int profit;
    public int longevity;
    public GameObject prefab;

    public Crop (string _name , int _cost ,int _amount , GameObject _prefab, int _profit, int _longevity) {
        name = _name;
        cost = _cost;
        amount = _amount;
        prefab = _prefab;
        profit = _profit;
        longevity = _longevity;
    }
}
