using UnityEngine;

public class TouchControls : MonoBehaviour
{
    internal bool gameActive;
    public Rigidbody player;
    public float speed;

    void Update()
    {
        if (gameActive && Input.GetMouseButton(0))
        {
            // The press's direction from the screen's centre: screen x to world x, screen y to world z.
            Vector3 direction = (Input.mousePosition - new Vector3(Screen.width, Screen.height) * 0.5f).normalized;
            player.MovePosition(player.position + new Vector3(direction.x, 0, direction.y) * speed * Time.deltaTime);
        }
    }
}
