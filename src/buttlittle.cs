/*
 * Press feedback: scales the object to 0.3 while it is pressed and 0.4 after release.
 */
using UnityEngine;

public class buttlittle : MonoBehaviour {

    private void OnMouseDown()
    {

        transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
    }
    private void OnMouseUp()
    {
        transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        
    }
}
