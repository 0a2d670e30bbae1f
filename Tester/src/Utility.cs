/*
 * Test environment helpers. They detect the machine and its language from COMPUTERNAME, and read
 * install and version folders from environment variables. They also copy example, baseline and
 * test folders into writeable or scratch locations, but only when the destination does not exist
 * yet. ForceEnglish caches its answer after the first check off the development machine.
 */
using ClassLibrary1;
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

internal class Utility
{
	/// <summary>
	/// Set once when the type is initialized, from the culture current at that moment; later
	/// culture changes do not update it.
	/// </summary>
	internal static bool decimalPeriod = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".";

    private static bool ForceEnglish_beenHere = false;
    private static bool ForceEnglish_result;

    /// <summary>
    /// On the development machine this returns false and caches nothing. Otherwise the first call
    /// checks for force-english.txt and caches the answer. A missing status folder shows a blocking
    /// message box and caches false.
    /// </summary>
    public static bool ForceEnglish()
    {
        if (Su.OnDevelopmentMachine())
        {
            return false;
        }
        if (!ForceEnglish_beenHere)
        {
            string folder = Environment.GetEnvironmentVariable("ZenraraVersionsCurrent") + "\\status";
            string filename = folder + "\\force-english.txt";
            if (Directory.Exists(folder))
            {
                ForceEnglish_result = File.Exists(filename);
                if (ForceEnglish_result)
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
                string msg = "The directory, " + folder + ", does not exist.";
                Console.WriteLine(msg);
                MessageBox.Show(msg);
            }
            ForceEnglish_beenHere = true;
        }
        return ForceEnglish_result;
    }

    /// <summary>
    /// Creates the folder, then copies the named file from the Examples folder only if absent, so
    /// an existing edited copy is kept.
    /// </summary>
    private static string CreateFileInFolder(string folder, string fileName)
    {
        string resultName = Path.Combine(folder, fileName);
        Su.MakeDirectory(folder);

        /// Get the path to the Examples folder.
        string examples = GetPaths.Examples();
 
        if (!File.Exists(resultName))
        {
            File.Copy(Path.Combine(examples, fileName), resultName);
        }
        return resultName;
    }

    public static string CreateFileInWriteable(string fileName)
    {
        // The folder name is appended with no separator, so GetWriteableDirectory must return a
        // path ending in a backslash.
        string folder = ForTesting.GetWriteableDirectory()
                            + "Examples\\CurrentLanguage";
        return CreateFileInFolder(folder, fileName);
    }

    internal static string get_writeable_directory()
    {
        return @"c:\writeable\";
    }
    internal static string get_writeable_directory_double_slash()
    {
        // Same path with each backslash doubled, for embedding in a regular C# string literal.
        return @"c:\\writeable\\";
    }

    internal static string GetZenraraProgramPath()
    {
        return Environment.GetEnvironmentVariable("amosprogram");
    }

    internal static string ThisComputerName()
    {
        return Environment.GetEnvironmentVariable("COMPUTERNAME");
    }

    internal static bool ThisComputerIs(string someComputerName)
    {
        // Compares both names upper-cased, so the match ignores case; an unset COMPUTERNAME makes
        // ToUpper throw.
        return ThisComputerName().ToUpper() == someComputerName.ToUpper();
    }

    internal static bool ComputerNameSuffixIsJp() {
        return ThisComputerName().ToLower().EndsWith("-jp");
    }

    internal static bool ThisComputerIsJapanese()
    {
        // Japanese when the name is one of the two listed or ends in "-jp" in any case;
        // LanguageName then picks the Japanese example folders.
        return ThisComputerIs("JPTEST60") || ThisComputerIs("2000-JA") || ComputerNameSuffixIsJp();
    }

    internal static string LanguageName()
    {
        if (ThisComputerIsJapanese())
        {
            return "Japanese";
        }
        else
        {
            return "English";
        }
    }

    internal static bool IsBuildMachine()
    {
        // Any computer whose name starts with "build", in any case, counts as a build machine.
        return ThisComputerName().ToLower().StartsWith("build");
    }

    /// Copies folders and all their subfolders and all their files.
    internal static void CopyTree(string SourcePath, string DestinationPath)
    {
        // Directories are created before any file is copied, so every file has a target folder.
        // Replace swaps each occurrence of SourcePath in a path. Copies overwrite existing files
        // and run in no fixed order.
        Directory.CreateDirectory(DestinationPath);
        Parallel.ForEach(Directory.GetDirectories(SourcePath, "*.*",
            SearchOption.AllDirectories), (dirPath) =>
            {
                Directory.CreateDirectory(dirPath.Replace(SourcePath, DestinationPath));
            });

        Parallel.ForEach(Directory.GetFiles(SourcePath, "*.*",
            SearchOption.AllDirectories), (newPath) =>
            {
                File.Copy(newPath, newPath.Replace(SourcePath, DestinationPath), true);
            });
    }

    internal static void copy_to_writeable_folder(string subfolder)
    {
        // Build machines copy from the distribution folder and other machines from the amosprogram
        // folder.
        string temp = IsBuildMachine() ? Path.Combine(@"c:\a\amosdistrib", subfolder) :
            Path.Combine(GetZenraraProgramPath(), subfolder);

        string destination = Path.Combine(get_writeable_directory(), subfolder);

        // An existing destination is left as it is, so stale contents stay until the folder is
        // deleted.
        if (Directory.Exists(destination))
        {
            Console.WriteLine(destination + " already exists. Its contents will not be changed.");
        }
        else
        {
            CopyTree(temp, destination);
        }
    }

    internal static string GetVersionFolderFullPath()
    {
        return Environment.GetEnvironmentVariable("ZenraraVersionsCurrent");
    }

    internal static bool IsRunningOnDevelopmentMachine() {
        // Throws when ZenraraProgram is not set, because ToLower is called on null.
        return Environment.GetEnvironmentVariable("ZenraraProgram").ToLower() == @"c:\a\zenrara40";
    }

    internal static void CopyToSubversionScratch()
    {
        string source;
        string destination;
        // Copies the example, test and baseline trees into the scratch area; each copy is skipped
        // when its destination already exists.
        CopyToSubversionScratch_Sub("A/amosutilities/Tester1/AdditionalExamples");

        CopyToSubversionScratch_Sub("A/amosutilities/Tester1/AdditionalExamples2");

        // The R subfolder is copied separately, and only on the development machine.
        if (IsRunningOnDevelopmentMachine())
        {
            source = @"C:/A/amosutilities/Tester1/AdditionalExamples2/R";
            destination = @"C:/subversionscratch/A/amosutilities/Tester1/AdditionalExamples2/R";
            if (!Directory.Exists(destination))
            {
                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source, destination);
            }
        }

        CopyToSubversionScratch_Sub("a/amosutilities/testing2");

        CopyToSubversionScratch_Sub("a/shared/test/baseline_output");
    }

    /// <summary>
    /// Off the development machine the source is a network share whose name ends with the
    /// ZENRARA_VERSION value. An existing destination is left untouched.
    /// </summary>
    internal static void CopyToSubversionScratch_Sub(string subFolder) {
        // Example: "a/shared/test/baseline_output" becomes the source
        // "C:/a/shared/test/baseline_output" on the development machine and the destination
        // "C:/subversionscratch/a/shared/test/baseline_output".
        string source;
        if (IsRunningOnDevelopmentMachine())
	    {
            source = "C:/" + subFolder;
	    }
        else
        {
            source = @"\\build" + Environment.GetEnvironmentVariable("ZENRARA_VERSION") + @"\c\" + subFolder;
	    }

        string destination = "C:/subversionscratch/" + subFolder;
        if (!Directory.Exists(destination))
        {
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source, destination);
        }
    }

    /// <summary>
    /// The testing2 tree is copied and its TestOutput folder made only once, but every call clears
    /// the files in TestOutput.
    /// </summary>
    internal static void CopyToTesting2()
    {
        string source = "C:/subversionscratch/a/amosutilities/testing2";
        string destination = "c:/testing2";
        if (!Directory.Exists(destination))
        {
            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source, destination);
            Su.MakeDirectory(destination + "/TestOutput");
        }

        /// Delete all files in this folder so any test can be first.

        DirectoryInfo directory = new DirectoryInfo(@"c:/testing2/TestOutput");
        // Only files directly in TestOutput are deleted; subfolders and their contents stay.
        foreach (FileInfo file in directory.GetFiles())
        {
            file.Delete();
        }
    }
}
