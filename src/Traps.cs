/*
 * Serializable data for one trap type: price, placed count, the target code that TrapInteract
 * uses, uses and prefab. The constructor takes prefab before life and defends, unlike the field
 * order.
 */
using UnityEngine;

[System.Serializable]
public class Traps
{
    public string name;
    public int cost;
    public int amount;
    public int defendsAgainst;
    public string defends;
    public int life;
    public GameObject prefab;

    public Traps(string _name, int _cost, int _amount, int _defendsAgainst, GameObject _prefab, int _life, string _defends)
    {
        name = _name;
        cost = _cost;
        amount = _amount;
        prefab = _prefab;
        defendsAgainst = _defendsAgainst;
        life = _life;
        defends = _defends;
    }
}
