/*
 * Tests the editor's Run end to end: a program is written to a temporary .cs file, opened in
 * EditorForGeneralUse and run, and the Output text box is read back.
 */
using System.Diagnostics;
using System.IO;
using NUnit.Framework;
using ZenraraExtensions;

namespace Tester
{
	/// <summary>
	/// Runs programs in the editor as ProgramEditorCLI joins it: a trace listener that appends to
	/// TheForm, then Run.
	/// </summary>
	[TestFixture]
	public class TestEditorForGeneralUse
	{
		private string OutputOfRun(string program)
		{
			string path = Path.Combine(Path.GetTempPath(), "EditorTest.cs");
			File.WriteAllText(path, program);
			EditorForGeneralUse editor = new EditorForGeneralUse(path);
			EditorListener listener = new EditorListener(editor);
			// Added before Run so that the compiled program's Trace calls reach the output pane;
			// removed in finally so a failing run leaves no listener behind for later tests.
			Trace.Listeners.Add(listener);
			try
			{
				editor.TheForm.Run();
			}
			finally
			{
				Trace.Listeners.Remove(listener);
			}
			// Found by control name, searching child controls, because the form keeps its text
			// boxes private.
			return editor.TheForm.Controls.Find("Output", true)[0].Text;
		}

		private class EditorListener : TraceListener
		{
			private readonly EditorForGeneralUse editor;
			public EditorListener(EditorForGeneralUse editor) { this.editor = editor; }
			public override void Write(string message) { editor.TheForm.AppendToOutput(message); }
			/// <summary>
			/// The appended \r\n is what RunShowsTracedLines expects between the lines.
			/// </summary>
			public override void WriteLine(string message) { editor.TheForm.AppendToOutput(message + "\r\n"); }
		}

		[Test]
		public void RunShowsTracedLines()
		{
			string output = OutputOfRun("using System.Diagnostics; class P { static void Main(string[] a) "
				+ "{ Trace.WriteLine(\"first\"); Trace.WriteLine(\"second\"); } }");
			StringAssert.Contains("first\r\nsecond\r\n", output);
		}

		[Test]
		public void CompileErrorShowsInOutput()
		{
			string output = OutputOfRun("class P { static void Main() { int x = \"text\"; } }");
			// CS0029 is the C# code for a failed implicit conversion; Run writes each error's
			// text, which includes it.
			StringAssert.Contains("CS0029", output);
		}
	}
}
