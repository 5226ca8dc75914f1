/*
 * Drains a fuel bar in fixed 1/60 s steps. Each step shifts fuelall left by 0.0011 and shrinks its
 * x scale by 0.001, and this object is destroyed once that scale goes negative.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scale : MonoBehaviour
{
   

    public GameObject fuelall;
    float mytimer;
    // Use this for initialization
    void Start()
    {
       

    }

    // Update is called once per frame
    void Update()
    {
        
        mytimer -= Time.deltaTime;
        // The loop catches up on long frames, so the drain tracks elapsed time rather than frame
        // rate.
        while (mytimer <= 0)
        {
            mytimer += 1f / 60;
            fuelall.transform.position = new Vector3(fuelall.transform.position.x - 0.0011f, fuelall.transform.position.y, fuelall.transform.position.z);
            fuelall.transform.localScale = new Vector3(fuelall.transform.localScale.x - 0.001f, 1, 1);

        }

        if(fuelall.transform.localScale.x < 0)
        {
            Destroy(gameObject);
        }

    }
    private void OnDestroy()
    {
        
    }
}
