using UnityEngine;

public class CameraController : MonoBehaviour
{

    public GameObject player;

    private Vector3 offset;
    // Start is called before the first frame update
    void Start()
    {
        // Captured once at start; moving the camera later in the editor does not change the
        // offset.
        offset = transform.position - player.transform.position;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after the player has moved this frame, so the camera does not lag a
        // frame behind.
        transform.position = player.transform.position + offset;       
    }
}
