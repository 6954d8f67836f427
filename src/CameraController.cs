using UnityEngine;

/// <summary>
/// Holds no state or behaviour; its empty Start and Update do nothing each frame.
/// </summary>
public class CameraController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
