/*
 * Prepares the file system for NUnit test runs of the application and runs its example and
 * self-test routines as tests. Utility holds static helpers that read environment variables and
 * the computer name to choose source folders and a language, and that copy folder trees, mostly
 * only where the destination is missing. MySetUpClass calls these helpers in a fixed order before
 * the fixtures in the Tester namespace. It copies working copies into a scratch folder, then into
 * c:/testing2 and c:\writeable, then copies language-specific examples into
 * Examples\CurrentLanguage. TP1 and TP2 each start the application once per fixture on an STA
 * thread, run every test against that one shared instance, and shut it down after the last test.
 */
using System;
using NUnit.Framework;
using Amos;
using ClassLibrary1;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

/// <summary>
/// Static helpers shared by the setup fixture and the tests; every path is either a fixed Windows
/// path or built from environment variables and the computer name.
/// </summary>
class Utility
{
    /// <summary>
    /// Cached answer of ForceEnglish; meaningful only after ForceEnglish_beenHere becomes true, and
    /// left at its default false when the status folder was missing.
    /// </summary>
    static bool ForceEnglish_result;
    /// <summary>
    /// Set once the status folder has been checked, so the file test, console output and any
    /// message box happen at most once per process.
    /// </summary>
    static bool ForceEnglish_beenHere = false;
    /// <summary>
    /// Returns whether the force-english marker file exists in the status folder under the folder
    /// named by AmosVersionsCurrent. On the development machine it returns false at once without
    /// caching; elsewhere the first call decides and every later call returns the cached result.
    /// </summary>
    public static bool ForceEnglish()
    {
        // Checked before the cache, so on this machine the file system is never consulted.
        if (Su.OnDevelopmentMachine())
        {
            return false;
        }

        if(!ForceEnglish_beenHere)
        {
            // For example, with AmosVersionsCurrent set to D:\V the folder is D:\V\status and the
            // marker file is D:\V\status\force-english.txt.
            string folder = Environment.GetEnvironmentVariable("AmosVersionsCurrent") + "\\status";
            string filename = folder + "\\force-english.txt"; //name of file for forcing English
            if (System.IO.Directory.Exists(folder))
            {
                ForceEnglish_result = File.Exists(filename);
                if(ForceEnglish_result)
                {
                    Console.Write("The file, " + filename + ", exists");
                }
                else
                {
                    Console.Write("The file, " + filename + ", does not exist");
                }
            }
            else
            {
                // A missing folder is reported rather than thrown: the result stays false, and
                // because beenHere is still set below, the check is not repeated on later calls.
                string msg = "The directory, " + folder + ", does not exist.";
                Console.WriteLine(msg);
                // MessageBox.Show blocks until the dialog is dismissed, so the run waits here when
                // the folder is missing.
                MessageBox.Show(msg);
            }
            ForceEnglish_beenHere = true;

        }

        return ForceEnglish_result;
    } //ForceEnglish

    /// <summary>
    /// Returns folder\fileName after creating the folder and seeding the file from the examples
    /// folder only when it is not already there; an existing file is kept as is and its path
    /// returned. File.Copy throws if the examples folder has no file of that name.
    /// </summary>
    static string CreateFileInFolder(string folder, string fileName)
    {
        string result = Path.Combine(folder, fileName);

        Su.MakeDirectory(folder);
        string examples = GetPaths.Examples();
        if (!File.Exists(result))
            File.Copy(Path.Combine(examples, fileName), result);
        return result;
    }
    public static string CreateFileInWriteable(string fileName)
    {
        // The target is Examples\CurrentLanguage under the directory
        // ForTesting.GetWriteableDirectory returns; plain concatenation is used, so that value
        // must end with a separator.
        return CreateFileInFolder(ForTesting.GetWriteableDirectory() + "Examples\\CurrentLanguage", fileName);
    }

    /// <summary>
    /// Evaluated once when Utility is first used, from the culture current at that moment. Tests
    /// guarded by it simply return when the separator is not a period (for example a comma), so
    /// NUnit records them as passed without running the check.
    /// </summary>
    internal static bool decimalPeriod = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".";

    /// <summary>
    /// Always ends with a backslash, so a subfolder name can be appended by concatenation or
    /// Path.Combine.
    /// </summary>
    internal static string get_writeable_directory()
    {
        return "c:\\writeable\\";
    }
    /// <summary>
    /// Same path as get_writeable_directory with each backslash doubled.
    /// </summary>
    internal static string get_writeable_directory_double_slash()
    {
        return "c:\\\\writeable\\\\";
    }
    /// <summary>
    /// Returns null when the variable is unset. Windows environment variable names are not
    /// case-sensitive, so this reads the same variable as IsRunningOnDevelopmentMachine.
    /// </summary>
    internal static string GetAmosProgramPath()
    {
        return Environment.GetEnvironmentVariable("amosprogram");
    }
    internal static string ThisComputerName()
    {
        return Environment.GetEnvironmentVariable("COMPUTERNAME");
    }
    /// <summary>
    /// Case-insensitive: both sides are upper-cased, so abc matches ABC.
    /// </summary>
    internal static bool ThisComputerIs(string someComputerName)
    {
        return ThisComputerName().ToUpper() == someComputerName.ToUpper();
    }
    /// <summary>
    /// For example, a computer named LAB-JP lower-cases to lab-jp and matches; LABJP does not,
    /// because the hyphen is required.
    /// </summary>
    internal static bool ComputerNameSuffixIsJp()
    {
        return ThisComputerName().ToLower().EndsWith("-jp");
    }
    /// <summary>
    /// True for either of two fixed computer names or for any name ending in -jp.
    /// </summary>
    internal static bool ThisComputerIsJapanese()
    {
        return ThisComputerIs("JPTEST60") || ThisComputerIs("2000-JA") || ComputerNameSuffixIsJp();
    }
    /// <summary>
    /// The returned word is used as a folder name under Examples, so it must match the subfolder
    /// names in the example source trees.
    /// </summary>
    internal static string LanguageName()
    {
        if(ThisComputerIsJapanese())
        {
            return "Japanese";
        }
        else
        {
            return "English";
        }
    }

    /// <summary>
    /// Case-insensitive prefix test; names such as Build-7 or BUILDX both count.
    /// </summary>
    internal static bool IsBuildMachine()
    {
        return ThisComputerName().ToLower().StartsWith("build");
    }
    /// <summary>
    /// Copies the whole tree of SourcePath into DestinationPath, overwriting files of the same name
    /// and keeping destination files that have no counterpart. The directory loop finishes before
    /// the file loop starts, so every target folder exists before any file is copied into it. Order
    /// within each loop is unspecified, which does not matter because CreateDirectory also creates
    /// missing parents and each file copy is independent.
    /// </summary>
    internal static void CopyTree(string SourcePath, string DestinationPath)
    {
        Directory.CreateDirectory(DestinationPath);
        System.Threading.Tasks.Parallel.ForEach
        (Directory.GetDirectories(SourcePath, "*.*", SearchOption.AllDirectories), dirPath =>
         {
             // Maps each path by replacing the SourcePath text with DestinationPath, which relies
             // on the enumerated paths starting with SourcePath exactly as passed; with source
             // C:\S and destination D:\T, C:\S\a\b becomes D:\T\a\b.
             Directory.CreateDirectory(dirPath.Replace(SourcePath, DestinationPath));
         } );
        System.Threading.Tasks.Parallel.ForEach
        (Directory.GetFiles(SourcePath, "*.*", SearchOption.AllDirectories), newPath =>
        {
            // Overwrite is true, so when CopyTree is called twice onto one destination, the second
            // tree's files replace same-named files from the first.
            File.Copy(newPath, newPath.Replace(SourcePath, DestinationPath), true);
        } );
    }
    /// <summary>
    /// Copies the named subfolder of the program folder, or of a fixed distribution folder on a
    /// build machine, into c:\writeable; for example, examples goes to c:\writeable\examples.
    /// </summary>
    internal static void copy_to_writeable_folder(string subfolder)
    {
        string source_folder = IsBuildMachine() ? Path.Combine(@"c:\a\amosdistrib", subfolder) : Path.Combine(GetAmosProgramPath(), subfolder);
        string destination_folder = Path.Combine(get_writeable_directory(), subfolder);
        // Any existing destination, even one left incomplete by an earlier run, is kept unchanged;
        // the folder must be deleted to force a fresh copy.
        if(Directory.Exists(destination_folder))
        {
            Console.WriteLine(destination_folder + " already exists. Its contents will not be changed.");
            return;
        }
        CopyTree(source_folder, destination_folder);
    }
    internal static string GetVersionFolderFullPath()
    {
        return System.Environment.GetEnvironmentVariable("AmosVersionsCurrent");
    }
    /// <summary>
    /// Requires the AmosProgram variable to be set, since ToLower is called on its value; the
    /// comparison with the one fixed path is case-insensitive.
    /// </summary>
    internal static bool IsRunningOnDevelopmentMachine()
    {
        return Environment.GetEnvironmentVariable("AmosProgram").ToLower() == "c:\\a\\amos40";
    }
    /// <summary>
    /// Fills C:/subversionscratch with the folders that later setup steps read from, skipping each
    /// copy whose destination already exists. The extra development-machine copy checks its own
    /// nested destination, so it still runs when its parent folder was copied earlier without it.
    /// </summary>
    internal static void CopyToSubversionScratch()
    {
        CopyToSubversionScratch_Sub("A/amosutilities/Tester1/AdditionalExamples");
        CopyToSubversionScratch_Sub("A/amosutilities/Tester1/AdditionalExamples2");
        if(IsRunningOnDevelopmentMachine())
        {
            string source = "C:/A/amosutilities/Tester1/AdditionalExamples2/R";
            string destination = "C:/subversionscratch/A/amosutilities/Tester1/AdditionalExamples2/R";
            if(!Directory.Exists(destination))
            {
                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source, destination);
            }
            
        }
        // testing2 must be in the scratch folder before CopyToTesting2 runs, because that method
        // copies from there.
        CopyToSubversionScratch_Sub("a/amosutilities/testing2");
        CopyToSubversionScratch_Sub("a/shared/test/baseline_output");
    }
    /// <summary>
    /// Copies one relative folder to the same relative place under C:/subversionscratch, reading
    /// from the local C: drive on the development machine and from a network share otherwise.
    /// </summary>
    internal static void CopyToSubversionScratch_Sub(string subFolder)
    {
        string source;
        if(IsRunningOnDevelopmentMachine())
        {
            source = "C:/" + subFolder; //path of folder of working copies
        }
        else
        {
            // Builds a UNC path whose server name is build followed by the AMOS_VERSION value;
            // with that value X and subFolder a/shared/test/baseline_output, the source is
            // \\buildX\c\a/shared/test/baseline_output.
            source = "\\\\build" + Environment.GetEnvironmentVariable("AMOS_VERSION") + "\\c\\" + subFolder;
        }
        string destination = "C:/subversionscratch/" + subFolder;
        // Only an absent destination is copied; CopyDirectory copies the whole tree and throws if
        // the source cannot be found.
        if(!Directory.Exists(destination))
        {
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source, destination);
        }
    }

    /// <summary>
    /// Reads from the scratch copy made by CopyToSubversionScratch, so it must run after that
    /// method. The copy to c:/testing2 happens only once, but TestOutput is cleared on every call.
    /// </summary>
    internal static void CopyToTesting2()
    {
        string source = "C:/subversionscratch/a/amosutilities/testing2";
        string destination = "c:/testing2";
        if(!Directory.Exists(destination))
        {
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source, destination);
            // The output folder is created right after the first copy; if c:/testing2 already
            // exists, TestOutput must already exist as well, or GetFiles below throws.
            Su.MakeDirectory(destination + "/TestOutput");

        }
        var di = new DirectoryInfo("c:/testing2/TestOutput");
        // Deletes only files directly inside TestOutput; subfolders and their contents are kept.
        foreach(FileInfo f in di.GetFiles())
        {
            f.Delete();
        }
    }

} //class Utility


namespace Tester
{
    class Utilities
    {
    }


    /// <summary>
    /// NUnit runs the OneTimeSetUp of a SetUpFixture once before any fixture in its namespace, here
    /// TP1 and TP2, and runs its OneTimeTearDown after all of them.
    /// </summary>
    [SetUpFixture]
    public class MySetUpClass
    {

        [OneTimeSetUp]
        public void RunBeforeAnyTests()
        {
            Utility.CopyToSubversionScratch();
            Utility.CopyToTesting2();
            Utility.copy_to_writeable_folder("examples");
            Utility.copy_to_writeable_folder("tutorial");

            Console.WriteLine("From TestContext.Writeline");
            Console.WriteLine("CurrentCulture.LCID: " + System.Globalization.CultureInfo.CurrentCulture.LCID.ToString());



            Console.WriteLine("Is culture Japanese: " + MRegional.CurrentCultureIsJapanese().ToString());

            // On a machine ThisComputerIsJapanese accepts, this is c:\writeable\Examples\Japanese;
            // otherwise it is c:\writeable\Examples\English. Windows paths are not case-sensitive,
            // so this lies inside the examples folder copied just above.
            string additionalExamplesInWriteable = System.IO.Path.Combine(Utility.get_writeable_directory(), "Examples", Utility.LanguageName());
            Console.Write("Copying the English additional examples to " + additionalExamplesInWriteable + " ... ");

            // The English files are always copied first, so a non-English machine starts from the
            // full English set.
            Utility.CopyTree("c:\\SubversionScratch\\A\\amosutilities\\Tester1\\AdditionalExamples\\english", additionalExamplesInWriteable);
            Console.WriteLine("Finished");

            if (Utility.LanguageName() != "English")
            {
                Console.WriteLine("Copying the " + Utility.LanguageName() + " additional examples to the writeable folder");
                // Copied onto the same destination with overwrite, so language files replace
                // English files with the same relative path, and English files without a
                // counterpart remain.
                Utility.CopyTree(System.IO.Path.Combine(@"c:\SubversionScratch\A\amosutilities\Tester1\AdditionalExamples", Utility.LanguageName()), additionalExamplesInWriteable);
            }

            {
                // Every .amosp file anywhere under c:\writeable is deleted, including any brought
                // in by the copy steps above.
                string[] amospPaths = System.IO.Directory.GetFiles(@"c:\writeable", "*.amosp", System.IO.SearchOption.AllDirectories);
                foreach (string amospPath in amospPaths)
                {
                    System.IO.File.Delete(amospPath);
                }
            }



            {
                //Copy the Amos.TestEngine.dll to the runtime in order to make sure that the current version is tested.
                string source_file = System.IO.Path.Combine(Utility.GetVersionFolderFullPath(), "TestUtilities", "Amos.TestEngine.dll");
                string dest_folder = Utility.GetAmosProgramPath();
                string dest_file = System.IO.Path.Combine(dest_folder, System.IO.Path.GetFileName(source_file));
                // Overwrite is true, so the program folder always receives this copy; the call
                // throws if that folder cannot be written.
                System.IO.File.Copy(source_file, dest_file, true);
            }

            // Last step: the language folder just assembled is copied to CurrentLanguage, the
            // folder CreateFileInWriteable uses. Same-named files there are replaced, and extra
            // files already present are kept.
            Utility.CopyTree(System.IO.Path.Combine("c:\\writeable\\Examples", Utility.LanguageName()), "c:\\writeable\\Examples\\CurrentLanguage");


        }
        [OneTimeTearDown]
        public void RunAfterAnyTests()
        {
            Console.WriteLine("In RunAfterAnyTests");
        }

    } //class

    /// <summary>
    /// The fixture runs on a single-threaded apartment thread, which Windows Forms UI code needs.
    /// The application is started once for the whole fixture, so all its tests share one instance
    /// and its state, including files opened by earlier tests.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class TP1
    {
        [OneTimeSetUp]
        public void OneTimeSetUp ()
        {
            MainClass.Commence(new string[] { "" }, false);
        }
        [OneTimeTearDown]
        public void OneTimeTearDown()
        {
            // Closes the application started in OneTimeSetUp, after the last test of this fixture.
            Pd.FileExit();
        }
        [SetUp]
        public void Setup() { }
        [TearDown]
        public void TearDown() { }

        [Test]
        public void DoExperimental()
        {
            // When decimalPeriod is false the test calls nothing and returns; see the note on that
            // field.
            if (Utility.decimalPeriod)
            {
                ModuleBayesian.DoExperimental();
            }
        }

        [Test]
        public void DoBayesSelfTest_Ex34a()
        {
            if (Utility.decimalPeriod)
            {
                ModuleBayesian.DoBayesSelfTest_Ex34a();
            }
        }
        [Test]
        public void DoBayesSelfTest_Ex34b()
        {
            // Unlike Ex34a, this test runs under any decimal separator.
            ModuleBayesian.DoBayesSelfTest_Ex34b();
        }




        [Test]
        public void DoBayesSelfTest_Ex35a()
        {
            if (Utility.decimalPeriod)
            {
                ModuleBayesian.DoBayesSelfTest_Ex35a();
            }
        }
        [Test]
        public void DoBayesSelfTest_Ex35b()
        {
            ModuleBayesian.DoBayesSelfTest_Ex35b();
        }
        [Test]
        public void DoBayesSelfTest_Ex35c()
        {
            ModuleBayesian.DoBayesSelfTest_Ex35c();
        }


        [Test]
        public void DoBayesSelfTest_Ex36a()
        {
            if (Utility.decimalPeriod)
            {
                ModuleBayesian.DoBayesSelfTest_Ex36a();
            }
        }


        [Test]
        public void DoBayesSelfTest_Ex36b()
        {
            if (Utility.decimalPeriod)
            {
                ModuleBayesian.DoBayesSelfTest_Ex36b();
            }
        }




        [Test]
        public void imputation_two_group_nonnumeric_amw_sav()
        {
            if (Utility.decimalPeriod)
            {
                // The first argument is a label ending in " - " and the second is a name; each
                // non-numeric variant below passes its own pair in the same form.
                ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav) - ",
                   "two-group-nonnumeric");
            }
        }

        [Test]
        public void DataImputationBayesianEx33c()
        {
            if (Utility.decimalPeriod)
            {
                ModuleDataImputation.DataImputationBayesianEx33c();
            }
        }
        [Test]
        public void DataImputationBayesianEx32a()
        {
            if (Utility.decimalPeriod)
            {
                ModuleDataImputation.DataImputationBayesianEx32a();
            }
        }

        [Test]
        public void DoEx32a()
        {
            if (Utility.decimalPeriod)
            {
                ModuleBayesian.DoEx32a();
            }
        }

        [Test]
        public void TestEx23_Stepwise()
        {
            // Each Ex23 test opens the example file itself before the search runs, so it does not
            // depend on the model an earlier test left open.
            Module1.OpenExampleAmwFile("Ex23");
            ModuleSpecificationSearch.TestEx23_Stepwise();
        }
        [Test]
        public void TestEx23()
        {
            Module1.OpenExampleAmwFile("Ex23");
            ModuleSpecificationSearch.TestEx23();

        }
        [Test]
        public void TestEx23_Backward()
        {
            Module1.OpenExampleAmwFile("Ex23");
            ModuleSpecificationSearch.TestEx23_Backward();
        }
        [Test]
        public void TestEx23_Forward()
        {
            Module1.OpenExampleAmwFile("Ex23");
            ModuleSpecificationSearch.TestEx23_Forward();
        }

        [Test]
        public void DataImputationBayesian1()
        {
            ModuleDataImputation.DataImputationBayesian1();
        }
        [Test]
        public void DataImputationBayesian2()
        {
            ModuleDataImputation.DataImputationBayesian2();
        }
        [Test]
        public void DataImputationBayesian3()
        {
            ModuleDataImputation.DataImputationBayesian3();
        }
        [Test]
        public void DataImputationBayesian4()
        {
            ModuleDataImputation.DataImputationBayesian4();
        }

        [Test]
        public void TestEx22a()
        {
            Module1.OpenExampleAmwFile("Ex22a");
            ModuleSpecificationSearch.TestEx22a();
        }
        [Test]
        public void TestEx22b()
        {
            Module1.OpenExampleAmwFile("Ex22b");
            ModuleSpecificationSearch.TestEx22b();
        }
        [Test]
        public void DoSelfTestMultipleGroups_Ex24a()
        {
            Module1.OpenExampleAmwFile("Ex24a");
            Module1.DoSelfTestMultipleGroups("Ex24a", false);
        }
        [Test]
        public void DoSelfTestMultipleGroups_Ex24b()
        {
            Module1.OpenExampleAmwFile("Ex24b");
            Module1.DoSelfTestMultipleGroups("Ex24b", false);
        }
        [Test]
        public void DoSelfTestMultipleGroups_Ex25()
        {
            Module1.OpenExampleAmwFile("Ex25");
            // Both values are set after the file is opened and before the self test, so they apply
            // to the model that the test uses.
            Pd.PDE("pre_verbal").Value2 = "0";
            Pd.PDE("post_verbal").Value2 = "0";
            Module1.DoSelfTestMultipleGroups("Ex25", Module1.IsXP());
        }
        [Test]
        public void DoBayesSelfTest_Ex26()
        {
            ModuleBayesian.DoBayesSelfTest_Ex26();
        }
        [Test]
        public void DataImputationTest1()
        {
            ModuleDataImputation.DataImputationTest1();
        }
        [Test]
        public void DataImputationTestEx30()
        {
            ModuleDataImputation.DataImputationTestEx30();
        }

        [Test]
        public void imputation_two_group_nonnumeric_xls()
        {
            ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (xls) - ",
               "two-group-nonnumeric-xls");
        }
        [Test]
        public void imputation_two_group_nonnumeric_dbf()
        {
            ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (dbf) - ",
               "two-group-nonnumeric-dbf");
        }
        [Test]
        public void imputation_two_group_nonnumeric_txt()
        {
            ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (txt) - ",
               "two-group-nonnumeric-txt");
        }
        [Test]
        public void imputation_two_group_nonnumeric_xlsx()
        {
            // Runs only when Su.IsAccess2007Installed returns true; otherwise it writes a note and
            // returns, and NUnit reports that as a pass.
            if (ClassLibrary1.Su.IsAccess2007Installed())
            {
                ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (xlsx) - ",
                   "two-group-nonnumeric-xlsx");
            }
            else
            {
                Console.WriteLine("Access 2007 is not installed.");
            }
        }


        [Test]
        public void imputation_two_group_nonnumeric_rdata()
        {
            // Skipped with a console note when Module1.LocalIsRInstalled returns false; the
            // sav_rdata and sav_rds variants below skip without a note.
            if (Module1.LocalIsRInstalled())
            {
                ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (rdata) - ",
                   "two-group-nonnumeric-rdata");
            }
            else
            {
                Console.WriteLine("R is not installed.");
            }
        }

        [Test]
        public void imputation_two_group_nonnumeric_rds()
        {
            if (Module1.LocalIsRInstalled())
            {
                ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (rds) - ",
                   "two-group-nonnumeric-rds");
            }
            else
            {
                Console.WriteLine("R is not installed.");
            }
        }

        [Test]
        public void imputation_two_group_nonnumeric_sav_dbf()
        {
            ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-dbf) - ",
               "two-group-nonnumeric-sav-dbf");
        }
        [Test]
        public void imputation_two_group_nonnumeric_sav_rdata()
        {
            if (Module1.LocalIsRInstalled())
            {
                ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-rdata) - ",
                   "two-group-nonnumeric-sav-rdata");
            }
        }

        [Test]
        public void imputation_two_group_nonnumeric_sav_rds()
        {
            if (Module1.LocalIsRInstalled())
            {
                ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-rds) - ",
                   "two-group-nonnumeric-sav-rds");
            }

        }

        [Test]
        public void imputation_two_group_nonnumeric_sav_txt()
        {
            ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-txt) - ",
               "two-group-nonnumeric-sav-txt");

        }
        [Test]
        public void imputation_two_group_nonnumeric_sav_xls()
        {
            ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-xls) - ",
              "two-group-nonnumeric-sav-xls");
        }
        [Test]
        public void imputation_two_group_nonnumeric_sav_xlsx()
        {
            if (ClassLibrary1.Su.IsAccess2007Installed())
            {
                ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-xlsx) - ",
                   "two-group-nonnumeric-sav-xlsx");
            }
        }
    } //class

    /// <summary>
    /// Same lifecycle as TP1: one application instance for the whole fixture, started before the
    /// first test and closed after the last.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class TP2
    {
        [OneTimeSetUp]
        public void OneTimeSetUp()
        {

            MainClass.Commence(new string[] { "" }, false);
        }
        [OneTimeTearDown]
        public void OneTimeTearDown()
        {
            Pd.FileExit();
        }
        [SetUp]
        public void Setup() { }
        [TearDown]
        public void TearDown() { }


        [Test]
        public void Ex01_a()
        {
            // Example names replace the method name's underscores with hyphens; for example,
            // Ex01_a runs Ex01-a.
            Module1.DoOneExample("Ex01-a");
        }

        [Test]
        public void Ex01()
        {
            Module1.DoOneExample("Ex01");
        }
        [Test]
        public void Ex02()
        {
            Module1.DoOneExample("Ex02");
        }
        [Test]
        public void Ex03()
        {
            Module1.DoOneExample("Ex03");
        }
        [Test]
        public void Ex04()
        {
            Module1.DoOneExample("Ex04");
        }
        [Test]
        public void Ex05_a()
        {
            Module1.DoOneExample("Ex05-a");
        }
        [Test]
        public void Ex05_b()
        {
            Module1.DoOneExample("Ex05-b");
        }

        [Test]
        public void Ex06_a()
        {
            Module1.DoOneExample("Ex06-a");
        }
        [Test]
        public void Ex06_all()
        {
            Module1.DoOneExample("Ex06-all");
        }
        [Test]
        public void Ex06_b()
        {
            Module1.DoOneExample("Ex06-b");
        }
        [Test]
        public void Ex06_c()
        {
            Module1.DoOneExample("Ex06-c");
        }
        [Test]
        public void Ex07()
        {
            Module1.DoOneExample("Ex07");
        }

        [Test]
        public void Ex08()
        {
            Module1.DoOneExample("Ex08");
        }

        [Test]
        public void Ex09_a()
        {
            Module1.DoOneExample("Ex09-a");
        }
        [Test]
        public void Ex09_all()
        {
            Module1.DoOneExample("Ex09-all");
        }
        [Test]
        public void Ex09_b()
        {
            Module1.DoOneExample("Ex09-b");
        }
        [Test]
        public void Ex09_c()
        {
            Module1.DoOneExample("Ex09-c");
        }
        [Test]
        public void Ex10_a()
        {
            Module1.DoOneExample("Ex10-a");
        }
        [Test]
        public void Ex10_all()
        {
            Module1.DoOneExample("Ex10-all");
        }
        [Test]
        public void Ex10_b()
        {
            Module1.DoOneExample("Ex10-b");
        }

        [Test]
        public void Ex11_a()
        {
            Module1.DoOneExample("Ex11-a");
        }
        [Test]
        public void Ex11_ab()
        {
            Module1.DoOneExample("Ex11-ab");
        }
        [Test]
        public void Ex11_b()
        {
            Module1.DoOneExample("Ex11-b");
        }
        [Test]
        public void Ex11_c()
        {
            Module1.DoOneExample("Ex11-c");
        }

        [Test]
        public void Ex12_a()
        {
            Module1.DoOneExample("Ex12-a");
        }
        [Test]
        public void Ex12_b()
        {
            Module1.DoOneExample("Ex12-b");
        }
        [Test]
        public void Ex13_a()
        {
            Module1.DoOneExample("Ex13-a");
        }
        [Test]
        public void Ex13_all()
        {
            Module1.DoOneExample("Ex13-all");
        }
        [Test]
        public void Ex13_b()
        {
            Module1.DoOneExample("Ex13-b");
        }

        [Test]
        public void Ex14()
        {
            Module1.DoOneExample("Ex14");
        }
        [Test]
        public void Ex15_a()
        {
            Module1.DoOneExample("Ex15-a");
        }
        [Test]
        public void Ex15_all()
        {
            Module1.DoOneExample("Ex15-all");
        }
        [Test]
        public void Ex15_b()
        {
            Module1.DoOneExample("Ex15-b");
        }
        [Test]
        public void Ex16_a()
        {
            Module1.DoOneExample("Ex16-a");
        }
        [Test]
        public void Ex16_a2e()
        {
            Module1.DoOneExample("Ex16-a2e");
        }
        [Test]
        public void Ex16_b()
        {
            Module1.DoOneExample("Ex16-b");
        }
        [Test]
        public void Ex16_c()
        {
            Module1.DoOneExample("Ex16-c");
        }
        [Test]
        public void Ex16_d()
        {
            // Calls DoOneExampleEx with the result of Module1.IsXP as an extra argument, as Ex16_y
            // and Getstart also do.
            Module1.DoOneExampleEx("Ex16-d", Module1.IsXP());
        }
        [Test]
        public void Ex16_e()
        {
            Module1.DoOneExample("Ex16-e");
        }
        [Test]
        public void Ex16_x()
        {
            Module1.DoOneExample("Ex16-x");
        }
        [Test]
        public void Ex16_y()
        {
            Module1.DoOneExampleEx("Ex16-y", Module1.IsXP());
        }
        [Test]
        public void Ex16_z()
        {
            Module1.DoOneExample("Ex16-z");
        }
        [Test]
        public void Ex17()
        {
            Module1.DoOneExample("Ex17");
        }
        [Test]
        public void Ex18_a()
        {
            Module1.DoOneExample("Ex18-a");
        }
        [Test]
        public void Ex18_b()
        {
            Module1.DoOneExample("Ex18-b");
        }
        [Test]
        public void Ex19()
        {
            Module1.DoOneExample("Ex19");
        }
        [Test]
        public void Ex20_1()
        {
            Module1.DoOneExample("Ex20-1");
        }
        [Test]
        public void Ex20_2()
        {
            Module1.DoOneExample("Ex20-2");
        }
        [Test]
        public void Ex20_2r()
        {
            Module1.DoOneExample("Ex20-2r");
        }
        [Test]
        public void Ex20_ind()
        {
            // The preset must come before DoOneExample so that it is in place while the example
            // runs; Ex20_sat sets PNone the same way.
            Pd.PresetUserResponse(UserResponseOptions.POpenFileInput);
            Module1.DoOneExample("Ex20-ind");
        }
        [Test]
        public void Ex20_sat()
        {
            Pd.PresetUserResponse(UserResponseOptions.PNone);
            Module1.DoOneExample("Ex20-sat");
        }
        [Test]

        public void Ex21_adf()
        {
            Module1.DoOneExample("Ex21-adf");
        }
        [Test]
        public void Ex21_gls()
        {
            Module1.DoOneExample("Ex21-gls");
        }
        [Test]
        public void Ex21_ml()
        {
            Module1.DoOneExample("Ex21-ml");
        }
        [Test]
        public void Ex21_uls()
        {
            Module1.DoOneExample("Ex21-uls");
        }
        [Test]
        public void Nonrecursive()
        {
            Module1.DoOneExample("Nonrecursive");
        }

        [Test]
        public void Ex10_all_txt_rds()
        {
            // These Ex10 variants run only when Module1.LocalIsRInstalled is true; otherwise they
            // return silently and count as passes.
            if (Module1.LocalIsRInstalled())
            {
                Module1.DoOneExample("Ex10-all-txt-rds");
            }
        }
        [Test]
        public void Ex10_all_rdata()
        {
            if (Module1.LocalIsRInstalled())
            {
                Module1.DoOneExample("Ex10-all-rdata");
            }
        }
        [Test]
        public void Ex10_all_rdata_rds()
        {
            if (Module1.LocalIsRInstalled())
            {
                Module1.DoOneExample("Ex10-all-rdata-rds");
            }
        }
        [Test]
        public void Ex10_all_rds()
        {
            if (Module1.LocalIsRInstalled())
            {
                Module1.DoOneExample("Ex10-all-rds");
            }
        }

        [Test]
        public void Ex10_all_rds_rdata()
        {
            if (Module1.LocalIsRInstalled())
            {
                Module1.DoOneExample("Ex10-all-rds-rdata");
            }
        }
        [Test]
        public void Ex10_all_rdata_xlsx()
        {
            // Both checks must be true; if either is false, the example is skipped silently.
            if (Module1.LocalIsRInstalled() && ClassLibrary1.Su.IsAccess2007Installed())
            {
                Module1.DoOneExample("Ex10-all-rdata-xlsx");
            }
        }

        [Test]
        public void Ex10_all_xlsx_rdata()
        {
            if (Module1.LocalIsRInstalled() && ClassLibrary1.Su.IsAccess2007Installed())
            {
                Module1.DoOneExample("Ex10-all-xlsx-rdata");
            }
        }




        [Test]
        public void Getstart()
        {
            // Tutorial examples go through DoOneTutorialExample; this one uses the Ex form with
            // Module1.IsXP, while Startsps uses the plain form.
            Module1.DoOneTutorialExampleEx("Getstart", Module1.IsXP());
        }
        [Test]
        public void Startsps()
        {
            Module1.DoOneTutorialExample("Startsps");
        }

    } //class
}
