/*
 * Checks the debugging components by what they print: each test redirects standard output to a
 * StringWriter, runs code, and compares the lines with what the stub engine should print for
 * console logging, the message panel, gizmos, Break and a disabled logger.
 */
using System;
using System.IO;
using CommonFramework;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    // One class, so the tests that share Debugger's static state and the console run one at a time.
    public class DebuggerTests
    {
        [Fact]
        public void ConsoleLoggingWritesEachLevelWithItsMessage()
        {
            string[] lines = Capture(() =>
            {
                // Without arguments braces stay literal; with arguments the text is formatted, so
                // 1 and 2 fill the placeholders.
                Debugger.Log("state {open}");
                Debugger.Warning("{0} of {1}", 1, 2);
                Debugger.Warning("{ready}");
                Debugger.Error(Color.cyan, "failed {disk}");
            });

            // FFEB04FF is Color.yellow in hex: 0.92156863 × 255 rounds to 235, EB, and 0.015686275
            // × 255 to 4, 04.
            Assert.Equal(new[]
            {
                "Log: <color=#FFFFFFFF>state {open}</color>",
                "Warning: <color=#FFEB04FF>1 of 2</color>",
                "Warning: <color=#FFEB04FF>{ready}</color>",
                "Error: <color=#00FFFFFF>failed {disk}</color>"
            }, lines);
        }

        [Fact]
        public void PanelDrawsTheLastFiftyMessagesNewestFirstOnceToggled()
        {
            VisualDebugger visualDebugger = new VisualDebugger();
            Program.Send(visualDebugger, "Awake");
            Debugger.Log((object)null);
            Debugger.Log("first");
            Debugger.Warning("second");
            Debugger.Error("third");

            Assert.Equal(new[] { "Toggle Visual Debugger False" }, Capture(() => Program.Send(visualDebugger, "OnGUI")));

            GUI.click = "Visual Debugger";
            // Newest first: the null message is expected as an empty label, and log entries in
            // cyan in the panel.
            Assert.Equal(new[]
            {
                "Toggle Visual Debugger True",
                "Label RGBA(1.000, 0.000, 0.000, 1.000) third",
                "Label RGBA(1.000, 0.922, 0.016, 1.000) second",
                "Label RGBA(0.000, 1.000, 1.000, 1.000) first",
                "Label RGBA(0.000, 1.000, 1.000, 1.000) "
            }, Capture(() => Program.Send(visualDebugger, "OnGUI")));

            // 48 more messages make 52 in all; the panel is expected to keep 50, so one toggle
            // line plus 50 labels gives 51 lines, with message 51 first and the null and first
            // messages gone.
            for (int i = 4; i <= 51; i++)
            {
                Debugger.Log("message {0}", i);
            }

            string[] lines = Capture(() => Program.Send(visualDebugger, "OnGUI"));
            Assert.Equal(51, lines.Length);
            Assert.Equal("Label RGBA(0.000, 1.000, 1.000, 1.000) message 51", lines[1]);
            Assert.Equal("Label RGBA(1.000, 0.922, 0.016, 1.000) second", lines[50]);
        }

        [Fact]
        public void GizmosDrawTheFacingRayAndSphereOfTheRadius()
        {
            GizmoDebugger gizmoDebugger = new GizmoDebugger();
            gizmoDebugger.transform.position = new Vector3(1.0f, 2.0f, 3.0f);
            gizmoDebugger.transform.forward = new Vector3(3.0f, 0.0f, 4.0f);
            Program.Set(gizmoDebugger, "m_sphereRadius", 2.0f);
            Program.Set(gizmoDebugger, "m_lookAtColor", Color.red);
            Program.Set(gizmoDebugger, "m_sphereColor", Color.cyan);

            // Forward (3, 0, 4) has length 5, so its unit vector (0.6, 0, 0.8) times 2, the radius
            // set above, gives the expected ray (1.2, 0, 1.6).
            Assert.Equal(new[]
            {
                "DrawRay (1.00, 2.00, 3.00) (1.20, 0.00, 1.60) RGBA(1.000, 0.000, 0.000, 1.000)",
                "DrawWireSphere (1.00, 2.00, 3.00) 2 RGBA(0.000, 1.000, 1.000, 1.000)"
            }, Capture(() => Program.Send(gizmoDebugger, "OnDrawGizmos")));
        }

        [Fact]
        public void BreakPausesTheEditor()
        {
            Assert.Equal(new[] { "Break" }, Capture(Debugger.Break));
        }

        [Fact]
        public void NothingIsPrintedWhileTheLoggerIsDisabled()
        {
            // The stub's Debug methods ignore this flag, so empty output means nothing reached
            // them; finally restores it for the other tests.
            Debug.unityLogger.logEnabled = false;
            try
            {
                Assert.Empty(Capture(() =>
                {
                    Debugger.Log("hidden");
                    Debugger.Warning("hidden");
                    Debugger.Error("hidden");
                    Program.Send(new VisualDebugger(), "OnGUI");
                    Program.Send(new GizmoDebugger(), "OnDrawGizmos");
                    Debugger.Break();
                }));
            }
            finally
            {
                Debug.unityLogger.logEnabled = true;
            }
        }

        private static string[] Capture(Action action)
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            action();
            // Removing empty entries drops the blank after the final newline, and gives an empty
            // array when nothing was printed.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
