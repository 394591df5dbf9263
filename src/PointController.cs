using TMPro;
using UnityEngine;

/// <summary>
/// Singleton holding the player's score; other scripts add to playerPoints and then call
/// UpdatePoints.
/// </summary>
public class PointController : MonoBehaviour
{

    public static PointController main;

    public int playerPoints;

    [SerializeField] private TMP_Text pointText;
    
    // Start is called before the first frame update
    void Start()
    {
        // Set in Start, so scripts reading PointController.main in their own Awake would see it
        // unset.
        main = this;
    }

    /// <summary>
    /// The score text changes only when this is called, not when playerPoints changes.
    /// </summary>
    public void UpdatePoints()
    {
        pointText.SetText(playerPoints.ToString());
    }
}
