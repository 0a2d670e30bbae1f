/*
 * Launches the editor window and routes Trace output into its output pane. Main installs the
 * listener, reads an optional path, builds the editor and shows its form modally; the listener
 * reaches the form through the shared static field.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ZenraraExtensions;
using ClassLibrary1;

namespace ProgramEditorCLI
{
    static class Module1
    {
        static EditorForGeneralUse theEditorForGeneralUse;

        [STAThread]
        public static void Main(string[] commandLine)
        {
            Su.ClearAppDataOneTime();
            MyListener theListener = new MyListener();
            Trace.Listeners.Add(theListener);
            Trace.AutoFlush = true;

            Rr.Init("ScriptEditorCLI");
            // Stays empty unless exactly one argument is given; two or more arguments are ignored.
            string pathToOpen = "";
            if (commandLine.Length == 1)
            {
                pathToOpen = commandLine[0];
            }

            theEditorForGeneralUse = new EditorForGeneralUse(pathToOpen);
            // ShowDialog blocks until the form closes, so Main returns only then.
            theEditorForGeneralUse.TheForm.ShowDialog();
        }

        class MyListener : TraceListener
        {
            public override void Write(string Message)
            {
                theEditorForGeneralUse.TheForm.AppendToOutput(Message);
            }

            public override void WriteLine(string Message)
            {
                // Lines traced before the editor is assigned are dropped.
                if (theEditorForGeneralUse != null)
                {
                    theEditorForGeneralUse.TheForm.AppendToOutput(Message + "\r\n");
                }
            }
        }
    }
}
