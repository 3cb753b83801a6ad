using UnityEngine;

/// <summary>
/// Counters of one run, reached through instance and shown on the victory screen.
/// </summary>
public class Stats : MonoBehaviour
{
    public static Stats instance;
    public float GameTime;
    public int EnemiesKilled;
    public int ItemsFound;
    public int HerbsUsed;
    public int SpringVisits;
    public int Bonks;

    /// <summary>
    /// First instance becomes instance and survives scene loads; later duplicates remove only this
    /// component.
    /// </summary>
    private void Awake()
    {
        if (instance != null)
        {
            Destroy(this);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void ResetStats()
    {
        GameTime = 0;
        EnemiesKilled = 0;
        ItemsFound = 0;
        HerbsUsed = 0;
        SpringVisits = 0;
        Bonks = 0;
    }
}
