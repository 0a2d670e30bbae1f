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
			TextWriterTraceListener listener = new TextWriterTraceListener(new StringWriter());
			Trace.Listeners.Add(listener);
			try
			{
				listener.Writer = new EditorWriter(editor);
				editor.TheForm.Run();
			}
			finally
			{
				Trace.Listeners.Remove(listener);
			}
			return editor.TheForm.Controls.Find("Output", true)[0].Text;
		}

		private class EditorWriter : StringWriter
		{
			private readonly EditorForGeneralUse editor;
			public EditorWriter(EditorForGeneralUse editor) { this.editor = editor; }
			public override void Write(string value) { editor.TheForm.AppendToOutput(value); }
			public override void WriteLine(string value) { editor.TheForm.AppendToOutput(value + "\r\n"); }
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
			StringAssert.Contains("CS0029", output);
		}
	}
}
