/*
 * Gives a placed trap its behaviour. On spawn it copies the selected trap's target code and
 * remaining uses from PlaceManager, and each enemy entering its trigger is checked against that
 * code. A matching enemy is flagged dead, destroyed and scored, and the shared enemy counter
 * drops. The trap destroys itself when its uses reach zero.
 */
using UnityEngine;

public class TrapInteract : MonoBehaviour
{
   
    int defendsAgainst;
    EnemyMove collidedEnemy;
    int trapLife;

    /// <summary>
    /// Awake runs inside the Instantiate call in Place while PlaceManager.main.selectedTrap still
    /// names the bought trap, so the index read here is that trap's. Life is copied as an int, so
    /// later life upgrades affect only traps placed afterwards.
    /// </summary>
    void Awake()
    {
        int x = PlaceManager.main.selectedTrap;
        defendsAgainst = PlaceManager.main.traps[x].defendsAgainst;
        trapLife = PlaceManager.main.traps[x].life;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Codes 1 to 4 each match one enemy tag, and code 5 matches small or medium enemies. A
        // small enemy gives 100 points, medium and flying give 150, and boss gives 300.
        if (collision.tag == "smallEnemy" & defendsAgainst == 1)
        {
            collidedEnemy = collision.GetComponent<EnemyMove>();
            collidedEnemy.gameObjectAlive = 0;
            Destroy(collision.gameObject);
            trapLife -= 1;

            PointController.main.playerPoints += 100;
            EndScreen.main.totalCrittersStopped += 1;
            EnemyController.main.enemiesAlive -= 1;
        }

        else if (collision.tag == "mediumEnemy" & defendsAgainst == 2)
        {
            collidedEnemy = collision.GetComponent<EnemyMove>();
            collidedEnemy.gameObjectAlive = 0;
            Destroy(collision.gameObject);
            trapLife -= 1;

            PointController.main.playerPoints += 150;
            EndScreen.main.totalCrittersStopped += 1;
            EnemyController.main.enemiesAlive -= 1;
        }

        else if (collision.tag == "flyingEnemy" & defendsAgainst == 3)
        {
            collidedEnemy = collision.GetComponent<EnemyMove>();
            collidedEnemy.gameObjectAlive = 0;
            Destroy(collision.gameObject);
            trapLife -= 1;

            PointController.main.playerPoints += 150;
            EndScreen.main.totalCrittersStopped += 1;
            EnemyController.main.enemiesAlive -= 1;
        }

        else if (collision.tag == "bossEnemy" & defendsAgainst == 4)
        {
            collidedEnemy = collision.GetComponent<EnemyMove>();
            collidedEnemy.gameObjectAlive = 0;
            Destroy(collision.gameObject);
            trapLife -= 1;

            PointController.main.playerPoints += 300;
            EndScreen.main.totalCrittersStopped += 1;
            EnemyController.main.enemiesAlive -= 1;
        }
        else if ((collision.tag == "smallEnemy" | collision.tag == "mediumEnemy") & defendsAgainst == 5)
        {
            collidedEnemy = collision.GetComponent<EnemyMove>();
            collidedEnemy.gameObjectAlive = 0;
            Destroy(collision.gameObject);
            trapLife -= 1;

            if (collision.tag == "smallEnemy")
            {
                PointController.main.playerPoints += 100;
            }
            else
            {
                PointController.main.playerPoints += 150;
            }
            
            EndScreen.main.totalCrittersStopped += 1;
            EnemyController.main.enemiesAlive -= 1;
        }
        
        // Checked after every trigger, including ones that matched nothing.
        if (trapLife == 0)
        {
            Destroy(this.gameObject);
        }

        PointController.main.UpdatePoints();

        // Sets the no-enemies flag once the shared count reaches zero or below.
        if (EnemyController.main.enemiesAlive <= 0)
        {
            EnemyController.main.noEnemiesAlive = true;
        }
    }
    
}
