using UnityEngine;
using UnityEngine.UI;

public class DebugScreen : MonoBehaviour
{
    public Text currentRoom;
    public Text characterDirection;
    public Text PlayerHP;
    public Text HerbCount;
    public GamePlay theGame;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reads through GamePlay every frame, so theGame and its player must be assigned in the
        // scene.
        currentRoom.text = theGame.thePlayer.currentRoom.name;
        characterDirection.text = theGame.thePlayer.facing.ToString();
        PlayerHP.text = "HP: " + theGame.thePlayer.health;
        HerbCount.text = "Herbs: " + theGame.thePlayer.herbCount;
    }
}
