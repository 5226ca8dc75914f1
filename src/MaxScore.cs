/*
 * Shows the saved "Score" preference in the attached Text on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaxScore : MonoBehaviour {

	void Start ()
    {
       
        GetComponent<Text>().text = PlayerPrefs.GetInt("Score").ToString();
    }
   
}
