using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// In-game overlay toggled with F1; clears itself while hidden.
/// </summary>
public class HelpText : MonoBehaviour
{
    public Text helpBox;
    public bool hidden;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (hidden == false)
        {
            SetText(GamePlay.theGame.thePlayer);
        }
        else
        {
            helpBox.text = string.Empty;
        }
    }

    public void SetText(Player player)
    {
        helpBox.text = "HP: " + player.health + "/" + player.maxHealth 
            + "\nHerbs: " + player.herbCount
            + "\nRoom: " + player.currentRoom.name 
            + "\nDirection: " + player.facing + "\n";
    }
}
