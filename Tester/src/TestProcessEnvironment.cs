/*
 * Checks that CreateProcessEnvironmentVariables derives its three folders from the base directory,
 * and that ClearAppDataOneTime leaves files alone once its marker exists.
 */
using System;
using System.IO;
using ClassLibrary1;
using NUnit.Framework;

namespace Tester
{
	/// <summary>
	/// The start-up helpers of ElveNia and ProgramEditorCLI. The variables are put back afterwards,
	/// because the other fixtures read them.
	/// </summary>
	[TestFixture]
	public class TestProcessEnvironment
	{
		private static readonly string[] Names = { "amosprogram", "amosexamples", "amostutorial" };
		private string[] saved;

		[SetUp]
		public void Setup()
		{
			saved = Array.ConvertAll(Names, Environment.GetEnvironmentVariable);
		}

		[TearDown]
		public void TearDown()
		{
			for (int i = 0; i < Names.Length; i++)
			{
				// Setting a saved null removes the variable, so one that was unset before the test
				// is unset again.
				Environment.SetEnvironmentVariable(Names[i], saved[i]);
			}
		}

		[Test]
		public void VariablesNameTheProgramFolders()
		{
			Su.CreateProcessEnvironmentVariables();
			string program = AppDomain.CurrentDomain.BaseDirectory;
			Assert.AreEqual(program, Environment.GetEnvironmentVariable("amosprogram"));
			// Expects English, so this passes only where the current culture is not Japanese.
			Assert.AreEqual(Path.Combine(program, "Examples", "English"), GetPaths.Examples());
			Assert.AreEqual(Path.Combine(program, "Tutorial", "English"), Environment.GetEnvironmentVariable("amostutorial"));
		}

		[Test]
		public void AppDataIsClearedOnlyOnce()
		{
			// Makes sure the marker exists, clearing the folder only when it did not; the second
			// call finds the marker and returns.
			Su.ClearAppDataOneTime();
			string kept = Su.GetConfigFilesFolder() + "GlobalSeed.config2";
			File.WriteAllText(kept, "seed = 1");
			Su.ClearAppDataOneTime();
			Assert.IsTrue(File.Exists(kept));
		}
	}
}
