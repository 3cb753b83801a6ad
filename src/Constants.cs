/*
 * Holds the shared starting maximum health, which Player copies in Start, and the sound keys that
 * Sounds.PlaySound maps to audio sources.
 */
using UnityEngine;

public class Constants : Object
{
    public static int MaxHealth = 10;

    public enum SoundNames 
    {
        Steps,
        Slide,
        Thud,
        Miss,
        Hit,
        Death,
        EnemyHit,
        EnemyDeath,
        HealingSpring,
        EatHerb,
        NoHerb,
        UnnecessaryHerb,
        BetterSwordPickup,
        BestSwordPickup,
        BetterArmorPickup,
        BetterShieldPickup,
        HerbPickup
    }
}
