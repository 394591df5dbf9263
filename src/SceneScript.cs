/*
 * Drives the menu buttons: loading the game or start scene, quitting the application, and showing
 * or hiding the credits and how-to-play panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneScript : MonoBehaviour
{
    [SerializeField] private GameObject credits;
    [SerializeField] private GameObject hTP;
    // Start is called before the first frame update
    void Start()
    {
        // If either panel reference is unassigned, Start leaves both panels in their scene state
        // instead of hiding them.
        if (credits == null)
        {
            return;
        }
        if (hTP == null)
        {
            return;
        }
        credits.SetActive(false);
        hTP.SetActive(false);
    }
    public void ChangeScene()
    {
        SceneManager.LoadScene("Game Scene");
    }
    public void Credits()
    {
        credits.SetActive(true);
    }
    /// <summary>
    /// Closes whichever panel is open.
    /// </summary>
    public void EndCreditsOrHTP()
    {
        credits.SetActive(false);
        hTP.SetActive(false);
    }
    public void HowToPlay()
    {
        hTP.SetActive(true);
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    public void QuitGame()
    {
        SceneManager.LoadScene("Start Screen");
    }
}
