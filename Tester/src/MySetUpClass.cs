/*
 * Prepares the shared environment once, before any test in the Tester namespace runs. It copies
 * source trees into scratch and writeable folders, then copies the English additional examples
 * and, for other languages, that language's additional examples into the writeable Examples folder
 * for the current language. It then removes every .amosp file under c:\writeable, copies the test
 * engine library into the program folder, and finally copies c:\writeable\Examples\<language> into
 * CurrentLanguage. That last step comes after the copies that may fill its source folder.
 */
using Microsoft.VisualBasic.FileIO;
using NUnit.Framework;
using System;
using System.IO;
using System.Linq;
using MRegional = ClassLibrary1.MRegional;

namespace Tester
{
	[SetUpFixture]
	public class MySetUpClass
	{

		[OneTimeSetUp]
		public void RunBeforeAnyTests()
		{
			Utility.CopyToSubversionScratch();
			Utility.CopyToTesting2();
			Utility.copy_to_writeable_folder( "examples" );
			Utility.copy_to_writeable_folder( "tutorial" );
			Console.WriteLine( "From TestContext.Writeline" );
			Console.WriteLine( "CurrentCulture.LCID: " + System.Globalization.CultureInfo.CurrentCulture.LCID );
			Console.WriteLine( "Is culture Japanese: " + MRegional.CurrentCultureIsJapanese() );

			// Copy additional examples from project to writeable folder,
			// where they will be run.
			var additionalExamplesInWriteable = Path.Combine( Utility.get_writeable_directory(),
				"Examples", Utility.LanguageName() );
			// ReSharper disable StringLiteralTypo
			Console.Write( "Copying the English additional examples to " +
				additionalExamplesInWriteable + " ... "
				);
			Utility.CopyTree( "c:\\SubversionScratch\\A\\amosutilities\\Tester1\\AdditionalExamples\\english",
				additionalExamplesInWriteable );
			Console.WriteLine( "Finished" );
			// For a non-English language, the language's folder is copied after the English one
			// into the same destination, so the localized copy is applied last.
			if ( Utility.LanguageName() != "English" )
			{
				Console.WriteLine( "Copying the " + Utility.LanguageName() +
						   " additional examples to the writeable folder" );
				Utility.CopyTree(
					Path.Combine( "c:\\SubversionScratch\\A\\amosutilities\\Tester1\\AdditionalExamples",
						Utility.LanguageName() ),
					additionalExamplesInWriteable );
			}

			// The search covers every subfolder of c:\writeable, including the files just copied,
			// so no .amosp file remains when the examples run.
			string[] amospPaths = Directory.GetFiles("c:\\writeable", "*.amosp", System.IO.SearchOption.AllDirectories );
			foreach ( var amospPath in amospPaths )
			{
				File.Delete( amospPath );
			}

			// ReSharper restore StringLiteralTypo

			string testEngineLocation = Path.Combine( Utility.GetVersionFolderFullPath(), "TestUtilities",
				"Amos.TestEngine.dll" );
			string testEngineDestination = Path.Combine( Utility.GetZenraraProgramPath(), Path.GetFileName( testEngineLocation ) );
			// The overwrite flag is true, so a copy left from an earlier run is replaced instead
			// of making File.Copy throw.
			File.Copy( testEngineLocation, testEngineDestination, true );

			string pathCurrentLanguage = Path.Combine( "c:\\writeable\\Examples", Utility.LanguageName() );
			// This step runs last because it reads the language folder that the steps above fill
			// or update.
			Utility.CopyTree( pathCurrentLanguage, "c:\\writeable\\Examples\\CurrentLanguage" );
		}

		// This method gets called once after all tests in this assembly have run.
		[OneTimeTearDown]
		public void RunAfterAnyTests()
		{
			Console.WriteLine("In RunAfterAnyTests");
		}
	}
}
