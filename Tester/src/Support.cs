/*
 * Holds the file helpers and the run-and-compare steps for the example programs. Each example's
 * source file under the writeable folder is patched in place by case-insensitive text replacement.
 * It is then either compiled with the framework's vbc or csc compiler and run, or run with Python.
 * Finally the output file in the temp scratch folder is compared with a stored baseline by the
 * output comparer. ReadFile and WriteFile use UTF-16 (Encoding.Unicode) and the "8" variants use
 * UTF-8. A read and its matching write must use the file's own encoding. The version helpers all
 * read the first line of a build-info text file.
 */
using ZenraraRandom;
using ClassLibrary1;

using NUnit.Framework;

using PZenraraOutputComparer;

using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace Tester
{
    class Support
    {
        private const string PythonExePath = "python.exe";

        /// <summary>
        /// Reads the whole file as UTF-16 text; it is paired with WriteFile so that a
        /// replace-in-place keeps the file's encoding.
        /// </summary>
        internal static string ReadFile(string fileName)
        {
            var result = "";
            using (StreamReader sr = new StreamReader(fileName, Encoding.Unicode))
                result = sr.ReadToEnd();
            return result;
        }

        internal static string ReadFile8(string fileName)
        {
            var result = "";
            using (StreamReader sr = new StreamReader(fileName, Encoding.UTF8))
                result = sr.ReadToEnd();
            return result;
        }

        internal static void WriteFile(string fileName, string fileContents)
        {
            using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.Unicode))
                sw.Write(fileContents);
        }

        internal static void WriteFile8(string fileName, string fileContents)
        {
            using (StreamWriter sw = new StreamWriter(fileName, false, Encoding.UTF8))
                sw.Write(fileContents);
        }

        /// <summary>
        /// Regex.Escape makes oldText literal, so "." or "(" match themselves and
        /// "zenraraengine.zenraradir" still matches "ZenraraEngine.ZenraraDir". newText is still a
        /// replacement pattern, so a "$" in it is read as substitution syntax.
        /// </summary>
        internal static string CaseInsensitiveReplace(string originalString, string oldText, string newText)
        {
            return Regex.Replace(originalString, Regex.Escape(oldText), newText, RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Reads the whole file into memory, replaces every match and overwrites the file; a
        /// missing file throws from the reader before anything is written.
        /// </summary>
        internal static void ReplaceInFile8(string fileName, string oldtext, string newtext)
        {
            var contents = ReadFile8(fileName);
            contents = CaseInsensitiveReplace(contents, oldtext, newtext);
            WriteFile8(fileName, contents);
        }

        internal static void ReplaceInFile(string fileName, string oldtext, string newtext)
        {
            var contents = ReadFile(fileName);
            contents = CaseInsensitiveReplace(contents, oldtext, newtext);
            WriteFile(fileName, contents);
        }

		internal static string BuildInfo = @"\\fileserver.example\Archive\ZenraraVersions\BuildInfo.txt";

		public static string[] ReadBuildInfoLines()
		{
			return System.IO.File.ReadAllLines(BuildInfo);
		}

		public static string GetZenraraMajorVersion()
		{
			// The major version is the first line of the build-info file; an empty file makes the
			// [0] index throw.
			return ReadBuildInfoLines()[0];
		}

		public static string GetProductFolder()
		{
			return @"IBM\SPSS\Zenrara\" + GetZenraraMajorVersion();
		}

		public static string GetProductFullPath()
		{
			// Joins ProgramFiles and the product folder with a single backslash, so the result
			// depends on ProgramFiles having no trailing separator.
			return Environment.GetEnvironmentVariable("ProgramFiles") + @"\" + GetProductFolder();
		}

		/// <summary>
		/// Looks for the baseline in the scratch checkout first and falls back to the second root
		/// without checking that it exists. The new output is always the fixed scratch file under
		/// %temp%\ZenraraTemp.
		/// </summary>
		internal static bool CompareToBaseline(string ExampleName)
        {
            // find a file with the same name as the example in subversion
            var existingBaseline = Path.Combine(@"c:\SubversionScratch\a\shared\test\baseline_output\basic", ExampleName) + ".ZenraraOutput";
            if (!File.Exists(existingBaseline))
                existingBaseline = Path.Combine(@"c:\a\shared\test\baseline_output\basic", ExampleName) + ".ZenraraOutput";
            var newOutput = Path.Combine(Environment.GetEnvironmentVariable("temp"), "ZenraraTemp\\ZenraraScratch.ZenraraOutput");
            var aComparer = new ComClassZenraraOutputComparer();

            var matches = false;
            var test = ExampleName.ToLower();
            // The name is lowered first, so "Ex16-D" is also matched; these four examples go
            // through FilesMatchEx with true, which the message reports as reduced precision, and
            // all others need FilesMatch.
            if (test == "ex16-a2e" || test == "ex16-d" || test == "ex16-y" || test == "getstart")
            {
                System.Console.WriteLine("Allowing reduced precision for {0}", ExampleName);
                matches = aComparer.FilesMatchEx(existingBaseline, newOutput, true);
            }
            else
            {
                matches = aComparer.FilesMatch(existingBaseline, newOutput);
            }
            // The comparer is asked for its mismatch description only after a failed match, and
            // the text is printed before false is returned.
            if (!matches)
            {
                var mismatchDescription = aComparer.GetMismatchDescription();
                System.Console.WriteLine("A mismatch occurred. Here is a description of the mismatch.");
                System.Console.WriteLine(mismatchDescription);
            }
            return matches;
        }

		internal static string AMOSDOTNETFOLDER = "v4.0.30319";
		/// <summary>
		/// Patches the example source, compiles it into testing.exe in the program folder, runs it,
		/// and asserts that its output matches the baseline.
		/// </summary>
		public static void GeneralRunVbCs(string ExampleName, string SubFolder, string Extension)
        {
            System.Console.WriteLine("Extension: " + Extension);

            var sourceFileName = Path.Combine(Utility.get_writeable_directory()
                , SubFolder
				, Utility.LanguageName()
				, ExampleName + "." + Extension);
            System.Console.WriteLine("Running file name = " + sourceFileName);

            if (Extension == "vb")
            {
                // VB string literals have no escapes, so a single backslash is written. The C#
                // branch doubles them because "\\" inside a regular C# literal is one backslash;
                // both give the compiled program C:\WRITEABLE\.
                ReplaceInFile(sourceFileName, "ZenraraEngine.ZenraraDir", "\"C:\\WRITEABLE\\\"");
            }
            else
            {
                ReplaceInFile(sourceFileName, "ZenraraEngine.ZenraraDir", "\"C:\\\\WRITEABLE\\\\\"");
            }

            // The compiler comes from the 64-bit framework folder named by AMOSDOTNETFOLDER, which
            // matches the /platform:x64 switch below.
            var compileExeDir = Path.Combine(Environment.GetEnvironmentVariable("WINDIR")
                                    , "Microsoft.NET"
                                    , "Framework64"
									, AMOSDOTNETFOLDER);

            var commandExe = "";
            if (Extension == "vb")
            {
                commandExe = Path.Combine(compileExeDir, "vbc");
            }
            else
            {
                commandExe = Path.Combine(compileExeDir, "csc");
            }

            // The current directory becomes the program folder, so the relative /r: references and
            // testing.exe are found there.
            Directory.SetCurrentDirectory(Utility.GetZenraraProgramPath());

            // WaitForExit makes compilation finish before testing.exe is launched; the compiler's
            // exit code is not checked.
            Process.Start(commandExe, "/platform:x64 /out:testing.exe \""
                + sourceFileName
                + "\" /r:zenrara.enginelib.dll /r:zenrara.dll /r:system.dll"
                ).WaitForExit();

            Process.Start("testing.exe").WaitForExit();

            var result = CompareToBaseline(ExampleName);
            // Assert.IsTrue throws an NUnit assertion failure when the comparison returns false.
            Assert.IsTrue(result, "There was a mismatch in " + ExampleName);
			if (result)
			{
                System.Console.WriteLine("The comparison was good.");
            } else
			{
                System.Console.WriteLine("Output does not match baseline output: " + sourceFileName);
                System.Console.WriteLine("The comparison was bad.");
            }
        }

		/// <summary>
		/// Python counterpart of GeneralRunVbCs: patches the .py source as UTF-8, runs it with
		/// python.exe from PATH, then compares the output.
		/// </summary>
		public static void GeneralRunPython(string ExampleName, string SubFolder)
		{
			var extension = "py";
			var sourceFileName = Path.Combine(Utility.get_writeable_directory()
				, SubFolder
				, Utility.LanguageName()
				, ExampleName + "." + extension);

			System.Console.WriteLine("Running file name = " + sourceFileName);

			// Patch ZenraraDir
			var contents = ReadFile8(sourceFileName);
			// Replaces the environment lookups with literal forward-slash paths, e.g.
			// "c:/writeable/Examples/English" when LanguageName returns English.
			contents = CaseInsensitiveReplace(contents, @"os.getenv(""amosexamples"")", "\"c:/writeable/Examples/" + Utility.LanguageName() + "\"");
			contents = CaseInsensitiveReplace(contents, @"os.getenv(""amostutorial"")", "\"c:/writeable/Tutorial/" + Utility.LanguageName() + "\"");
			WriteFile8(sourceFileName, contents);

			// Remove code to open Windows Explorer
			ReplaceInFile8(sourceFileName, "System.Diagnostics.Process.Start", "#System.Diagnostics.Process.Start");

			Process P = Process.Start(PythonExePath, "\"" + sourceFileName + "\"");
			P.WaitForExit();
			// The run must exit with code 0, and the baseline comparison happens only after that
			// succeeds.
			Assert.Zero(P.ExitCode);

			if (P.ExitCode == 0)
			{
				var result = CompareToBaseline(ExampleName);
				Assert.IsTrue(result, "There was a mismatch in " + ExampleName);
				if (result)
				{
					System.Console.WriteLine("The comparison was good.");
				}
				else
				{
					System.Console.WriteLine("Output does not match baseline output: " + sourceFileName);
					System.Console.WriteLine("The comparison was bad.");
				}
			}
		}

    }
}
