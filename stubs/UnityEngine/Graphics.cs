// A plain stand-in for the Unity engine, not the engine itself: sprites, colours, sound, colliders and UI.
// Nothing is drawn or played; the start prints what the screen would show.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material
    {
        public Color color = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
    }

    public class Renderer : Behaviour
    {
        public Material material { get; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }
    }

    /// <summary>
    /// There is no sound device here, so Play prints a line naming its object.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("(sound) AudioSource of " + gameObject.name + " plays");
        }
    }

    public class BoxCollider2D : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
