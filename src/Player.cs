/*
 * Holds the player's position, facing, gear, health and herbs, and carries out what GamePlay's key
 * handling asks for. MoveForward follows the exit in the facing direction and triggers
 * Room.Entered, Turn rotates the facing, and AttackEnemy rolls a hit. Enemy.Attack reads Defense
 * and calls TakeDamage, while GamePlay checks health each frame for death. maxHealth is set from
 * Constants.MaxHealth in Start and grows with each kill.
 */
using UnityEngine;

public enum Direction {North = 78, South = 83, East = 69, West = 87}
/// <summary>
/// Each turn is relative to the current facing.
/// </summary>
public enum Way {Left, Right, Around}

public class Player : MonoBehaviour
{
    public Direction facing;
    public Room currentRoom;
    public Item weapon; 
    public Item armor; 
    public Item shield;
    public int health;
    public int maxHealth;
    public int herbCount;
    // Start is called before the first frame update
    void Start()
    {
        maxHealth = Constants.MaxHealth;
    }

    /// <summary>
    /// Entered runs after currentRoom changes, so pickups and the healing spring apply to the new
    /// room. A missing exit only counts a bonk and plays a thud.
    /// </summary>
    public void MoveForward()
    {
        Room destination = null;
        switch (facing)
        {
            case Direction.North: destination = currentRoom.northExit; break;
            case Direction.South: destination = currentRoom.southExit; break;
            case Direction.East: destination = currentRoom.eastExit; break;
            case Direction.West: destination = currentRoom.westExit; break;
        }
        if (destination != null)
        {
            currentRoom = destination;
            currentRoom.Entered();
            Sounds.self.PlaySound(Constants.SoundNames.Steps);

        }
        else
        {
            Stats.instance.Bonks++;
            Sounds.self.PlaySound(Constants.SoundNames.Thud);
        }
    }

    /// <summary>
    /// Example: facing North, Left gives West, Right gives East and Around gives South. The slide
    /// sound plays on every call.
    /// </summary>
    public void Turn(Way way)
    {
        switch(facing)
        {
            case Direction.North:
                switch(way)
                {
                    case Way.Around: facing = Direction.South; break;
                    case Way.Left: facing = Direction.West; break;
                    case Way.Right: facing = Direction.East; break;
                }break;
            case Direction.South:
                switch (way)
                {
                    case Way.Around: facing = Direction.North; break;
                    case Way.Left: facing = Direction.East; break;
                    case Way.Right: facing = Direction.West; break;
                }
                break;
            case Direction.East:

                switch (way)
                {
                    case Way.Around: facing = Direction.West; break;
                    case Way.Left: facing = Direction.North; break;
                    case Way.Right: facing = Direction.South; break;
                }
                break;
            case Direction.West:
                switch (way)
                {
                    case Way.Around: facing = Direction.East; break;
                    case Way.Left: facing = Direction.South; break;
                    case Way.Right: facing = Direction.North; break;
                }
                break;
        }
        Sounds.self.PlaySound(Constants.SoundNames.Slide);
    }

    /// <summary>
    /// Restores full health at the cost of one herb; at zero herbs or full health it plays the
    /// noHerb or unnecessaryHerb sound and none is spent.
    /// </summary>
    public void UseHerb()
    {
        if (herbCount > 0)
        {
            if (health != maxHealth)
            {
                Stats.instance.HerbsUsed++;
                herbCount--;
                health = maxHealth;
                Sounds.self.PlaySound(Constants.SoundNames.EatHerb);
            }
            else
            {
                Sounds.self.PlaySound(Constants.SoundNames.UnnecessaryHerb);
            }
        }
        else
        {
            Sounds.self.PlaySound(Constants.SoundNames.NoHerb);
        }
    }

    public bool AttackEnemy(Enemy target)
    {
        int attackRoll = UnityEngine.Random.Range(0, 100);
        // The hit chance uses half the enemy's defense: with defense 10, rolls 6 to 99 hit, which
        // is 94 in 100.
        if (attackRoll > target.defense/2)
        {
            // Damage is weapon attack minus the enemy's full defense, so attack 10 against defense
            // 10 deals 0, which Enemy.TakeDamage treats as a miss. True is still returned, because
            // the roll hit.
            int damageAmount = weapon.attackPower - target.defense;
            bool dead = target.TakeDamage(damageAmount);
            if(dead)
            {
                // Each kill raises max health by the enemy's experienceValue but leaves current
                // health unchanged.
                maxHealth = maxHealth + target.experienceValue;
            }
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Damage of zero or less, such as the 0 from a blocked roll, only plays the miss sound.
    /// </summary>
    public void TakeDamage(int amount)
    {
        if (amount <= 0)
        {
            Sounds.self.PlaySound(Constants.SoundNames.Miss);
            return;
        }
        else if (amount > 0)
        {
            health = health - amount;
            Sounds.self.PlaySound(Constants.SoundNames.Hit);
            print("Player takes " + amount + " damage.");
        }
    }

    /// <summary>
    /// Requires both armor and shield to be assigned. Enemy.Attack uses this sum both as the hit
    /// threshold and as the damage reduction.
    /// </summary>
    public int Defense()
    {
        return armor.defensePower + shield.defensePower;
    }

    public bool IsDead()
    {
        if (health <= 0)
        {
            return true;
        }
        return false;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
