// Stand-in for the Unity engine's components: Component, Transform, Behaviour, MonoBehaviour with
// coroutines and invokes, colliders, Camera, Animation and audio, as the game's scripts call them.
// No physics, rendering or sound output. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null) mParent.children.Remove(this);
                // The child is appended to the new parent's list and keeps its localPosition, so
                // its world position moves with the new parent; Unity's parent setter keeps the
                // world position instead.
                mParent = value;
                if (value != null) value.children.Add(this);
            }
        }

        // Rotation and scale of the parents are left out.
        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Direct children only.
        public Transform Find(string childName)
        {
            foreach (Transform child in children)
            {
                if (child.name == childName) return child;
            }
            return null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.StartRoutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.AddInvoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return PlayerLoop.IsInvoking(this, methodName);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5f;

        // The first active camera.
        public static Camera main
        {
            // Any Camera found counts here, unlike Unity, which returns the first enabled camera
            // tagged MainCamera.
            get { return FindObjectOfType<Camera>(); }
        }

        // Orthographic projection: the camera shows orthographicSize world units above and below
        // its position, inside its rect of the screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelWidth = rect.width * Screen.width, pixelHeight = rect.height * Screen.height;
            float halfHeight = orthographicSize, halfWidth = orthographicSize * pixelWidth / pixelHeight;
            Vector3 p = position - transform.position;
            return new Vector3(rect.x * Screen.width + (p.x + halfWidth) / (2f * halfWidth) * pixelWidth,
                rect.y * Screen.height + (p.y + halfHeight) / (2f * halfHeight) * pixelHeight, p.z);
        }
    }

    // Plays for length seconds; there is no clip to animate.
    public class Animation : Behaviour
    {
        public float length = 0.3f;
        float mEnd = -1f;

        public bool isPlaying
        {
            get { return Time.time < mEnd; }
        }

        public void Play()
        {
            mEnd = Time.time + length;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    // Prints the clip it plays instead of sounding it.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // A clip that does not loop leaves isPlaying false at once, unlike Unity, where it
            // stays true until the clip ends.
            isPlaying = loop;
            Console.WriteLine("sound: " + (clip == null ? "none" : clip.name));
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Console.WriteLine("sound: " + (oneShot == null ? "none" : oneShot.name));
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
