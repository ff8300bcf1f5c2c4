/*
 * Stands in for the engine: builds the two debugging components, fills their private fields and
 * calls their private message methods by reflection, logging each argument, opening the panel by a
 * queued click, drawing the gizmos and ending with Debugger.Break.
 */
using System.Reflection;
using CommonFramework;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Plays the engine's part: creates the components, sets their serialized fields as a scene
    /// would and sends them their messages by name.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            VisualDebugger visualDebugger = new VisualDebugger();
            Send(visualDebugger, "Awake");

            for (int i = 0; i < args.Length; i++)
            {
                // Levels cycle by position: arguments a b c d become a log, a warning, an error
                // and a log.
                switch (i % 3)
                {
                    case 0:
                        Debugger.Log(args[i]);
                        break;
                    case 1:
                        Debugger.Warning(args[i]);
                        break;
                    default:
                        Debugger.Error(args[i]);
                        break;
                }
            }

            // Queued so the next OnGUI flips the toggle of that name open.
            GUI.click = "Visual Debugger";
            Send(visualDebugger, "OnGUI");

            GizmoDebugger gizmoDebugger = new GizmoDebugger();
            Set(gizmoDebugger, "m_sphereRadius", 2.0f);
            Set(gizmoDebugger, "m_lookAtColor", Color.red);
            Set(gizmoDebugger, "m_sphereColor", Color.cyan);
            Send(gizmoDebugger, "OnDrawGizmos");

            Debugger.Break();
        }

        public static void Send(MonoBehaviour behaviour, string message)
        {
            // Only non-public instance methods are looked up, so a public or misspelled message
            // gives null and the call throws NullReferenceException.
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(behaviour, null);
        }

        public static void Set(MonoBehaviour behaviour, string field, object value)
        {
            behaviour.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(behaviour, value);
        }
    }
}
