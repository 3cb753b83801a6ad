/*
 * Drives the game scene each frame. It adds play time to Stats, reads one movement, herb, attack
 * or help key and hands it to Player, and switches scenes on victory, on death or on a held
 * Escape. It keeps a static reference to itself, which Enemy, Room and HelpText read to reach the
 * player and the enemies parent. Victory waits for the enemy death sound to end, and the return to
 * the title after death waits for the death sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
    public Player thePlayer;
    public Enemy theBoss;
    public HelpText theHelpText;

    public static GamePlay theGame;
    public GameObject theEnemies;
    public bool gameOver;
    public Text quitBox;
    public double quitCount;

    /// <summary>
    /// Awake sets the static reference before any Start runs, so other components can reach it. A
    /// second instance removes only this component, but it still sets the help flag.
    /// </summary>
    private void Awake()
    {
        if (theGame != null)
        {
            Destroy(this);
        }
        else
        {
            theGame = this;
        }
        theHelpText.hidden = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        if(ModeManager.instance != null)
        {
            if (ModeManager.instance.HardMode)
            {
                // Hard mode makes every enemy under theEnemies wander, except those with
                // lockPosition set.
                Enemy[] list = theGame.theEnemies.GetComponentsInChildren<Enemy>();
                foreach(Enemy enemy in list)
                {
                    if (enemy.lockPosition == false)
                    {
                        enemy.moves = true;
                    }
                }
            }
        }
        Stats.instance.ResetStats();

    }
    
    // Update is called once per frame
    void Update()
    {
        Stats.instance.GameTime += Time.deltaTime;
        if (gameOver == true)
        {
            if (Input.anyKeyDown && Sounds.self.death.isPlaying == false)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("TitleScene");
            }
            return;
        }
        if(theBoss.IsAlive() == false && Sounds.self.enemyDeath.isPlaying == false)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("VictoryScene");
        }
        // The death sound plays only once, because gameOver is set on the same frame and later
        // frames return early above.
        if ( thePlayer.health <= 0)
        {
            Sounds.self.PlaySound(Constants.SoundNames.Death);
            gameOver = true;
            return;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            thePlayer.MoveForward();
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            thePlayer.Turn(Way.Right);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            thePlayer.Turn(Way.Around);
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            thePlayer.Turn(Way.Left);
        }
        else if(Input.GetKeyDown(KeyCode.H) || Input.GetKeyDown(KeyCode.F))
        {
            thePlayer.UseHerb();
        }
        else if(Input.GetKeyDown(KeyCode.A))
        {
            Enemy enemy = thePlayer.currentRoom.HasEnemy();
            if(enemy != null)
            {
                thePlayer.AttackEnemy(enemy);
            }
            else
            {
                print("Room has no enemy.");
                Sounds.self.PlaySound(Constants.SoundNames.Miss);
            }
        }
        else if(Input.GetKeyDown(KeyCode.F1))
        {
            theHelpText.hidden = !theHelpText.hidden;
        }

        if(Input.GetKey(KeyCode.V))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("VictoryScene");
        }
        
        // Escape must be held down. quitCount gains frame time, one dot is added for each whole
        // second, and the title loads at 3 seconds. Letting go resets the count and clears the
        // text.
        if(Input.GetKey(KeyCode.Escape))
        {
            quitCount += Time.deltaTime;
            quitBox.text = "Quitting.";
            for(int i = 0; i < (int)quitCount; ++i)
            {
                quitBox.text += ".";
            }
            if(quitCount >= 3)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("TitleScene");
            }
        }
        else
        {
            quitCount = 0;
            quitBox.text = string.Empty;
        }
    }
}
