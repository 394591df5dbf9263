/*
 * Switches between the crop shop, upgrade and trap pages, and toggles the settings panel with
 * Escape. shopActive records the open page (-1 none, 0 crops, 1 upgrades, 2 traps), so clicking
 * the open page's button does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIInteractable : MonoBehaviour
{
    [SerializeField] GameObject shopPage;
    [SerializeField] GameObject upgradePage;
    [SerializeField] GameObject trapPage;
    /// <summary>
    /// Public so Upgrades can show this object once the plot upgrade is bought.
    /// </summary>
    [SerializeField] public GameObject plotUpgradeUno;
    [SerializeField] public GameObject settings;

    int settingsOn;
    

    /// <summary>
    /// Starts at -1 so the first click on any page button opens that page.
    /// </summary>
    int shopActive = -1;
    /// <summary>
    /// Start hides every page only while setup is 0, then sets it to 1.
    /// </summary>
    int setup;
    // Start is called before the first frame update
    void Start()
    {
        if (setup == 0)
        {
            upgradePage.SetActive(false);
            trapPage.SetActive(false);
            shopPage.SetActive(false);
            plotUpgradeUno.SetActive(false);
            settings.SetActive(false);
            setup = 1;
        }
    }
    public void CropClicked()
    {
        if (shopActive != 0)
        {
            upgradePage.SetActive(false);
            shopPage.SetActive(true);
            trapPage.SetActive(false);
            shopActive = 0;
        }
        else
        {
            return;
        }
    }
    public void UpgradesClicked()
    {
        
        if (shopActive != 1)
        {
            shopPage.SetActive(false);
            upgradePage.SetActive(true);
            trapPage.SetActive(false);
            shopActive = 1;
        }
        else
        {
            return;
        } 
    } 
    public void TrapClicked()
    {
        
        if (shopActive != 2)
        {
            trapPage.SetActive(true);
            shopPage.SetActive(false);
            upgradePage.SetActive(false);
            shopActive = 2;
        }
        else
        {
            return;
        }
    }

    private void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // settingsOn tracks the panel: 0 means hidden and 1 means shown, and each Escape press
            // flips both.
            if (settingsOn == 0)
            {
                settings.SetActive(true);
                settingsOn = 1;
            }
            else if (settingsOn == 1)
            {
                settings.SetActive(false);
                settingsOn = 0;
            }
        }
            
        
    }
}
