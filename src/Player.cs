/*
 * Handles the player's collisions. Coins raise a per-round count shown in the score Text, cars
 * only play a sound, and bombs end the round. A bomb sets the static lose flag that the spawner,
 * the road and the drag input poll. It also shows restart, spawns an explosion, destroys the
 * player, may show an ad and saves a new best count.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{

    public GameObject restart;
    public Transform explosion;
    /// <summary>
    /// This is static so other components can read it without a reference, and Awake clears it
    /// because statics outlive scene reloads.
    /// </summary>
    public static bool lose = false;

    public GameObject Home;
    int count;
    public Text score;

    private const string APP_KEY = "YOUR_APPODEAL_APP_KEY";
    public void Start()
    {
        count = 0;
        InitAds();


    }
    void InitAds()
    {

        AppodealAds.Unity.Api.Appodeal.disableLocationPermissionCheck();
        AppodealAds.Unity.Api.Appodeal.initialize(APP_KEY, AppodealAds.Unity.Api.Appodeal.INTERSTITIAL | AppodealAds.Unity.Api.Appodeal.REWARDED_VIDEO);


    }
    void Awake()
    {
        lose = false;

        if (PlayerPrefs.GetString("Music") != "no")
        {
            GameObject.Find("motor").GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Because this is static, the bomb-death count carries across restarts of the Main scene.
    /// </summary>
    private static int adv;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Coins")
        {
            if (PlayerPrefs.GetString("Music") != "no")
            {
                GameObject.Find("coin").GetComponent<AudioSource>().Play();

            }
            count++;
            score.text = count.ToString();
            Destroy(collision.gameObject);
        }
        else if (collision.gameObject.tag == "Car")
        {
            if (PlayerPrefs.GetString("Music") != "no")
            {
                GameObject.Find("explos").GetComponent<AudioSource>().Play();

            }
        }
        else if (collision.gameObject.tag == "Bomb")
        {



            lose = true;
            restart.SetActive(true);

            if (PlayerPrefs.GetString("Music") != "no")
            {
                GameObject.Find("explos").GetComponent<AudioSource>().Play();

            }
            GameObject.Find("motor").GetComponent<AudioSource>().Stop();

            // Destroy takes effect at the end of the frame, so the ad and score steps below still
            // run. The explosion is removed after one second.
            GameObject exp = Instantiate(explosion, transform.position, transform.rotation).gameObject;

            Destroy(exp, 1f);

            Destroy(gameObject);



            adv++;
            // Every third bomb death tries an interstitial. The counter resets even when none is
            // loaded, so that chance is skipped.
            if (adv >= 3)
            {

                if (AppodealAds.Unity.Api.Appodeal.isLoaded(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL))
                    AppodealAds.Unity.Api.Appodeal.show(AppodealAds.Unity.Api.Appodeal.INTERSTITIAL);

                adv = 0;
            }

            // Stores the count only when it beats the saved best, which MaxScore displays.
            if (PlayerPrefs.GetInt("Score") < count)
            {
                 
                PlayerPrefs.SetInt("Score", count);
            }
        }
    }
    void OnAdLoaded(System.Object sender, System.EventArgs e)
    {
    }
}
