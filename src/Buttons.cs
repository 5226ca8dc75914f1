/*
 * Handles clicks on menu and game-over sprites, picking the action from the clicked object's name:
 * load a scene, open an external page, or toggle music. The "Music" PlayerPrefs string is the
 * shared setting. Any value other than "no" counts as on, and the m_on/m_off objects show its
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour {

    public GameObject m_on, m_off;
	void Start()
	{
		// Only the object named "Music" syncs its icons at startup, so the toggle shows the saved
		// setting before any click.
		if (gameObject.name == "Music")
		{
			if (PlayerPrefs.GetString("Music") != "no")
			{
				m_on.SetActive (true);
				m_off.SetActive (false);
			}
			else
			{
				m_on.SetActive (false);
				m_off.SetActive (true);
			}
		}
	}
    void OnMouseDown()
    {
        // The click sound is skipped only when the stored setting is "no".
        if (PlayerPrefs.GetString("Music") != "no")
        {
            GameObject.Find("click").GetComponent<AudioSource>().Play();
        }

        switch (gameObject.name)
        {
            case "Play":

                SceneManager.LoadScene("Main");
                break;
            case "Raiting":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.Snowman");
                break;
            case "Restart":
                SceneManager.LoadScene("Main");
                break;
            case "Home":
                SceneManager.LoadScene("Intro");
                break;
            case "Facebook":

                Application.OpenURL("https://facebook.com/ExampleGamesPage");
                break;
            case "Help":
                SceneManager.LoadScene("Help");
                break;

            case "Music":

                // Flips the stored flag and swaps both icons together so the display matches the
                // setting. A missing key differs from "no" and counts as on, so the first press
                // turns music off.
                if (PlayerPrefs.GetString("Music") != "no")
                {
                    PlayerPrefs.SetString("Music", "no");
                    m_on.SetActive(false);
                    m_off.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetString("Music", "yes");
                    m_on.SetActive(true);
                    m_off.SetActive(false);
                }
                break;

        }
        
    }
}
