using System;
using System.IO;
using NUnit.Framework;

/// <summary>
/// The copies that MySetUpClass makes, through Tester's Utility and, since TesterPlugin compiles
/// this file too, through TesterPlugin's. It stands outside namespace Tester, so neither
/// MySetUpClass runs for it.
/// Each test works in a new empty working folder, because the copies' paths are relative to it.
/// </summary>
[TestFixture]
public class TestUtility
{
	// The variables by which Tester's and TesterPlugin's Utility tell a development machine.
	private static readonly string[] Names = { "ZenraraProgram", "AmosProgram" };
	private string savedFolder;
	private string[] savedPrograms;

	[SetUp]
	public void Setup()
	{
		savedFolder = Directory.GetCurrentDirectory();
		savedPrograms = Array.ConvertAll(Names, Environment.GetEnvironmentVariable);
		Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
	}

	[TearDown]
	public void TearDown()
	{
		string folder = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(savedFolder);
		for (int i = 0; i < Names.Length; i++)
		{
			Environment.SetEnvironmentVariable(Names[i], savedPrograms[i]);
		}
		Directory.Delete(folder, true);
	}

	[Test]
	public void CopyTreeMakesANewDestination()
	{
		Directory.CreateDirectory("English");
		File.WriteAllText("English/Ex01.amw", "model");
		Utility.CopyTree("English", "CurrentLanguage");
		Assert.AreEqual("model", File.ReadAllText("CurrentLanguage/Ex01.amw"));
	}

	[Test]
	public void ScratchCopyOnADevelopmentMachineTakesAllOfAdditionalExamples2()
	{
		Environment.SetEnvironmentVariable("ZenraraProgram", @"c:\a\zenrara40");
		Environment.SetEnvironmentVariable("AmosProgram", @"c:\a\amos40");
		foreach (string folder in new[] { "A/amosutilities/Tester1/AdditionalExamples", "A/amosutilities/Tester1/AdditionalExamples2/R",
			"a/amosutilities/testing2", "a/shared/test/baseline_output" })
		{
			Directory.CreateDirectory("C:/" + folder);
		}
		File.WriteAllText("C:/A/amosutilities/Tester1/AdditionalExamples2/Ex01.amw", "model");
		Utility.CopyToSubversionScratch();
		Assert.IsTrue(File.Exists("C:/subversionscratch/A/amosutilities/Tester1/AdditionalExamples2/Ex01.amw"));
	}
}
