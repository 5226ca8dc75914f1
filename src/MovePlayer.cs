/*
 * While the round is not lost, dragging this object moves the player horizontally toward the
 * pointer, with the speed capped per frame.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour {

    public Transform player;
    [SerializeField]
    private float speed = 10f;

    private void OnMouseDrag()
    {
        if(!Player.lose)
        {
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Clamps the target x to [-2.5, 2.5]; for example, a pointer at x = 4 aims the player
            // at 2.5.
            pos.x = pos.x > 2.5f ? 2.5f : pos.x;
            pos.x = pos.x < -2.5f ? -2.5f : pos.x;

            player.position = Vector2.MoveTowards(player.position, new Vector2(pos.x, player.position.y), speed * Time.deltaTime);
        }
        
    }

}
