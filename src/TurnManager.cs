using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

//This handles the next turn button and the spawn grid

public class TurnManager : MonoBehaviour
{
    [SerializeField] public List<GameObject> plotGrids; 
    [SerializeField] public List<GameObject> plotGridsUpgrade1;
    [SerializeField] private GameObject endGamePrompt;
	[SerializeField] private GameObject endGameScreen;
    [SerializeField] private GameObject moneyText;
    private UIMoney moneyUI;
    public int turn, currentGrid;

	// Use this for initialization
	void Start ()
    {
        moneyUI = moneyText.GetComponent<UIMoney>();
		// Both end panels start hidden until the prompt is confirmed.
		endGamePrompt.SetActive(false);
		endGameScreen.SetActive(false);
	}
	
    public void Turn()
    {
        // Stops counting once turn reaches the wave count, so turn never exceeds waves.Length;
        // e.g. with 5 waves turn stops at 5.
        if (turn < EnemyController.main.waves.Length)
        {   // counts turns until last wave
            turn += 1;
            moneyUI.updateMoneyText();
        }
	}
    public void TurnEndCropDestroyer() {
        // Tells each crop that a turn happened
        for (int i = 0; i < plotGrids.Count; i++) {
            Place plot = plotGrids[i].GetComponent<Place>();
            // Entries without a Place component are skipped instead of throwing.
            if (plot != null) {
                plot.NextTurn();
            }
        }
    }
    public void GameHasEndedPrompt()
    {   // asks if youre sure
        // Only shows the prompt after the last wave, so pressing end early does nothing.
        if (turn >= EnemyController.main.waves.Length)
        { 
            endGamePrompt.SetActive(true);
        }
    }
    public void GameHasEndedSelected()
    {   // yes
        endGameScreen.SetActive(true);
		EndScreen.main.GameHasEnded();
    }
    public void GameHasEndedPromptDenied()
    {   // nope
        endGamePrompt.SetActive(false);
    }
}
