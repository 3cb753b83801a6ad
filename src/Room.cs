/*
 * Describes one room of the map: four exit links, an optional one-time item and a healing spring
 * flag. Player.MoveForward calls Entered on arrival, which picks up the item once and refills
 * health at a spring. Enemy and GamePlay call HasEnemy to find a living enemy whose currentRoom is
 * this room.
 */
using UnityEngine;

public class Room : MonoBehaviour
{
    public string roomName;
    public Enemy battle;
    public bool battleComplete;
    public Item roomItem;
    public bool itemPickedUp;
    public Room northExit;
    public Room westExit;
    public Room southExit;
    public Room eastExit;
    public bool healingSpring;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Entered()
    {
        // The item counts as found and is marked picked up even when it is no better than the
        // current gear, so a weaker item cannot be collected later.
        if(!itemPickedUp && roomItem != null)
        {
            Stats.instance.ItemsFound++;
            switch (roomItem.itemType)
            {
                case ItemType.Weapon: 
                    if (roomItem.attackPower > GamePlay.theGame.thePlayer.weapon.attackPower)
                    {
                        // Only attack powers 10 and 15 have a pickup sound, so other better
                        // weapons are equipped without one.
                        if (roomItem.attackPower == 10) { Sounds.self.PlaySound(Constants.SoundNames.BetterSwordPickup); }
                        if (roomItem.attackPower == 15) { Sounds.self.PlaySound(Constants.SoundNames.BestSwordPickup); }
                        GamePlay.theGame.thePlayer.weapon = roomItem;
                    } 
                    break;
                case ItemType.Armor:
                    if (roomItem.defensePower > GamePlay.theGame.thePlayer.armor.defensePower)
                    {
                        Sounds.self.PlaySound(Constants.SoundNames.BetterArmorPickup);
                        GamePlay.theGame.thePlayer.armor = roomItem;
                    }
                    break;
                case ItemType.Shield:
                    if (roomItem.defensePower > GamePlay.theGame.thePlayer.shield.defensePower)
                    {
                        Sounds.self.PlaySound(Constants.SoundNames.BetterShieldPickup);
                        GamePlay.theGame.thePlayer.shield = roomItem;
                    }
                    break;
                case ItemType.Herb: GamePlay.theGame.thePlayer.herbCount++; Sounds.self.PlaySound(Constants.SoundNames.HerbPickup); break;
            }
            itemPickedUp = true;
        }

        // The spring heals on every entry, not only the first.
        if (healingSpring)
        {
            Stats.instance.SpringVisits++;
            GamePlay.theGame.thePlayer.health = GamePlay.theGame.thePlayer.maxHealth;
            Sounds.self.PlaySound(Constants.SoundNames.HealingSpring);
        }
    }

    public Enemy HasEnemy()
    {
        // Searches all enemies under theEnemies and returns the first living one in this room.
        // Dead enemies keep their room but are skipped.
        Enemy[] list = GamePlay.theGame.theEnemies.GetComponentsInChildren<Enemy>();
        foreach (Enemy enemy in list)
        {
            if (enemy.IsAlive() && enemy.currentRoom == this)
            {
                return enemy;
            }
        }
        return null;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
