/*
 * Runs one enemy's combat and wandering. Each Update adds frame time, and once a second the enemy
 * either attacks a player in the same room or, when moves is set, may step to a random
 * neighbouring room that has no living enemy. TakeDamage reports a kill to its caller, and
 * Player.AttackEnemy uses that to raise max health. A dead enemy, or a dead player, stops all of
 * its updates. Room.HasEnemy finds enemies by currentRoom, so that field is the enemy's only
 * position.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    /// <summary>
    /// Should this enemy randomly move between rooms 
    /// </summary>
    public bool moves;
    public bool lockPosition;
    public Room startingRoom;
    public Room currentRoom;
    public int health;
    public int attack;
    public int defense;
    public int experienceValue;
    private float moveTimer;
    // Start is called before the first frame update
    void Start()
    {
        currentRoom = startingRoom;
    }

    /// <summary>
    /// Returns true only on the hit that takes health to zero or below. A hit on an already dead
    /// enemy returns false, so each kill is counted once in Stats.
    /// </summary>
    public bool TakeDamage(int amount)
    {
        if(!IsAlive())
        {
            return false;
        }
        if (amount <= 0)
        {
            Sounds.self.PlaySound(Constants.SoundNames.Miss);
            return false;
        }
        else if (amount > 0)
        {
            health = health - amount;
            print("Takes " + amount);
            Sounds.self.PlaySound(Constants.SoundNames.EnemyHit);

        }
        if (health <= 0)
        {
            Sounds.self.PlaySound(Constants.SoundNames.EnemyDeath);
            Stats.instance.EnemiesKilled++;
            return true;
        }
        return false;
    }

    public bool IsAlive()
    {
        return health > 0;
    }

    public void Attack(Player target)
    {
        print(name + " attacks " + target.name);
        int attackRoll = UnityEngine.Random.Range(0, 100);
        // The hit chance falls as the player's Defense rises: with Defense 30, rolls 31 to 99 hit,
        // which is 69 in 100.
        if(attackRoll > GamePlay.theGame.thePlayer.Defense())
        {
            // Example with attack 6 and Defense 4: damage is 6, plus 0 to 2, minus 4, which gives
            // 2 to 4, because Range(int,int) excludes its upper bound. Damage at zero or below
            // only plays the player's miss sound.
            int damage = attack + UnityEngine.Random.Range(0,attack/2) - GamePlay.theGame.thePlayer.Defense();
            target.TakeDamage(damage);
        }
        else
        {
            target.TakeDamage(0);
        }
    }


    // Update is called once per frame
    void Update()
    {
        if(!IsAlive() || GamePlay.theGame.thePlayer.IsDead())
        {
            return;
        }
        moveTimer += Time.deltaTime;
        if (moveTimer >= 1.0f)
        {
            moveTimer = 0.0f;
            if (currentRoom == GamePlay.theGame.thePlayer.currentRoom)
            {
                Attack(GamePlay.theGame.thePlayer);
            }
            else
            {
                if (moves)
                {
                    // Rolls below 20 leave the enemy where it is. Each later band of 20 picks one
                    // exit, and a missing exit or an occupied room also leaves it in place.
                    int newExit = UnityEngine.Random.Range(0,100);
                    Room destination = null;
                    if (newExit < 20)
                    {
                        destination = null;
                    }
                    else if (newExit < 40)
                    {
                        if (currentRoom.northExit != null) { destination = currentRoom.northExit; }
                    }
                    else if (newExit < 60)
                    {
                        if (currentRoom.southExit != null) { destination = currentRoom.southExit; }
                    }
                    else if (newExit < 80)
                    {
                        if (currentRoom.eastExit != null) { destination = currentRoom.eastExit; }
                    }
                    else if (newExit < 100)
                    {
                        if (currentRoom.westExit != null) { destination = currentRoom.westExit; }
                    }
                    if (destination != null)
                    {
                        if (destination.HasEnemy() == null)
                        {
                            currentRoom = destination;
                        }
                    }
                }
            }

        }
    }
}
