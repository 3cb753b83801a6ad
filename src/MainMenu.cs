/*
 * Runs the title menu. The arrow keys move a cursor over three entries, UpdateMenuSelection paints
 * the current entry yellow, and Return loads the game, loads help or quits. H toggles the shared
 * ModeManager hard-mode flag, which GamePlay reads in Start, and Start clears that flag on each
 * visit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{
    public Text startSelection;
    public Text helpSelection;
    public Text quitSelection;
    private int cursorLocation;

    // Start is called before the first frame update
    void Start()
    {
        ModeManager.instance.HardMode = false; 
    }

    // Update is called once per frame
    void Update()
    {
        // Colours are painted before the keys are read, so a cursor move shows on the next frame.
        UpdateMenuSelection();
        if(Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The cursor wraps within 0 to 2: up from 0 goes to 2, and down from 2 goes to 0.
            cursorLocation = (cursorLocation - 1 != -1 ? cursorLocation - 1 : 2);
        }
        else if(Input.GetKeyDown(KeyCode.DownArrow))
        {
            cursorLocation = (cursorLocation + 1 != 3 ? cursorLocation + 1 : 0);
        }
        else if(Input.GetKeyDown(KeyCode.H))
        {
            if (ModeManager.instance.HardMode)
            {
                startSelection.text = "Begin Your Quest";
                ModeManager.instance.HardMode = false;
            }
            else
            {
                // The start label also serves as the mode indicator.
                startSelection.text = "Hard Mode";
                ModeManager.instance.HardMode = true;
            }
        }
        else if(Input.GetKeyDown(KeyCode.Return))
        {
            switch (cursorLocation)
            {
                case 0: SceneManager.LoadScene("GameScene"); break;
                case 1: SceneManager.LoadScene("HelpScene"); break;
                case 2: Application.Quit(); break;
            }
        }
    }

    private void UpdateMenuSelection()
    {
        switch(cursorLocation)
        {
            case 0:
                startSelection.color = Color.yellow;
                helpSelection.color = Color.white; 
                quitSelection.color = Color.white; 
                break;
            case 1:
                startSelection.color = Color.white;
                helpSelection.color = Color.yellow;
                quitSelection.color = Color.white;
                break;
            case 2:
                startSelection.color = Color.white;
                helpSelection.color = Color.white;
                quitSelection.color = Color.yellow;
                break;
        }
    }
}
