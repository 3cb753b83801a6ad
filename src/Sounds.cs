/*
 * Plays every game sound through one shared instance. Callers pass a Constants.SoundNames key, and
 * PlaySound starts the matching AudioSource assigned in the inspector. GamePlay also reads the
 * death and enemyDeath sources directly, to wait until those clips end before changing scenes.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    public static Sounds self;
    public AudioSource thud;
    public AudioSource steps;
    public AudioSource slide;
    public AudioSource miss;
    public AudioSource hit;
    public AudioSource death;
    public AudioSource enemyHit;
    public AudioSource enemyDeath;
    public AudioSource healingSpring;
    public AudioSource eatHerb;
    public AudioSource noHerb;
    public AudioSource unnecessaryHerb;
    public AudioSource betterSwordPickup;
    public AudioSource bestSwordPickup;
    public AudioSource betterArmorPickup;
    public AudioSource betterShieldPickup;
    public AudioSource herbPickup;


    /// <summary>
    /// The first instance to wake becomes self, and a later one removes only its own component.
    /// Nothing here clears the static field, so self keeps pointing to the first instance.
    /// </summary>
    private void Awake()
    {
        if (self != null)
        {
            Destroy(this);
        }
        else
        {
            self = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each key maps to one source. AudioSource.Play restarts a clip that is already playing, so
    /// quick repeats cut the sound short rather than overlap.
    /// </summary>
    public void PlaySound(Constants.SoundNames sound)
    {
        switch (sound)
        {
            case Constants.SoundNames.Steps: steps.Play(); break;
            case Constants.SoundNames.Thud: thud.Play(); break;
            case Constants.SoundNames.Miss: miss.Play(); break;
            case Constants.SoundNames.Hit: hit.Play(); break;
            case Constants.SoundNames.Death: death.Play(); break;
            case Constants.SoundNames.Slide: slide.Play(); break;
            case Constants.SoundNames.EnemyHit: enemyHit.Play(); break;
            case Constants.SoundNames.EnemyDeath: enemyDeath.Play(); break;
            case Constants.SoundNames.HealingSpring: healingSpring.Play(); break;
            case Constants.SoundNames.EatHerb: eatHerb.Play(); break;
            case Constants.SoundNames.NoHerb: noHerb.Play(); break;
            case Constants.SoundNames.UnnecessaryHerb: unnecessaryHerb.Play(); break;
            case Constants.SoundNames.BetterSwordPickup: betterSwordPickup.Play(); break;
            case Constants.SoundNames.BestSwordPickup: bestSwordPickup.Play(); break;
            case Constants.SoundNames.BetterArmorPickup: betterArmorPickup.Play(); break;
            case Constants.SoundNames.BetterShieldPickup: betterShieldPickup.Play(); break;
            case Constants.SoundNames.HerbPickup: herbPickup.Play(); break;
        }
    }
}
