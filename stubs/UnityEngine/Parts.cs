// Stand-in for the Unity engine's plain parts: animation, audio, colliders and rigidbodies (no
// physics runs; the host delivers contacts with SendMessage), renderers and assets, the camera,
// the console, the Android player and its Java activity (which records the calls it receives).
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>No animation controller: Play(state) sets the state that the game reads back.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state = "";
        /// <summary>Each trigger set, in order.</summary>
        public List<string> Triggers { get; private set; } = new List<string>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) => Triggers.Add(name);
        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        internal override Component Copy()
        {
            var a = (Animator)base.Copy();
            a.bools = new Dictionary<string, bool>(bools);
            a.Triggers = new List<string>(Triggers);
            return a;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public float mass { get; set; } = 1;
    }

    public class Collision
    {
        public Collision(Transform transform) { this.transform = transform; }
        public Transform transform { get; }
        public GameObject gameObject => transform.gameObject;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Material material { get; set; }
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The Camera on the active object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum RuntimePlatform { Android }

    /// <summary>The stand-in plays the Android player.</summary>
    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void OpenURL(string url) => Engine.OpenedURL = url;
    }

    public static class SystemInfo
    {
        public static string deviceModel => Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
    }

    public class WWW
    {
        /// <summary>Escapes as a URL form does: a space becomes '+'.</summary>
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    /// <summary>The game's Java host activity is not rebuilt: each method called on it is recorded.</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject => (T)new AndroidJavaObject();
        public void Call(string methodName, params object[] args) => Engine.ActivityCalls.Add(methodName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
