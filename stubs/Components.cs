// Stand-in for the Unity engine, not the engine itself: the built-in components and assets that
// the game scripts use. Physics is not rebuilt: a host delivers triggers and collisions with
// SendMessage.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged "MainCamera", else null.</summary>
        public static Camera main =>
            Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        /// <summary>A ray from the camera through the screen point, for a 60 degree view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float half = (float)Math.Tan(Math.PI / 6);
            var local = new Vector3((2 * position.x / Screen.width - 1) * half * Screen.width / Screen.height,
                (2 * position.y / Screen.height - 1) * half, 1);
            return new Ray(transform.position, transform.TransformDirection(local));
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }
    }

    public struct RaycastHit { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        /// <summary>Stand-in only: the clip now playing.</summary>
        public string clipName { get; private set; }
        public void CrossFade(string animation) { clipName = animation; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    /// <summary>Moves by speed times the frame's delta time, with no gravity or collisions.</summary>
    public class CharacterController : Collider
    {
        public bool SimpleMove(Vector3 speed)
        {
            transform.position = transform.position + speed * Time.deltaTime;
            return true;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        /// <summary>Stand-in only: a collision with the other object.</summary>
        public Collision(GameObject other) { gameObject = other; }
    }

    /// <summary>Each frame moves its object straight toward the destination at its speed, until stopped.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;
        bool stopped;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public void Stop() { stopped = true; }

        void Update()
        {
            if (stopped || destination == null) return;
            Vector3 toTarget = destination.Value - transform.position;
            float distance = toTarget.magnitude, step = speed * Time.deltaTime;
            transform.position = step >= distance ? destination.Value : transform.position + toTarget * (step / distance);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Sprite { }

    public class Texture { }

    public class Material
    {
        public Texture mainTexture;
    }
}
