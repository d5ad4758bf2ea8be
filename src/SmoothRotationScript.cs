/*
 * Turns the object from player input, using mouse look off Android and smoothed touch dragging on
 * Android. With a mouse, the chosen axes mode sets yaw from horizontal movement and pitch from
 * vertical movement, clamped to minimumY and maximumY. On Android, input is read only while
 * ConstantClass reports the level is not paused, completed or failed. Horizontal drags on the
 * right three quarters of the screen add to rotx, and Mathf.SmoothDamp eases the shown angles
 * toward rotx and roty over about smoothTime seconds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SmoothRotationScript : MonoBehaviour
{

    public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }

    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;
    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;
    public float speed = 1f;

    public float speed_zoomed = 0.06f;

    private float rotationY = 0F;
    private float rotationX = 0F;
    public float smoothTime = 0.3f;
    public float minRotY = -60;
    public float maxRoty = 60;

    public float minRotx = -30;
    public float maxRotx = 30;
    public float rotx;
    private float roty;

    private float xSmooth;
    private float ySmooth;
    private float xVelocity;
    private float yVelocity;

    private bool isZoomed = false;

    private Ray ray;
    private RaycastHit hit;

    void Start()
    {
        speed = 1;
    }

    void HandleZoomButton_Clicked_Event()
    {
        if (isZoomed)
        {
            isZoomed = false;
        }
        else
        {
            isZoomed = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        speed = 1;
        if (Application.platform != RuntimePlatform.Android)
        {
            if (axes == RotationAxes.MouseXAndY)
            {
                rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;

                // Vertical mouse input is inverted and accumulated in rotationY; with the defaults
                // it stays between -60 and 60 degrees before being negated into the pitch.
                rotationY += Input.GetAxis("Mouse Y") * -sensitivityY;
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
            }
            else if (axes == RotationAxes.MouseX)
            {
                transform.Rotate(0, Input.GetAxis("Mouse X") * -sensitivityX, 0);
            }
            else
            {
                rotationY += Input.GetAxis("Mouse Y") * -sensitivityY;
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
            }
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0 && ConstantClass.isLevelPaused == false && ConstantClass.isLevelCompleted == false && ConstantClass.isLevelFailed == false)
            {
                EventSystem es = EventSystem.current;
                for (int i = 0; i < Input.touchCount; i++)
                {

                    Debug.Log("hellllllllllllllllllll");
                    Touch touch = Input.GetTouch(i);

                    ray = Camera.main.ScreenPointToRay(touch.position);
                    
                    // Screen.width / 4 is integer division, so on a 1080-pixel-wide screen only
                    // touches with x above 270 turn the view. Dragging 10 pixels left gives a
                    // deltaPosition.x of -10 and adds 10 to rotx.
                    if (touch.position.x > (Screen.width / 4))
                    {
                            rotx -= touch.deltaPosition.x * speed;
                    }
                   

                }
            }
            xSmooth = Mathf.SmoothDamp(xSmooth, rotx, ref xVelocity, smoothTime);
            // roty is not changed anywhere in this script, so the pitch eases toward 0.
            ySmooth = Mathf.SmoothDamp(ySmooth, roty, ref yVelocity, smoothTime);
            transform.localEulerAngles = new Vector3(-ySmooth, -xSmooth, 0);
        }
    }
}
