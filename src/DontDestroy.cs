/*
 * Keeps this object across scene loads when exactly one "Audio"-tagged object exists, and
 * otherwise destroys it as a duplicate.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

    private void Start()
    {
        if (GameObject.FindGameObjectsWithTag("Audio").Length == 1)
        {
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
