/*
 * Applies the saved mute setting to both AudioManager sources, then loads the saved level's scene.
 * It first stores level 1 when no level is saved yet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // A missing MUTE key reads as 0, so audio starts muted unless MUTE was saved as nonzero.
        if (PlayerPrefs.GetInt("MUTE") == 0 || PlayerPrefs.HasKey("MUTE") == false)
        {
            AudioManager.instance.audio.mute = true;
            AudioManager.instance.audio2.mute = true;
        }
        else
        {
            AudioManager.instance.audio.mute = false;
            AudioManager.instance.audio2.mute = false;
        }
        if (PlayerPrefs.HasKey("LASTLEVEL") == false)
        {
            PlayerPrefs.SetInt("LASTLEVEL", 1);
        }
        int index = PlayerPrefs.GetInt("LASTLEVEL");
        if (index == 71)
        {
            // Saved level 71 means random play; the integer Random.Range excludes its upper bound,
            // so build index 1 to 70 is loaded.
            SceneManager.LoadScene(Random.Range(1, 71));
        }
        else
        {
            SceneManager.LoadScene(index);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
