/*
 * Moves one enemy along EnemyController.main.enemyMoveDirection and removes it when its run ends
 * or when it touches a crop, which is destroyed too. Both paths lower enemiesAlive and set
 * noEnemiesAlive once it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyMove : MonoBehaviour
{

    public int gameObjectAlive = 1;
    public IEnumerator MoveEnemyUnit() {
        // Run length grows with the target count: 2 targets give (2 + 4) * 15 = 90 steps, each a
        // tenth of the direction vector.
        for (int j = 0; j < (EnemyController.main.nTargets.Count + 4) * 15; j++) {
            if (gameObjectAlive == 0) {
                yield break;
            }
            if (gameObject != null) {
                
                transform.Translate(EnemyController.main.enemyMoveDirection / 10);
                yield return new WaitForSeconds(0.01f);
            }
        }
        Debug.Log("worked");
        Destroy(gameObject);
        Debug.Log("worked 2");
        EnemyController.main.enemiesAlive--;
        if (EnemyController.main.enemiesAlive <= 0) {
            EnemyController.main.noEnemiesAlive = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.tag == "crop") {
            Destroy(collision.gameObject);
            // Marks the enemy as gone so the running coroutine breaks out instead of counting it a
            // second time.
            gameObjectAlive = 0;
            Destroy(gameObject);
            EnemyController.main.enemiesAlive--;
            if (EnemyController.main.enemiesAlive <= 0) {
                EnemyController.main.noEnemiesAlive = true;
            }
        }
    }
}
