// A plain stand-in for the Unity engine, which can't run here: only the engine members that
// CommonFramework calls, printing what the console, the gizmo renderer and the GUI are given.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Log,
        Warning,
        Error
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        /// <summary>
        /// Unlike Unity, where Debug.Log respects Debug.unityLogger.logEnabled, these methods print
        /// even when it is false.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine($"Log: {message}");
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine($"Warning: {message}");
        }

        public static void LogError(object message)
        {
            Console.WriteLine($"Error: {message}");
        }

        /// <summary>
        /// Prints a line instead of pausing the editor as Unity's Debug.Break does.
        /// </summary>
        public static void Break()
        {
            Console.WriteLine("Break");
        }
    }

    public struct Color
    {
        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
        }

        public float r;
        public float g;
        public float b;
        public float a;

        public static readonly Color white = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        public static readonly Color red = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        public static readonly Color cyan = new Color(0.0f, 1.0f, 1.0f, 1.0f);
        public static readonly Color yellow = new Color(1.0f, 0.92156863f, 0.015686275f, 1.0f);
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGBA(Color color)
        {
            return $"{Channel(color.r)}{Channel(color.g)}{Channel(color.b)}{Channel(color.a)}";
        }

        private static string Channel(float value)
        {
            return ((int)Math.Round(value * 255.0f)).ToString("X2");
        }
    }

    public struct Vector2
    {
        public static readonly Vector2 zero = new Vector2();
    }

    public struct Vector3
    {
        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3 normalized
        {
            get
            {
                float length = MathF.Sqrt(x * x + y * y + z * z);
                return length > 0.0f ? this * (1.0f / length) : new Vector3();
            }
        }

        public static Vector3 operator *(Vector3 vector, float scale)
        {
            return new Vector3(vector.x * scale, vector.y * scale, vector.z * scale);
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }

        public float x;
        public float y;
        public float z;
    }

    public class Transform
    {
        public Vector3 position { get; set; } = new Vector3(0.0f, 0.0f, 0.0f);
        public Vector3 forward { get; set; } = new Vector3(0.0f, 0.0f, 1.0f);
    }

    public class MonoBehaviour
    {
        public Transform transform { get; } = new Transform();
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed width; Unity reports the real screen or window width.
        /// </summary>
        public static int width { get; } = 1280;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawRay(Vector3 from, Vector3 direction)
        {
            Console.WriteLine($"DrawRay {from} {direction} {color}");
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine(FormattableString.Invariant($"DrawWireSphere {center} {radius} {color}"));
        }
    }

    public class GUILayoutOption
    {
    }

    public static class GUI
    {
        public static Color contentColor { get; set; } = Color.white;

        // The control text that the host clicks before the next frame; the matching control takes it.
        public static string click = null;
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
            Console.WriteLine($"Label {GUI.contentColor} {text}");
        }

        /// <summary>
        /// Unity flips a toggle on a real mouse click; here it flips only when GUI.click equals its
        /// text, and clearing the click makes it act once.
        /// </summary>
        public static bool Toggle(bool value, string text)
        {
            if (GUI.click == text)
            {
                GUI.click = null;
                value = !value;
            }

            Console.WriteLine($"Toggle {text} {value}");
            return value;
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        /// <summary>
        /// The width is ignored, unlike Unity, whose option carries it.
        /// </summary>
        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }
    }
}
