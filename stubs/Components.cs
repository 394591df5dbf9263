// A plain stand-in for the Unity engine: the components, input, scene loading and UI types that the
// scripts use, with their fields and no drawing.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component { }

    public class Collision2D { }

    public enum KeyCode { Escape }

    /// <summary>The host sets the key and the wheel for the next frame.</summary>
    public static class Input
    {
        public static KeyCode? keyDown;
        public static float scrollWheel;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the start of the next frame the current scene's objects are destroyed and the named scene is built.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = "";
        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshPro : TMP_Text { }
}
