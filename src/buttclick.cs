/*
 * Press feedback: scales the object to 0.5 while it is pressed and back to 0.6 on release.
 */
using UnityEngine;

public class buttclick : MonoBehaviour {

    private void OnMouseDown()
    {

        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
    }
    private void OnMouseUp()
    {

        transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }
}
