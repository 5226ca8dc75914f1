/*
 * While the round is live, this scrolls the object upward every frame and wraps it from above y =
 * 6 back to -6, adding the distance to score. At start it reads the best score from score.gd in
 * persistent data. It overwrites that file whenever the running score exceeds the value loaded at
 * start.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class Moveroad : MonoBehaviour {

    public GUIStyle mystyle;
    private float score, best, fuelpos;

    private float speed = 0.07f;

	void Start ()
    {
        string path = Application.persistentDataPath + "/score.gd";
        if (File.Exists(path))
        {
            StreamReader sr = new StreamReader(path);

            best = float.Parse(sr.ReadLine());
            sr.Close();
        }
    }
     
        // Update is called once per frame
     void Update()
     {
        if (!Player.lose)
        {
            transform.Translate(new Vector3(0f, speed, 0f));
            // Movement is per frame, not time-scaled, so score grows by 0.7 per frame; 100 frames
            // give 70.
            score = score + speed * 10f;
            if (transform.position.y > 6f)
            {

                transform.position = new Vector3(0f, -6f, 0f);

            }
            if (score > best)
            {
                StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/score.gd");
                sw.WriteLine(score);
                sw.Close();
            }
        }

    }
}
