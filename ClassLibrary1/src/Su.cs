using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ClassLibrary1
{
	/// <summary>
	/// String, path, folder and message helpers. Paths are Windows paths: both \ and / separate
	/// folders, names are compared without regard to case, and results are written with \.
	/// </summary>
	public static class Su
	{
		private static readonly char[] Separators = { '\\', '/' };

		/// <summary>
		/// Sets, for this process only, the variables that name the program folder and its
		/// examples and tutorial folders, taken from the folder the program runs from.
		/// </summary>
		public static void CreateProcessEnvironmentVariables()
		{
			string program = AppDomain.CurrentDomain.BaseDirectory;
			string language = MRegional.CurrentCultureIsJapanese() ? "Japanese" : "English";
			Environment.SetEnvironmentVariable("amosprogram", program);
			Environment.SetEnvironmentVariable("amosexamples", Path.Combine(program, "Examples", language));
			Environment.SetEnvironmentVariable("amostutorial", Path.Combine(program, "Tutorial", language));
		}

		/// <summary>
		/// Empties the application's data folder the first time it runs for that folder; a marker
		/// file left in the folder keeps later starts from clearing it again.
		/// </summary>
		public static void ClearAppDataOneTime()
		{
			string folder = GetConfigFilesFolder();
			string marker = folder + "AppDataCleared.txt";
			if (File.Exists(marker))
			{
				return;
			}
			if (Directory.Exists(folder))
			{
				Directory.Delete(folder, true);
			}
			Directory.CreateDirectory(folder);
			File.WriteAllText(marker, DateTime.Now.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// The folder of the configuration files, ending with a separator so that a file name can be
		/// appended.
		/// </summary>
		public static string GetConfigFilesFolder()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zenrara")
				+ Path.DirectorySeparatorChar;
		}

		public static void MakeDirectory(string path)
		{
			Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Returns column col of a, from row firstRow to the last row.
		/// </summary>
		public static double[] ExtractVector(float[,] a, int firstRow, int col)
		{
			double[] result = new double[a.GetLength(0) - firstRow];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = a[firstRow + i, col];
			}
			return result;
		}

		/// <summary>
		/// True only for a plain zero: zero digits with an optional decimal separator of the current
		/// culture and an optional exponent. Example: "0", ".0", "0e-1"; not "a0.0" or " 0".
		/// </summary>
		public static bool IsZero(string s)
		{
			string sep = Regex.Escape(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			return Regex.IsMatch(s, "^(0+(" + sep + "0*)?|" + sep + "0+)([eE][+-]?[0-9]+)?$");
		}

		/// <summary>
		/// name itself when it is rooted, else name joined to basePath.
		/// Example: ("xx", "c:\a") gives "c:\a\xx".
		/// </summary>
		public static string AbsolutePath(string name, string basePath)
		{
			if (IsRooted(name))
			{
				return name;
			}
			return basePath.TrimEnd(Separators) + "\\" + name;
		}

		/// <summary>
		/// fullPath relative to the folder basePath, going up with ..\ where needed; fullPath itself
		/// when the two share no root. Example: ("c:\a\b\x.txt", "c:\a") gives "b\x.txt".
		/// </summary>
		public static string RelativePath(string fullPath, string basePath)
		{
			string[] full = Split(fullPath);
			string[] folder = Split(basePath);
			int common = 0;
			while (common < full.Length && common < folder.Length
				&& string.Equals(full[common], folder[common], StringComparison.OrdinalIgnoreCase))
			{
				common++;
			}
			if (common == 0)
			{
				return fullPath;
			}
			List<string> parts = new List<string>();
			for (int i = common; i < folder.Length; i++)
			{
				parts.Add("..");
			}
			for (int i = common; i < full.Length; i++)
			{
				parts.Add(full[i]);
			}
			return string.Join("\\", parts);
		}

		/// <summary>
		/// fullPath relative to the current folder when it lies inside it, else fullPath unchanged.
		/// </summary>
		public static string RelativeOrAbsolutePath(string fullPath)
		{
			string relative = RelativePath(fullPath, Directory.GetCurrentDirectory());
			if (IsRooted(relative) || relative.StartsWith(".."))
			{
				return fullPath;
			}
			return relative;
		}

		/// <summary>
		/// Read from ZenraraProgram, the variable whose development value Utility also checks.
		/// </summary>
		public static bool OnDevelopmentMachine()
		{
			return string.Equals(Environment.GetEnvironmentVariable("ZenraraProgram"), @"c:\a\zenrara40",
				StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Access 2007 registers the ACE 12 OLE DB provider, which is what reading Access files needs.
		/// </summary>
		public static bool IsAccess2007Installed()
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("Microsoft.ACE.OLEDB.12.0"))
			{
				return key != null;
			}
		}

		public static DialogResult WinformsMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, caption, buttons, icon);
		}

		public static DialogResult WinformsMessageBox(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(text, Rr.AppName, buttons, icon);
		}

		public static void WinformsStandardMessageBox(string text)
		{
			MessageBox.Show(text, Rr.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private static bool IsRooted(string path)
		{
			return path.Length > 0 && Array.IndexOf(Separators, path[0]) >= 0
				|| path.Length > 1 && path[1] == ':';
		}

		private static string[] Split(string path)
		{
			return path.TrimEnd(Separators).Split(Separators);
		}
	}
}
