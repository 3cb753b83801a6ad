using UnityEngine;

/// <summary>
/// Carries the mode chosen on the title menu into the game scene through instance.
/// </summary>
public class ModeManager : MonoBehaviour
{
    public static ModeManager instance;
    public bool HardMode;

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
}
