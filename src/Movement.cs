/*
 * Moves a character controller along the main camera's facing while on-screen controls hold a
 * direction. MoveForward and MoveBackwards raise a flag and cross-fade the run animation, and the
 * matching Stop call clears the flag and fades back to Idle. Update reads the flags every frame,
 * moves at 3 units per second and keeps the footstep sound playing.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public CharacterController FPSController;
    private bool moveForward;
    private bool moveBackward;
    public AudioSource footSound;
    // Use this for initialization
    void Start()
    {
        moveForward = false;
        moveBackward = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (moveForward)
        {
            if (!footSound.isPlaying)
            {
                footSound.Play();
            }
            Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);
            // SimpleMove takes a speed in units per second and applies gravity itself, so the
            // camera's vertical tilt does not lift the character.
            FPSController.SimpleMove(forward * 3);
        }
        if (moveBackward)
        {
            if (!footSound.isPlaying)
            {
                footSound.Play();
            }
            Vector3 forward = Camera.main.transform.TransformDirection(Vector3.forward);
            FPSController.SimpleMove(-forward * 3);
        }
    }
    //Function to move Forward
    public void MoveForward()
    {
        moveForward = true;
        this.gameObject.GetComponent<Animation>().CrossFade("RunForward");

    }
    //Function to stop the Forward Movement
    public void StopForward()
    {
        // Idle is faded in even if the backward flag is still set.
        moveForward = false;
        this.gameObject.GetComponent<Animation>().CrossFade("Idle");
    }

    //Function to move Backwards
    public void MoveBackwards()
    {
        moveBackward = true;
        this.gameObject.GetComponent<Animation>().CrossFade("RunBackward");
    }

    //Function to stop the Backward Movement
    public void StopBackwards()
    {
        moveBackward = false;
        this.gameObject.GetComponent<Animation>().CrossFade("Idle");

    }

}
