/*
 * Shows the end-of-game summary. Awake registers the static instance and hides the panel. Other
 * scripts add to the public tally counters during play. GameHasEnded then picks a rating index
 * from PointController's points and shows the panel with every total.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class EndScreen : MonoBehaviour
{

    public static EndScreen main;

    [SerializeField] private TMP_Text endScreenText;
    [SerializeField] private GameObject endScreen;
    
    public int totalMoneyEarned;
    public int totalCropsPlanted;
    public int totalTrapsPlaced;
    public int totalCrittersStopped;

    /// <summary>
    /// Indexed by playerRatingChoice. Indices 0 to 4 come from the point bands, 5 from the special
    /// case in GameHasEnded and 6 from the top band, so the list must keep seven entries in this
    /// order.
    /// </summary>
    List<string> playerRating = new List<string>() {"1 star", "2 stars", "3 stars", "4 stars", "5 stars", "nice",
    "this shouldnt be possible."};
    int playerRatingCount;
    int playerRatingChoice;

    private void Awake()
    {
        main = this;
        endScreen.SetActive(false);
    }
    
    public void GameHasEnded()
    {
        // A score of exactly 690 bypasses the point bands and selects index 5.
        if (PointController.main.playerPoints == 690 || playerRatingCount == 690000)
        {
            playerRatingChoice = 5;
        }
        else
        {
            // Bands are checked in rising order, so the first bound the score falls under wins;
            // 12000 points fails < 10000, passes < 50000 and gets index 2, "3 stars".
            if (PointController.main.playerPoints < 2500)
            {
                playerRatingChoice = 0;
            }
            else if (PointController.main.playerPoints < 10000)
            {
                playerRatingChoice = 1;
            }
            else if (PointController.main.playerPoints < 50000)
            {
                playerRatingChoice = 2;
            }
            else if (PointController.main.playerPoints < 150000)
            {
                playerRatingChoice = 3;
            }
            else if (PointController.main.playerPoints < 1000000000)
            {
                playerRatingChoice = 4;
            }
            else if (PointController.main.playerPoints >= 1)
            {
                playerRatingChoice = 6;
            }
        }
        endScreen.SetActive(true);
        endScreenText.SetText("Total Points: " + PointController.main.playerPoints + 
            "\nTotal Money Earned: " + totalMoneyEarned + "\nTotal Crops Planted: " + totalCropsPlanted + "\nTotal Traps Placed: " + totalTrapsPlaced
            + "\nCritters Stopped: " + totalCrittersStopped + "\n\nOverall Rating: " + playerRating[playerRatingChoice]);
    }
}
