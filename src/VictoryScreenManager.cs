/*
 * Shows the run's results from Stats, writing GameTime as hours, minutes, seconds and
 * milliseconds, and returns to the title when Return or Escape is released.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class VictoryScreenManager : MonoBehaviour
{
    public Text resultsText;
    // Start is called before the first frame update
    void Start()
    {
        if(Stats.instance != null)
        {
            TimeSpan time = TimeSpan.FromSeconds(Stats.instance.GameTime);
            // Example: 3725.5 seconds shows as 01:02:05.500. Hours past 23 wrap, because
            // TimeSpan.Hours excludes whole days.
            string timeString = string.Format("{0:00}:{1:00}:{2:00}.{3:000}", time.Hours, time.Minutes, time.Seconds, time.Milliseconds);
            resultsText.text = "Time: " + timeString 
                + "\nEnemies Defeated: " + Stats.instance.EnemiesKilled + "/15"
                + "\nItems Found: " + Stats.instance.ItemsFound + "/13"
                + "\nHerbs Used: " + Stats.instance.HerbsUsed
                + "\nSpring Visits: " + Stats.instance.SpringVisits
                + "\nBonks: " + Stats.instance.Bonks
                ;
        }

        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Escape))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("TitleScene");
        }
    }
}
