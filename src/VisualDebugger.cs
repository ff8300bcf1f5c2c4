/*
 * Shows an on-screen panel of recent messages sent through Debugger. Awake creates the queue and
 * color table and registers the instance, and each message is then stored as text in a queue
 * capped at 50 entries. OnGUI draws a toggle and, while it is on, lists the stored messages newest
 * first, each in its severity's color.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CommonFramework
{
    public class VisualDebugger : MonoBehaviour
    {
        public void Log(object log)
        {
            SetLog(LogType.Log, log);
        }

        public void Warning(object log)
        {
            SetLog(LogType.Warning, log);
        }

        public void Error(object log)
        {
            SetLog(LogType.Error, log);
        }

        private void SetLog(LogType logType, object log)
        {
            m_logQueue.Enqueue(new VisualLog(logType, log));

            // The cap is checked after enqueuing, so the 51st message pushes out the oldest and
            // the count stays at 50.
            if (MAX_LOG_COUNT < m_logQueue.Count)
            {
                m_logQueue.Dequeue();
            }
        }

        private void Awake()
        {
            m_logQueue = new Queue<VisualLog>();

            m_logColor = new Dictionary<LogType, Color>();
            m_logColor.Add(LogType.Log, Color.cyan);
            m_logColor.Add(LogType.Warning, Color.yellow);
            m_logColor.Add(LogType.Error, Color.red);

            // Registration makes Debugger forward here. A later instance's Awake replaces this one
            // as the target.
            Debugger.Init(this);
        }

        private void OnGUI()
        {
            if (Debug.unityLogger.logEnabled)
            {
                m_isOn = GUILayout.Toggle(m_isOn, "Visual Debugger");

                if (m_isOn)
                {
                    // The scroll view spans the full screen width, and its position is kept
                    // between frames in m_scrollPosition.
                    m_scrollPosition = GUILayout.BeginScrollView(m_scrollPosition, GUILayout.Width(Screen.width));
                    List<VisualLog> logList = new List<VisualLog>(m_logQueue);
                    // The queue holds the oldest entry first, so a reversed copy puts the newest
                    // message at the top without changing the queue.
                    logList.Reverse();

                    for (int i = 0; i < logList.Count; i++)
                    {
                        // Only Log, Warning and Error are ever queued, and all three have entries
                        // in m_logColor, so the lookup finds a color.
                        GUI.contentColor = m_logColor[logList[i].LogType];
                        GUILayout.Label(logList[i].Log);
                    }

                    GUILayout.EndScrollView();
                }
            }
        }

        private class VisualLog
        {
            public VisualLog(LogType logType, object log)
            {
                m_logType = logType;
                // The text is captured at log time, so later changes to the object don't alter the
                // panel; a null log gives empty text.
                m_log = $"{log}";
            }

            public LogType LogType
            {
                get
                {
                    return m_logType;
                }
            }

            public string Log
            {
                get
                {
                    return m_log;
                }
            }

            private LogType m_logType = LogType.Log;

            private string m_log = string.Empty;
        }

        private const int MAX_LOG_COUNT = 50;
        private Queue<VisualLog> m_logQueue = null;
        private Dictionary<LogType, Color> m_logColor = null;
        private Vector2 m_scrollPosition = Vector2.zero;
        private bool m_isOn = false;
    }
}
