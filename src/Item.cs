using UnityEngine;

/// <summary>
/// Weapons add attackPower; armor and shields add defensePower.
/// </summary>
public enum ItemType
 { Weapon, Armor, Shield, Herb }
/// <summary>
/// Data-only item read by Room.Entered and Player.
/// </summary>
public class Item : MonoBehaviour
{
    public string itemName;
    public int attackPower;
    public int defensePower;
    public ItemType itemType;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
