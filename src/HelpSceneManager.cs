using UnityEngine;

public class HelpSceneManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Key release, not press, so the Return that opened this scene cannot bounce straight
        // back.
        if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.Escape))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("TitleScene");
        }
    }
}
