/*
 * Moves the object upward at upSpeed units per second and destroys it once it rises above y = 6.
 */
using UnityEngine;

public class FallDown : MonoBehaviour {

    [SerializeField]
    private float upSpeed = 2f;
    void Update()
    {
        if (transform.position.y > 6f)
        {
            Destroy(gameObject);
        }
        transform.position += new Vector3(0f, upSpeed * Time.deltaTime, 0f);
    }
}
