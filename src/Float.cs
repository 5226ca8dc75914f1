/*
 * Moves the object toward (0, 7, 0) at speed units per second. On arrival it retargets to y = 0.1
 * and then stays at that point.
 */
using UnityEngine;

public class Float : MonoBehaviour {
    public float speed;
    Vector3 target = new Vector3(0f, 7f, 0f);

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, Time.deltaTime * speed);

        if (transform.position == target)
        {
            if (target.y != 0.1f)
                target.y = 0.1f;

        }
    }
}
