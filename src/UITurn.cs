using TMPro;
using UnityEngine;

/// <summary>
/// Shows the current turn number; call updateTurnText after the turn changes.
/// </summary>
public class UITurn : MonoBehaviour
{
    [SerializeField] TMP_Text turnText;

    [SerializeField] GameObject turnManager;

    TurnManager playerTurn;
    // Start is called before the first frame update
    void Start()
    {
        playerTurn = turnManager.GetComponent<TurnManager>();
        turnText.SetText(playerTurn.turn.ToString());
    }

    public void updateTurnText()
    {
        playerTurn = turnManager.GetComponent<TurnManager>();
        turnText.SetText(playerTurn.turn.ToString());
    }
}
