/*
 * Serializable wave record with a name string and counts of small, medium, flying and boss
 * enemies. The constructor takes the boss count before the flying count.
 */
using UnityEngine;

[System.Serializable]
public class Waves
{
    public string waveNumber;
    public int enemySmallCount;
    public int enemyMediumCount;
    public int enemyFlyingCount;
    public int enemyBossCount;

    public Waves(string _waveNumber, int _enemySmallCount, int _enemyMediumCount, int _enemyBossCount , int _enemyFlyingCount) {
        waveNumber = _waveNumber;
        enemySmallCount = _enemySmallCount;
        enemyMediumCount = _enemyMediumCount;
        enemyBossCount = _enemyBossCount;
        enemyFlyingCount = _enemyFlyingCount;
    }

}
