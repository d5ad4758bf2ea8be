using UnityEngine;

public class RotateCar : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Turns 15 degrees per second about its own up axis, whatever the frame rate.
        transform.Rotate(Vector3.up * 15 * Time.deltaTime);
    }
}
