/*
 * Sends colored log, warning and error messages to the Unity console and, once a VisualDebugger
 * has registered through Init, to that on-screen panel as well. The public overloads choose a
 * default color (white, yellow or red), format the text only when arguments are given, and then
 * pass it to one private method per severity. Nothing is written, forwarded or paused while the
 * Unity logger is disabled.
 */
using UnityEngine;

namespace CommonFramework
{
    public static class Debugger
    {
        public static void Init(VisualDebugger visualDebugger)
        {
            // Replaces any earlier target, and passing null stops forwarding to the panel.
            m_visualDebugger = visualDebugger;
        }

        private static void DebugLog(Color color, object log)
        {
            // When the logger is disabled, the message goes neither to the console nor to the
            // panel.
            if (Debug.unityLogger.logEnabled)
            {
                // ToHtmlStringRGBA gives RRGGBBAA hex, so Color.red turns "Hit" into
                // <color=#FF0000FF>Hit</color> for the console's rich text.
                Debug.Log($"<color=#{ColorUtility.ToHtmlStringRGBA(color)}>{log}</color>");
                
                if (m_visualDebugger != null)
                {
                    // The panel receives the raw object without the color tag and colors it by
                    // severity, so the color argument never reaches it.
                    m_visualDebugger.Log(log);
                }
            }
        }

        private static void DebugWarning(Color color, object log)
        {
            if (Debug.unityLogger.logEnabled)
            {
                Debug.LogWarning($"<color=#{ColorUtility.ToHtmlStringRGBA(color)}>{log}</color>");

                if (m_visualDebugger != null)
                {
                    m_visualDebugger.Warning(log);
                }
            }
        }

        private static void DebugError(Color color, object log)
        {
            if (Debug.unityLogger.logEnabled)
            {
                Debug.LogError($"<color=#{ColorUtility.ToHtmlStringRGBA(color)}>{log}</color>");

                if (m_visualDebugger != null)
                {
                    m_visualDebugger.Error(log);
                }
            }
        }

        public static void Log(Color color, object log)
        {
            DebugLog(color, log);
        }

        public static void Warning(Color color, object log)
        {
            DebugWarning(color, log);
        }

        public static void Error(Color color, object log)
        {
            DebugError(color, log);
        }

        public static void Log(object log)
        {
            Log(Color.white, log);
        }

        public static void Log(string log, params object[] args)
        {
            // Default white. Formatting happens in the colored overload below.
            Log(Color.white, log, args);
        }

        /// <summary>
        /// Formats only when arguments are given, so a log containing literal braces and no
        /// arguments is kept as it is.
        /// </summary>
        public static void Log(Color color, string log, params object[] args)
        {
            string combinedLog = log;

            if (args != null && args.Length > 0)
            {
                combinedLog = string.Format(log, args);
            }

            DebugLog(color, combinedLog);
        }

        public static void Warning(object log)
        {
            Warning(Color.yellow, log);
        }

        public static void Warning(string log, params object[] args)
        {
            Warning(Color.yellow, log, args);
        }

        public static void Warning(Color color, string log, params object[] args)
        {
            string combinedLog = log;

            if (args != null && args.Length > 0)
            {
                combinedLog = string.Format(log, args);
            }

            DebugWarning(color, combinedLog);
        }

        public static void Error(object log)
        {
            Error(Color.red, log);
        }

        public static void Error(string log, params object[] args)
        {
            Error(Color.red, log, args);
        }

        public static void Error(Color color, string log, params object[] args)
        {
            string combinedLog = log;

            if (args != null && args.Length > 0)
            {
                combinedLog = string.Format(log, args);
            }

            DebugError(color, combinedLog);
        }

        /// <summary>
        /// Pauses the editor only while logging is enabled, so disabling logs also turns off these
        /// breakpoints.
        /// </summary>
        public static void Break()
        {
            if (Debug.unityLogger.logEnabled)
            {
                Debug.Break();
            }
        }

        /// <summary>
        /// Set by VisualDebugger.Awake. Until then, messages reach only the console.
        /// </summary>
        private static VisualDebugger m_visualDebugger = null;
    }
}
