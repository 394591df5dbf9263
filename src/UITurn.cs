/*
 * Displays TurnManager's turn number, set at Start and refreshed by updateTurnText, which looks up
 * the component again on every call.
 */
using TMPro;
using UnityEngine;

public class UITurn : MonoBehaviour
{
    [SerializeField] TMP_Text turnText;

    [SerializeField] GameObject turnManager;

    TurnManager turn;
    // Start is called before the first frame update
    void Start()
    {
        turn = turnManager.GetComponent<TurnManager>();
        turnText.SetText(turn.turn.ToString());
    }

    public void updateTurnText()
    {
        turn = turnManager.GetComponent<TurnManager>();
        turnText.SetText(turn.turn.ToString());
    }
}
