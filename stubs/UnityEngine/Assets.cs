// Stand-in for UnityEngine assets and simple components (Unity engine): Sprite, Texture2D, TextAsset, Camera, Canvas, CanvasGroup, AudioSource, ParticleSystem.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { rect = rect };
        }

        /// <summary>Missing art: a blank 100x100 sprite with that name.</summary>
        internal static Sprite Blank(string name)
        {
            var sprite = Create(new Texture2D(100, 100) { name = name }, new Rect(0f, 0f, 100f, 100f), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text ?? "";
        }

        public string text { get; }
        public override string ToString() => text;
    }

    /// <summary>Camera.main is a blank camera; world position == screen position.</summary>
    public sealed class Camera : Behaviour
    {
        /// <summary>The first live camera tagged MainCamera; one is created when there is none.</summary>
        private static Camera s_main;

        public static Camera main
        {
            get
            {
                if (s_main != null && s_main.m_gameObject.IsLive && s_main.CompareTag("MainCamera"))
                {
                    return s_main;
                }
                foreach (var go in PlayerLoop.s_objects)
                {
                    if (!go.m_destroyed && go.CompareTag("MainCamera") && go.IsLive && go.FindComponent(typeof(Camera)) is Camera c)
                    {
                        return s_main = c;
                    }
                }
                var cameraObject = new GameObject("Main Camera") { tag = "MainCamera" };
                return s_main = cameraObject.AddComponent<Camera>();
            }
        }

        /// <summary>Maps the screen rectangle [0,width]x[0,height] to clip space [-1,1] (z ignored, w = 1).</summary>
        public Matrix4x4 cullingMatrix
        {
            get
            {
                var m = new Matrix4x4();
                m.m00 = 2f / Screen.width;
                m.m03 = -1f;
                m.m11 = 2f / Screen.height;
                m.m13 = -1f;
                m.m33 = 1f;
                return m;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public static class RectTransformUtility
    {
        /// <summary>Overlay canvas: the world point is the screen point.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, 0f);
            return true;
        }
    }

    /// <summary>No sound device: only the state.</summary>
    public sealed class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1f;

        public void Stop()
        {
        }
    }

    /// <summary>No particles: never alive.</summary>
    public sealed class ParticleSystem : Component
    {
        public bool IsAlive(bool withChildren) => false;
    }
}
