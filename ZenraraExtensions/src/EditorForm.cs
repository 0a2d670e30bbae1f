using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;

namespace ZenraraExtensions
{
	/// <summary>
	/// The editor window: the program text above, the output pane below, and Save and Run buttons.
	/// Run compiles the text in-process for the file's language and calls its entry point, so
	/// whatever the program traces reaches the output pane through the listener that the host adds.
	/// </summary>
	public class EditorForm : Form
	{
		private readonly TextBox programText = NewTextBox("ProgramText", false);
		private readonly TextBox output = NewTextBox("Output", true);
		private string path;

		public EditorForm(string pathToOpen)
		{
			SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			split.Panel1.Controls.Add(programText);
			split.Panel2.Controls.Add(output);
			ToolStrip tools = new ToolStrip();
			tools.Items.Add("Save", null, (sender, e) => Save());
			tools.Items.Add("Run", null, (sender, e) => Run());
			Controls.Add(split);
			Controls.Add(tools);
			Size = new Size(800, 600);
			path = pathToOpen;
			if (path != "")
			{
				programText.Text = File.ReadAllText(path);
			}
			SetTitle();
		}

		public void AppendToOutput(string text)
		{
			output.AppendText(text);
		}

		/// <summary>
		/// Writes the text to the file; without a file, asks where to save it first.
		/// </summary>
		public void Save()
		{
			if (path == "")
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					if (dialog.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					path = dialog.FileName;
				}
			}
			File.WriteAllText(path, programText.Text);
			SetTitle();
		}

		/// <summary>
		/// Compiles the text with the compiler of the file's language (C# without a file), with TRACE
		/// defined, and calls its entry point. Compiler errors and exceptions go to the output pane.
		/// </summary>
		public void Run()
		{
			string extension = Path.GetExtension(path);
			string language = extension != "" && CodeDomProvider.IsDefinedExtension(extension)
				? CodeDomProvider.GetLanguageFromExtension(extension) : "CSharp";
			CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll" })
			{
				GenerateExecutable = true,
				GenerateInMemory = true,
				CompilerOptions = "/define:TRACE"
			};
			CompilerResults results;
			using (CodeDomProvider provider = CodeDomProvider.CreateProvider(language))
			{
				results = provider.CompileAssemblyFromSource(parameters, programText.Text);
			}
			if (results.Errors.HasErrors)
			{
				foreach (CompilerError error in results.Errors)
				{
					AppendToOutput(error + "\r\n");
				}
				return;
			}
			MethodInfo entry = results.CompiledAssembly.EntryPoint;
			try
			{
				entry.Invoke(null, entry.GetParameters().Length == 0 ? null : new object[] { new string[0] });
			}
			catch (TargetInvocationException e)
			{
				AppendToOutput(e.InnerException + "\r\n");
			}
		}

		private void SetTitle()
		{
			Text = Rr.AppName + (path == "" ? "" : " - " + path);
		}

		private static TextBox NewTextBox(string name, bool readOnly)
		{
			return new TextBox
			{
				Name = name,
				Multiline = true,
				ReadOnly = readOnly,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				AcceptsTab = true,
				Dock = DockStyle.Fill,
				Font = new Font(FontFamily.GenericMonospace, 10)
			};
		}
	}
}
