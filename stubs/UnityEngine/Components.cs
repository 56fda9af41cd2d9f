// A plain stand-in for the Unity engine's built-in components: bodies that move by their
// velocity (no gravity, no collision detection: the start reports contacts), colliders, the
// camera, sound, animation, sprites and the UI's Text and Image.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>
    /// An impulse changes the velocity at once, a force over the frame's deltaTime.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += force * (mode == ForceMode.Impulse ? 1f : Time.deltaTime);
        }

        public void AddRelativeForce(float x, float y, float z) => AddRelativeForce(new Vector3(x, y, z));
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public Vector2 position => transform.position;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);
        }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The live colliders whose objects lie within the radius.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Object.FindObjectsOfType<Collider>().Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
        }
    }

    /// <summary>
    /// A perspective camera looking along +z.
    /// </summary>
    public class Camera : Component
    {
        public float fieldOfView = 60f;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// The world point at distance z in front of the camera that the screen point shows.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = (float)Math.Tan(fieldOfView * Math.PI / 360) * position.z;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            return transform.position + new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Debug.Log("sound " + gameObject.name);
        }

        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Debug.Log("animation " + gameObject.name + " " + name);
    }

    public class Sprite : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}
