/*
 * Serializable enemy record that pairs a type name and prefab with an integer counteredBy value.
 */
using UnityEngine;

[System.Serializable]
public class Enemies
{
    public string enemyType;
    public int counteredBy;
    public GameObject enemyPrefab;

    public Enemies (string _enemyType , int _counteredBy , GameObject _enemyPrefab) {
        enemyType = _enemyType;
        counteredBy = _counteredBy;
        enemyPrefab = _enemyPrefab;
    }
}
