/*
 * Shows the tracker only while the pointer is over this collider; Start hides both, so something
 * else must reactivate the hitbox.
 */
using UnityEngine;

public class EnemyTrackerHitbox : MonoBehaviour
{
    [SerializeField] private GameObject enemyTracker;

    private void Start() {
        enemyTracker.SetActive(false);
        gameObject.SetActive(false);
    }
    private void OnMouseEnter() {
        enemyTracker.SetActive(true);
    }

    private void OnMouseExit() {
        enemyTracker.SetActive(false);
    }
}
