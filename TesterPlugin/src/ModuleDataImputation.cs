/*
 * Runs regression tests of the data imputation feature by driving its forms in code. Each test
 * opens a stored .amw input, starts the imputation module, and sets the method, imputation count
 * and file layout on the forms. It then points every group's output at a fixed folder, triggers
 * the imputation, and reads the tab-separated results back to compare headers and selected cells
 * against recorded values. OutputFileName builds the per-group, and optionally per-imputation,
 * paths used both when the form is configured and when results are read, so the two sides must
 * agree. ReadDataTable turns one result file into a string grid whose row 0 holds the headers. The
 * options form sits in a shared static field that each test reassigns before calling SetOptions
 * through it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using Amos.NSImputation;
using Amos;
using Module1 = Tester.Module1;

namespace Tester;

/// <summary>
/// Holds the test entry points as internal static methods. All of them take no parameters except
/// DataImputationNonNumericTwoGroups, which takes a title and an example name. They share the
/// helpers at the bottom and the options-form field.
/// </summary>
static class ModuleDataImputation
{
    /// <summary>
    /// Root folder for the inputs opened by OpenTestingAmwFile. Relative names such as
    /// MultipleImputation\group1.amw are appended to it after a backslash.
    /// </summary>
    public const string TestingDir = @"c:\testing2";
    /// <summary>
    /// Built at compile time from TestingDir, giving c:\testing2\TestOutput. Every path returned by
    /// OutputFileName lies directly in this folder.
    /// </summary>
    public const string TestOutputDir = TestingDir + @"\TestOutput";

    /// <summary>
    /// Shared by all tests. Each one overwrites it with the options form fetched after
    /// PublicImputationMain and then calls SetOptions through it, so it always refers to the form
    /// of the most recent run.
    /// </summary>
    private static FrmDataImputationOptions theOptionsForm;
    /// <summary>
    /// Holds the same text as the last header cell that the Bayesian tests expect. The assertions
    /// compare against the literal "Imputation_" rather than this constant.
    /// </summary>
    private const string STR_IMPUTENO = "Imputation_";


    /// <summary>
    /// Runs a 100-imputation Bayesian imputation on group1.amw with all imputations in one file. It
    /// then checks the header row and a handful of column-0 cells in the group-1 output.
    /// </summary>
    internal static void DataImputationBayesian1()
    {
        // This test checks that the scale data comes out right partially.

        Module1.SetTestID("DataImputationBayesian1");
        Console.WriteLine("Testing " + Module1.gTestID);
        // The arguments (1, 0) are used by every test here except two: DataImputationTestEx30
        // passes different ones, and DataImputationTest1 sets no seed at all.
        Module1.SetSeed(1, 0);
        // Resolves through OpenTestingAmwFile to c:\testing2\MultipleImputation\group1.amw.
        OpenTestingAmwFile(@"MultipleImputation\group1.amw");
        // Takes the test ID as its argument. The main and options forms are fetched only after
        // this call has run.
        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        // The settings are applied straight to the form's controls: Bayesian multiple imputation,
        // 100 imputations typed into the text box, and all imputations in a single file.
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        theMainForm.TextBoxNImputations.Text = "100";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        // The three option values are passed as they stand. DataImputationNonNumericTwoGroups
        // passes 1000 as the first value and DataImputationTestEx30 passes 30000, while the other
        // Bayesian tests use 10000.
        theOptionsForm.SetOptions(10000, .1, .7);
        int i = 0;
        // ListView1 items are numbered from 1 here, so i runs from 1 to Count inclusive and each
        // group i gets OutputFileName(i). For example, group 1 goes to
        // c:\testing2\TestOutput\test_b.txt and group 2 to test_c.txt.
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        // Starts the run through the button's click handler. The output file has to be complete
        // when PerformClick returns, because it is opened straight after.
        theMainForm.cmdImpute.PerformClick();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        // Only group 1's file is read. rawData receives the header in row 0 and data from row 1
        // onward, and nRows does not count the header.
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        // Check that the result is ok.
        Module1.MustEqual(nRows, 4000, "Number of rows");
        Module1.MustEqual(nColumns, 3, "Number of columns");
        // Row 0 holds the headers: the data variable first, then CaseNo and Imputation_ as the
        // last two columns.
        Module1.MustEqual(rawData[0, 0], "xeducatio", "Variable name");
        Module1.MustEqual(rawData[0, 1], "CaseNo", "Variable name");
        Module1.MustEqual(rawData[0, 2], "Imputation_", "Variable name");

        // Data cells stay as strings and are compared through MustEqual overloads. The expected
        // values mix whole numbers (rows 1–3 and 5) with long decimals (rows 4, 44 and 3964), so
        // both kinds of cell are checked in the same column.
        Module1.MustEqual(rawData[1, 0], 14, "");
        Module1.MustEqual(rawData[2, 0], 14, "");
        Module1.MustEqual(rawData[3, 0], 13, "");
        Module1.MustEqual(rawData[4, 0], 11.0702358117385);
        Module1.MustEqual(rawData[5, 0], 12);

        Module1.MustEqual(rawData[44, 0], 13.8906510763164);
        Module1.MustEqual(rawData[3964, 0], 13.7393183442896);
        // Index 4000 equals nRows, so this is the last data row; with the header at index 0 the
        // grid has 4001 rows.
        Module1.MustEqual(rawData[4000, 0], 14);

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationBayesian1


    /// <summary>
    /// Follows the same steps as DataImputationBayesian1 on group2.amw. Only the input file and the
    /// expected header and cells differ.
    /// </summary>
    internal static void DataImputationBayesian2()
    {
        // This test checks that the real number zero comes out right

        Module1.SetTestID("DataImputationBayesian2");
        Console.WriteLine("Testing " + Module1.gTestID);
        Module1.SetSeed(1, 0);
        OpenTestingAmwFile(@"MultipleImputation\group2.amw");
        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        theMainForm.TextBoxNImputations.Text = "100";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        theOptionsForm.SetOptions(10000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.cmdImpute.PerformClick();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        // Check that the result is ok.
        Module1.MustEqual(nRows, 4000, "Number of rows");
        Module1.MustEqual(nColumns, 3, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "xvocab", "Variable name");
        Module1.MustEqual(rawData[0, 1], "CaseNo", "Variable name");
        Module1.MustEqual(rawData[0, 2], "Imputation_", "Variable name");

        Module1.MustEqual(rawData[1, 0], 63, "");
        Module1.MustEqual(rawData[2, 0], 64, "");
        Module1.MustEqual(rawData[3, 0], 59, "");
        Module1.MustEqual(rawData[10, 0], 42.9826456454994);
        Module1.MustEqual(rawData[11, 0], 50);

        Module1.MustEqual(rawData[50, 0], 64.4456877881866);
        Module1.MustEqual(rawData[3970, 0], 63.2940638839427);
        Module1.MustEqual(rawData[4000, 0], 48);

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationBayesian2


    /// <summary>
    /// Follows the same steps on group3.amw.
    /// </summary>
    internal static void DataImputationBayesian3()
    {
        // This test checks that the integer data come out right

        Module1.SetTestID("DataImputationBayesian3");
        Console.WriteLine("Testing " + Module1.gTestID);
        Module1.SetSeed(1, 0);
        OpenTestingAmwFile(@"MultipleImputation\group3.amw");
        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        theMainForm.TextBoxNImputations.Text = "100";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        theOptionsForm.SetOptions(10000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.cmdImpute.PerformClick();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        // Check that the result is ok.
        Module1.MustEqual(nRows, 4000, "Number of rows");
        // This output has two data variables, so CaseNo and Imputation_ move to columns 2 and 3
        // and nColumns becomes 4.
        Module1.MustEqual(nColumns, 4, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "vocab", "Variable name");
        Module1.MustEqual(rawData[0, 1], "educatio", "Variable name");
        Module1.MustEqual(rawData[0, 2], "CaseNo", "Variable name");
        Module1.MustEqual(rawData[0, 3], "Imputation_", "Variable name");

        Module1.MustEqual(rawData[1, 0], 63, "");
        Module1.MustEqual(rawData[2, 0], 64, "");
        Module1.MustEqual(rawData[3, 0], 59, "");
        Module1.MustEqual(rawData[26, 0], 46.7236357362105);
        Module1.MustEqual(rawData[27, 0], 73);

        Module1.MustEqual(rawData[66, 0], 66.5418022025859);
        Module1.MustEqual(rawData[3986, 0], 61.4579534448719);
        Module1.MustEqual(rawData[4000, 0], 48);

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationBayesian3


    /// <summary>
    /// Follows the same steps on group4.amw, but the value checks target column 1 rather than
    /// column 0.
    /// </summary>
    internal static void DataImputationBayesian4()
    {
        // This test checks that the qualitative data come out right

        Module1.SetTestID("DataImputationBayesian4");
        Console.WriteLine("Testing " + Module1.gTestID);
        Module1.SetSeed(1, 0);
        OpenTestingAmwFile(@"MultipleImputation\group4.amw");
        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        theMainForm.TextBoxNImputations.Text = "100";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        theOptionsForm.SetOptions(10000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.cmdImpute.PerformClick();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        // Check that the result is ok.
        Module1.MustEqual(nRows, 4000, "Number of rows");
        Module1.MustEqual(nColumns, 4, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "short", "Variable name");
        Module1.MustEqual(rawData[0, 1], "long", "Variable name");
        Module1.MustEqual(rawData[0, 2], "CaseNo", "Variable name");
        Module1.MustEqual(rawData[0, 3], "Imputation_", "Variable name");

        // Column 1 is checked from here on; column 0 is asserted only through its header.
        Module1.MustEqual(rawData[1, 1], 63, "");
        Module1.MustEqual(rawData[2, 1], 64, "");
        Module1.MustEqual(rawData[3, 1], 59, "");
        Module1.MustEqual(rawData[15, 1], 59.8893389958246);
        Module1.MustEqual(rawData[16, 1], 48);

        Module1.MustEqual(rawData[55, 1], 62.3946988821023);
        Module1.MustEqual(rawData[3975, 1], 64.0754288225672);
        Module1.MustEqual(rawData[4000, 1], 48);

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationBayesian4


    /// <summary>
    /// Runs the same Bayesian setup on try1.amw and reads five group files, test_b.txt through
    /// test_f.txt. Unlike the other tests, it prints no Testing or TESTED line.
    /// </summary>
    internal static void DataImputationBayesian5()
    {
        // This checks that information from existing numbers outside
        // of the file moves to the inside.

        Module1.SetTestID("DataImputationBayesian5");
        Module1.SetSeed(1, 0);
        OpenTestingAmwFile(@"MultipleImputation\try1.amw");
        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        theMainForm.TextBoxNImputations.Text = "100";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        theOptionsForm.SetOptions(10000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.cmdImpute.PerformClick();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        // Each ReadDataTable call replaces rawData, nRows and nColumns, so the assertions below
        // see only test_f.txt (group 5). The first four reads still fail the test if their file is
        // missing, because FileMode.Open throws, or if it is empty, because body[0] throws.
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(2), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(3), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(4), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(5), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        // Check that the result is ok.
        Module1.MustEqual(nRows, 4000, "Number of rows");
        Module1.MustEqual(nColumns, 4, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "short", "Variable name");
        Module1.MustEqual(rawData[0, 1], "long", "Variable name");
        Module1.MustEqual(rawData[0, 2], "CaseNo", "Variable name");
        Module1.MustEqual(rawData[0, 3], "Imputation_", "Variable name");

        // These expected values are the same ones DataImputationBayesian4 asserts for column 1.
        Module1.MustEqual(rawData[1, 1], 63, "");
        Module1.MustEqual(rawData[2, 1], 64, "");
        Module1.MustEqual(rawData[3, 1], 59, "");
        Module1.MustEqual(rawData[15, 1], 59.8893389958246);
        Module1.MustEqual(rawData[16, 1], 48);

        Module1.MustEqual(rawData[55, 1], 62.3946988821023);
        Module1.MustEqual(rawData[3975, 1], 64.0754288225672);
        Module1.MustEqual(rawData[4000, 1], 48);
    } // DataImputationBayesian5


    /// <summary>
    /// Runs three Bayesian imputations on the example ex32-a, opened through
    /// Module1.OpenExampleAmwFile instead of the testing folder. It checks the headers plus the
    /// full first, second and last rows.
    /// </summary>
    internal static void DataImputationBayesianEx32a()
    {
        Module1.SetTestID("DataImputationBayesianEx32a");
        Module1.SetSeed(1, 0);
        Module1.OpenExampleAmwFile("ex32-a");
        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        // Three imputations stacked in one file. The checks on the last row below show how this
        // count sets the row total.
        theMainForm.TextBoxNImputations.Text = "3";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        theOptionsForm.SetOptions(10000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.cmdImpute.PerformClick();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        // Check that the result is ok.
        Module1.MustEqual(nRows, 309, "Number of rows");
        Module1.MustEqual(nColumns, 5, "Number of columns");
        // Under a Japanese culture the example's variable names come out in Japanese unless
        // English is forced.
        if (ModuleBayesian.IsJapanese())
        {
            Module1.MustEqual(rawData[0, 0], "経過平方根", "Variable name 0");
            Module1.MustEqual(rawData[0, 1], "年齢", "Variable name 1");
            Module1.MustEqual(rawData[0, 2], "開始年", "Variable name 2");
            Module1.MustEqual(rawData[0, 3], "CaseNo", "Variable name 3");
            Module1.MustEqual(rawData[0, 4], "Imputation_", "Variable name 4");
        }
        else
        {
            Module1.MustEqual(rawData[0, 0], "timesqr", "Variable name 0");
            Module1.MustEqual(rawData[0, 1], "age", "Variable name 1");
            Module1.MustEqual(rawData[0, 2], "acceptyr", "Variable name 2");
            Module1.MustEqual(rawData[0, 3], "CaseNo", "Variable name 3");
            Module1.MustEqual(rawData[0, 4], "Imputation_", "Variable name 4");
        }


        Module1.MustEqual(rawData[1, 0], 7, "Completed dataset");
        Module1.MustEqual(rawData[1, 1], 30.84462697, "Completed dataset");
        Module1.MustEqual(rawData[1, 2], 1967, "Completed dataset");
        // Rows 1 and 2 carry CaseNo 1 and 2 with Imputation_ 1, so case numbers advance within an
        // imputation block before the imputation number changes.
        Module1.MustEqual(rawData[1, 3], 1, "Completed dataset");
        Module1.MustEqual(rawData[1, 4], 1, "Completed dataset");

        Module1.MustEqual(rawData[2, 0], 2.236, "Completed dataset");
        Module1.MustEqual(rawData[2, 1], 51.83572895, "Completed dataset");
        Module1.MustEqual(rawData[2, 2], 1968, "Completed dataset");
        Module1.MustEqual(rawData[2, 3], 2, "Completed dataset");
        Module1.MustEqual(rawData[2, 4], 1, "Completed dataset");

        // The last row is CaseNo 103 of imputation 3, which fits 103 cases × 3 imputations = 309
        // data rows, the nRows asserted above.
        Module1.MustEqual(rawData[309, 0], 2.236, "Completed dataset");
        Module1.MustEqual(rawData[309, 1], 39.3155373, "Completed dataset");
        Module1.MustEqual(rawData[309, 2], 1967, "Completed dataset");
        Module1.MustEqual(rawData[309, 3], 103, "Completed dataset");
        Module1.MustEqual(rawData[309, 4], 3, "Completed dataset");

        // Rows 25 and 26 are checked only in column 0, where they must hold long decimals, unlike
        // the short values 7 and 2.236 in rows 1, 2 and 309.
        Module1.MustEqual(rawData[25, 0], 43.4294506645859, "Completed dataset");
        Module1.MustEqual(rawData[26, 0], 45.2617755442535, "Completed dataset");

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationBayesianEx32a

    /// <summary>
    /// Runs four Bayesian imputations on the example ex33-c and checks all eight columns of the
    /// first, second and last rows.
    /// </summary>
    internal static void DataImputationBayesianEx33c()
    {
        Module1.SetTestID("DataImputationBayesianEx33c");
        Module1.SetSeed(1, 0);
        Module1.OpenExampleAmwFile("ex33-c");
        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        theMainForm.TextBoxNImputations.Text = "4";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        theOptionsForm.SetOptions(10000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.cmdImpute.PerformClick();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        // Check that the result is ok.
        Module1.MustEqual(nRows, 4068, "Number of rows");
        Module1.MustEqual(nColumns, 8, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "item1", "Variable name 0");
        Module1.MustEqual(rawData[0, 1], "item2", "Variable name 1");
        Module1.MustEqual(rawData[0, 2], "item3", "Variable name 2");
        Module1.MustEqual(rawData[0, 3], "item4", "Variable name 3");
        Module1.MustEqual(rawData[0, 4], "item5", "Variable name 4");
        Module1.MustEqual(rawData[0, 5], "item6", "Variable name 5");
        Module1.MustEqual(rawData[0, 6], "CaseNo", "Variable name 6");
        Module1.MustEqual(rawData[0, 7], "Imputation_", "Variable name 7");

        Module1.MustEqual(rawData[1, 0], 0.712145913636632, "Completed dataset");
        Module1.MustEqual(rawData[1, 1], 0.155954309384333, "Completed dataset");
        Module1.MustEqual(rawData[1, 2], 1.01956923430968, "Completed dataset");
        Module1.MustEqual(rawData[1, 3], -0.0345714884687944, "Completed dataset");
        Module1.MustEqual(rawData[1, 4], 0.517169648082927, "Completed dataset");
        Module1.MustEqual(rawData[1, 5], 0.672929562162608, "Completed dataset");
        // CaseNo and Imputation_ are whole numbers; row 2 still belongs to imputation 1, with
        // CaseNo 2.
        Module1.MustEqual(rawData[1, 6], 1, "Completed dataset");
        Module1.MustEqual(rawData[1, 7], 1, "Completed dataset");

        Module1.MustEqual(rawData[2, 0], 0.26542677491698, "Completed dataset");
        Module1.MustEqual(rawData[2, 1], -1.08283694355735, "Completed dataset");
        Module1.MustEqual(rawData[2, 2], 0.268307783829005, "Completed dataset");
        Module1.MustEqual(rawData[2, 3], 1.13940065156043, "Completed dataset");
        Module1.MustEqual(rawData[2, 4], 1.06874006819162, "Completed dataset");
        Module1.MustEqual(rawData[2, 5], 1.07621574704654, "Completed dataset");
        Module1.MustEqual(rawData[2, 6], 2, "Completed dataset");
        Module1.MustEqual(rawData[2, 7], 1, "Completed dataset");

        // The last row is CaseNo 1017 of imputation 4, so 1017 cases × 4 imputations = 4068 rows,
        // matching the nRows asserted above.
        Module1.MustEqual(rawData[4068, 0], 1.08943997407399, "Completed dataset");
        Module1.MustEqual(rawData[4068, 1], 1.19988542430257, "Completed dataset");
        Module1.MustEqual(rawData[4068, 2], 0.714041564682964, "Completed dataset");
        Module1.MustEqual(rawData[4068, 3], 0.586648699940764, "Completed dataset");
        Module1.MustEqual(rawData[4068, 4], 1.18148914974299, "Completed dataset");
        Module1.MustEqual(rawData[4068, 5], 2.0802806537039, "Completed dataset");
        Module1.MustEqual(rawData[4068, 6], 1017, "Completed dataset");
        Module1.MustEqual(rawData[4068, 7], 4, "Completed dataset");

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationBayesianEx33c


    // This test covers a case where there are 2 groups of samples
    internal static void DataImputationNonNumericTwoGroups(string title, string amwFileNameNoExtension)
    {
        // The caller's title becomes the test ID prefix. The group labels below are appended with
        // no separator, unlike DataImputationTest1, whose header ends in " - ".
        string header = title;
        Module1.SetTestID(header);
        Console.WriteLine("Testing " + Module1.gTestID);
        Module1.SetSeed(1, 0);
        // The caller names the example file, but every assertion below is fixed. Only an example
        // whose two group outputs have exactly these shapes and values can pass.
        Module1.OpenExampleAmwFile(amwFileNameNoExtension);

        PublicDataImputationModule.PublicImputationMain(Module1.gTestID);
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        theMainForm.TextBoxNImputations.Text = "5";
        theMainForm.OptionNumberOfFiles_OneFile.Checked = true;
        // The first option value here is 1000, against 10000 in the single-file Bayesian tests.
        theOptionsForm.SetOptions(1000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        // Starts the run through PublicPerformImputation rather than clicking cmdImpute, as
        // DataImputationTest1 also does.
        theMainForm.PublicPerformImputation();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);


        // Check the first data

        // Check that the result is ok.
        Module1.SetTestID(header + "Wing (1962) saturated model");
        // Five imputations stacked: the last row has CaseNo 132 and Imputation_ 5, and 132 × 5 =
        // 660.
        Module1.MustEqual(nRows, 660, "Number of rows");
        Module1.MustEqual(nColumns, 4, "Number of columns");
        // MustEqualTable2 is given two spellings of each data header, mixed case and all upper
        // case. The fixed CaseNo and Imputation_ columns get a single expected string through
        // MustEqualTable.
        Module1.MustEqualTable2(rawData, 0, 0, "Visiting", "VISITING", "Variable name 0");
        Module1.MustEqualTable2(rawData, 0, 1, "LengthOfStay", "LENGTHOFST", "Variable name 1");
        Module1.MustEqualTable(rawData, 0, 2, "CaseNo", "Variable name 2");
        Module1.MustEqualTable(rawData, 0, 3, "Imputation_", "Variable name 3");

        Module1.MustEqualTable(rawData, 1, 0, 3.21709988780775, "Completed dataset");
        Module1.MustEqualTable(rawData, 1, 1, 5.13602424226701, "Completed dataset");
        Module1.MustEqualTable(rawData, 1, 2, 1, "Completed dataset");
        Module1.MustEqualTable(rawData, 1, 3, 1, "Completed dataset");

        Module1.MustEqualTable(rawData, 2, 0, 3.68448800751827, "Completed dataset");
        Module1.MustEqualTable(rawData, 2, 1, 2.79571122676134, "Completed dataset");
        Module1.MustEqualTable(rawData, 2, 2, 2, "Completed dataset");
        Module1.MustEqualTable(rawData, 2, 3, 1, "Completed dataset");

        Module1.MustEqualTable(rawData, 660, 0, -2.8190169619576, "Completed dataset");
        Module1.MustEqualTable(rawData, 660, 1, 25.8377824967343, "Completed dataset");
        Module1.MustEqualTable(rawData, 660, 2, 132, "Completed dataset");
        Module1.MustEqualTable(rawData, 660, 3, 5, "Completed dataset");

        // Check the second data
        ReadDataTable(OutputFileName(2), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        // rawData now holds the second group's file, test_c.txt. The test ID switches to the
        // second label so that later failures are reported under it.
        Module1.SetTestID(header + "abc saturated model");

        // 1000 cases × 5 imputations = 5000 rows, matching CaseNo 1000 and Imputation_ 5 in the
        // last row.
        Module1.MustEqual(nRows, 5000, "Number of rows");
        Module1.MustEqual(nColumns, 3, "Number of columns");
        Module1.MustEqualTable2(rawData, 0, 0, "var00001", "VAR00001", "Variable name 0");
        Module1.MustEqualTable(rawData, 0, 1, "CaseNo", "Variable name 2");
        Module1.MustEqualTable(rawData, 0, 2, "Imputation_", "Variable name 3");

        Module1.MustEqualTable(rawData, 1, 0, -3.13233781955173, "Completed dataset");
        Module1.MustEqualTable(rawData, 1, 1, 1, "Completed dataset");
        Module1.MustEqualTable(rawData, 1, 2, 1, "Completed dataset");

        Module1.MustEqualTable(rawData, 2, 0, -1.10794905699649, "Completed dataset");
        Module1.MustEqualTable(rawData, 2, 1, 2, "Completed dataset");
        Module1.MustEqualTable(rawData, 2, 2, 1, "Completed dataset");

        Module1.MustEqualTable(rawData, 5000, 0, 1.56399216383549, "Completed dataset");
        Module1.MustEqualTable(rawData, 5000, 1, 1000, "Completed dataset");
        Module1.MustEqualTable(rawData, 5000, 2, 5, "Completed dataset");

        // Prints the caller's title rather than gTestID, which by this point carries the second
        // group's suffix.
        Console.WriteLine("TESTED " + title);
    }


    /// <summary>
    /// Runs regression imputation on threegroups.amw from the testing folder and reads one output
    /// per group, test_b.txt to test_d.txt. No seed is set and no options-form values are changed.
    /// </summary>
    internal static void DataImputationTest1()
    {
        string header = "DataImputationTest1 - ";
        Module1.SetTestID(header);
        Console.WriteLine("Testing " + Module1.gTestID);
        OpenTestingAmwFile(@"RegressionImputation\threegroups.amw");

        // Passes the literal "dummy" instead of the test ID.
        PublicDataImputationModule.PublicImputationMain("dummy");
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        // Only the method is chosen here. Imputation count, file layout and options stay as the
        // form holds them.
        theMainForm.OptionMethod_Regression.Checked = true;
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.PublicPerformImputation();

        theMainForm.Close();

        // Read in the result of imputation
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;

        // Check the first data
        Module1.SetTestID(header + "Group 1");
        // Group 1 has 9 columns with CaseNo at index 8, the last one, so this output has no
        // Imputation_ column to check.
        ReadDataTable(OutputFileName(1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        Module1.MustEqual(nRows, 73, "Number of rows");
        Module1.MustEqual(nColumns, 9, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "visperc", "Variable name");
        Module1.MustEqual(rawData[0, 6], "spatial", "Variable name");
        Module1.MustEqual(rawData[0, 8], "CaseNo", "Variable name");

        // The third argument is an integer rather than a message string, so a different MustEqual
        // overload is used. Groups 1 and 2 pass 5 and group 3 passes 8.
        Module1.MustEqual(rawData[1, 1], 25.80492, 5);
        Module1.MustEqual(rawData[1, 6], 1.57711057, 5);
        Module1.MustEqual(rawData[1, 7], -2.37222, 5);

        Module1.MustEqual(rawData[32, 6], -4.893402, 5);
        Module1.MustEqual(rawData[32, 7], -2.85314, 5);

        Module1.MustEqual(rawData[66, 0], 29.24654, 5);
        Module1.MustEqual(rawData[66, 4], 16.05911, 5);
        Module1.MustEqual(rawData[66, 5], 13.329751, 5);
        Module1.MustEqual(rawData[66, 6], .36174591, 5);
        Module1.MustEqual(rawData[66, 7], -2.2281, 5);

        Module1.MustEqual(rawData[73, 3], 14.37491, 5);
        Module1.MustEqual(rawData[73, 6], -.86401541, 5);
        Module1.MustEqual(rawData[73, 7], 3.387557, 5);


        // check the second data
        Module1.SetTestID(header + "Group 2");
        // Groups 2 and 3 share a 13-column layout that starts with subject and age. Each read
        // replaces the previous group's grid.
        ReadDataTable(OutputFileName(2), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        Module1.MustEqual(nRows, 40, "Number of rows");
        Module1.MustEqual(nColumns, 13, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "subject", "Variable name");
        Module1.MustEqual(rawData[0, 1], "age", "Variable name");
        Module1.MustEqual(rawData[0, 12], "CaseNo", "Variable name");

        Module1.MustEqual(rawData[8, 1], 18.0396720725, 5);

        // check the third data
        Module1.SetTestID(header + "Group 3");
        ReadDataTable(OutputFileName(3), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        Module1.MustEqual(nRows, 40, "Number of rows");
        Module1.MustEqual(nColumns, 13, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "subject", "Variable name");
        Module1.MustEqual(rawData[0, 1], "age", "Variable name");
        Module1.MustEqual(rawData[0, 12], "CaseNo", "Variable name");

        Module1.MustEqual(rawData[8, 1], 19.820512821, 8);

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationTest1



    /// <summary>
    /// Runs Bayesian imputation on the example Ex30 with 10 imputations written as separate files.
    /// It checks imputations 1, 7 and 10 of group 1.
    /// </summary>
    internal static void DataImputationTestEx30()
    {
        string header = "DataImputationTestEx30 - ";
        Module1.SetTestID(header);
        Console.WriteLine("Testing " + Module1.gTestID);
        Module1.OpenExampleAmwFile("Ex30");
        // Lets pending window messages be processed after the example opens, before seeding and
        // before the imputation module starts.
        System.Windows.Forms.Application.DoEvents();
        // Here the seed is set after the file is opened, unlike the other seeded tests, and with
        // different arguments.
        Module1.SetSeed(14942405d, 2);
        PublicDataImputationModule.PublicImputationMain("dummy");
        var theMainForm = PublicDataImputationModule.GetMainForm();
        theOptionsForm = PublicDataImputationModule.GetOptionsForm();
        theMainForm.OptionMethod_MultipleBayesian.Checked = true;
        // MultipleFiles replaces OneFile. The reads below expect one file per imputation,
        // test_b1.txt to test_b10.txt, while the loop still passes the plain group name
        // test_b.txt.
        theMainForm.OptionNumberOfFiles_MultipleFiles.Checked = true;
        theMainForm.TextBoxNImputations.Text = "10";
        // The first option value is 30000 here.
        theOptionsForm.SetOptions(30000, .1, .7);
        int i = 0;
        for (i = 1; i <= theMainForm.ListView1.Items.Count; i++)
        {
            theMainForm.SetOutputFileName(i, OutputFileName(i));
        }

        theMainForm.cmdImpute.PerformClick();
        theMainForm.Close();
        string[,] rawData = null;
        int nRows = 0;
        int nColumns = 0;
        Module1.SetTestID(header + "Group 1");
        // OutputFileName(1, 1) gives c:\testing2\TestOutput\test_b1.txt, and its last row must
        // show Imputation_ 1.
        ReadDataTable(OutputFileName(1, 1), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        Module1.MustEqual(nRows, 73, "Number of rows");
        // Ten columns: eight variables, then CaseNo and Imputation_. Each file holds a single
        // imputation of the 73 cases, so nRows is 73 rather than a multiple of it.
        Module1.MustEqual(nColumns, 10, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "visperc", "variable name");
        Module1.MustEqual(rawData[0, 1], "cubes", "variable name");
        Module1.MustEqual(rawData[0, 7], "verbal", "variable name");
        Module1.MustEqual(rawData[0, 9], "Imputation_", "variable name");

        Module1.MustEqual(rawData[1, 0], 33);
        Module1.MustEqual(rawData[1, 1], 22.544013652676);
        Module1.MustEqual(rawData[1, 7], -.2004507515927);

        Module1.MustEqual(rawData[2, 1], 30.587628147313);
        Module1.MustEqual(rawData[2, 2], 20);
        Module1.MustEqual(rawData[2, 6], 3.7007732937739);
        Module1.MustEqual(rawData[2, 7], -.7354412168733);

        // In row 73, columns 0–2, 4 and 5 keep the same whole numbers across imputations 1, 7 and
        // 10, while columns 3, 6 and 7 change. The three check blocks compare exactly this.
        Module1.MustEqual(rawData[73, 0], 28);
        Module1.MustEqual(rawData[73, 1], 22);
        Module1.MustEqual(rawData[73, 2], 15);
        Module1.MustEqual(rawData[73, 3], 18.226577665859);
        Module1.MustEqual(rawData[73, 4], 23);
        Module1.MustEqual(rawData[73, 5], 30);
        Module1.MustEqual(rawData[73, 6], 2.3276373158194);
        Module1.MustEqual(rawData[73, 7], 5.3916315173655);
        Module1.MustEqual(rawData[73, 8], 73);
        Module1.MustEqual(rawData[73, 9], 1);

        // Files 2 to 6 are read only so that they must exist and be non-empty. Each read
        // overwrites rawData, so the checks that follow apply to file 7, whose Imputation_ cells
        // are 7.
        ReadDataTable(OutputFileName(1, 2), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(1, 3), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(1, 4), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(1, 5), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(1, 6), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(1, 7), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        Module1.MustEqual(nRows, 73, "Number of rows");
        Module1.MustEqual(nColumns, 10, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "visperc", "Variable name");
        Module1.MustEqual(rawData[0, 1], "cubes", "Variable name");
        Module1.MustEqual(rawData[0, 2], "lozenges", "Variable name");
        Module1.MustEqual(rawData[0, 3], "paragrap", "Variable name");
        Module1.MustEqual(rawData[0, 4], "sentence", "Variable name");
        Module1.MustEqual(rawData[0, 5], "wordmean", "Variable name");
        Module1.MustEqual(rawData[0, 6], "spatial", "Variable name");
        Module1.MustEqual(rawData[0, 7], "verbal", "Variable name");
        Module1.MustEqual(rawData[0, 8], "CaseNo", "Variable name");
        Module1.MustEqual(rawData[0, 9], "Imputation_", "Variable name");

        Module1.MustEqual(rawData[1, 0], 33);
        Module1.MustEqual(rawData[1, 1], 22.741451073322);
        Module1.MustEqual(rawData[1, 2], 17);
        Module1.MustEqual(rawData[1, 3], 8);
        Module1.MustEqual(rawData[1, 4], 17);
        Module1.MustEqual(rawData[1, 5], 10);
        Module1.MustEqual(rawData[1, 6], -2.58254211222);
        Module1.MustEqual(rawData[1, 7], -2.513555820281);
        Module1.MustEqual(rawData[1, 8], 1);
        Module1.MustEqual(rawData[1, 9], 7);

        Module1.MustEqual(rawData[40, 0], 19);
        Module1.MustEqual(rawData[40, 1], 23);
        Module1.MustEqual(rawData[40, 2], 4.3567017058937);
        Module1.MustEqual(rawData[40, 3], 7);
        Module1.MustEqual(rawData[40, 4], 13);
        Module1.MustEqual(rawData[40, 5], 19);
        Module1.MustEqual(rawData[40, 6], -2.854578020435);
        Module1.MustEqual(rawData[40, 7], -3.284693881094);
        Module1.MustEqual(rawData[40, 8], 40);
        Module1.MustEqual(rawData[40, 9], 7);
        Module1.MustEqual(rawData[73, 0], 28);
        Module1.MustEqual(rawData[73, 1], 22);
        Module1.MustEqual(rawData[73, 2], 15);
        Module1.MustEqual(rawData[73, 3], 19.256363037568);
        Module1.MustEqual(rawData[73, 4], 23);
        Module1.MustEqual(rawData[73, 5], 30);
        Module1.MustEqual(rawData[73, 6], -6.893975707967);
        Module1.MustEqual(rawData[73, 7], 2.9719181641363);
        Module1.MustEqual(rawData[73, 8], 73);
        Module1.MustEqual(rawData[73, 9], 7);

        // Files 8 and 9 are likewise read only for their existence. The final checks apply to
        // test_b10.txt, with Imputation_ 10.
        ReadDataTable(OutputFileName(1, 8), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(1, 9), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);
        ReadDataTable(OutputFileName(1, 10), rawData: ref rawData, nRows: ref nRows, nColumns: ref nColumns);

        Module1.MustEqual(nRows, 73, "Number of rows");
        Module1.MustEqual(nColumns, 10, "Number of columns");
        Module1.MustEqual(rawData[0, 0], "visperc", "Variable name");
        Module1.MustEqual(rawData[0, 1], "cubes", "Variable name");
        Module1.MustEqual(rawData[0, 2], "lozenges", "Variable name");
        Module1.MustEqual(rawData[0, 3], "paragrap", "Variable name");
        Module1.MustEqual(rawData[0, 4], "sentence", "Variable name");
        Module1.MustEqual(rawData[0, 5], "wordmean", "Variable name");
        Module1.MustEqual(rawData[0, 6], "spatial", "Variable name");
        Module1.MustEqual(rawData[0, 7], "verbal", "Variable name");
        Module1.MustEqual(rawData[0, 8], "CaseNo", "Variable name");
        Module1.MustEqual(rawData[0, 9], "Imputation_", "Variable name");

        Module1.MustEqual(rawData[1, 0], 33);
        Module1.MustEqual(rawData[1, 1], 21.996180503098);
        Module1.MustEqual(rawData[1, 2], 17);
        Module1.MustEqual(rawData[1, 3], 8);
        Module1.MustEqual(rawData[1, 4], 17);
        Module1.MustEqual(rawData[1, 5], 10);
        Module1.MustEqual(rawData[1, 6], .52534395535245);
        Module1.MustEqual(rawData[1, 7], -2.136626216616);
        Module1.MustEqual(rawData[1, 8], 1);
        Module1.MustEqual(rawData[1, 9], 10);

        Module1.MustEqual(rawData[37, 0], 19);
        Module1.MustEqual(rawData[37, 1], 20.986715607027);
        Module1.MustEqual(rawData[37, 2], 7);
        Module1.MustEqual(rawData[37, 3], 15);
        Module1.MustEqual(rawData[37, 4], 19);
        Module1.MustEqual(rawData[37, 5], 19);
        Module1.MustEqual(rawData[37, 6], -4.914298099465);
        Module1.MustEqual(rawData[37, 7], 3.8807849334607);
        Module1.MustEqual(rawData[37, 8], 37);
        Module1.MustEqual(rawData[37, 9], 10);
        Module1.MustEqual(rawData[73, 0], 28);
        Module1.MustEqual(rawData[73, 1], 22);
        Module1.MustEqual(rawData[73, 2], 15);
        Module1.MustEqual(rawData[73, 3], 18.212022208299);
        Module1.MustEqual(rawData[73, 4], 23);
        Module1.MustEqual(rawData[73, 5], 30);
        Module1.MustEqual(rawData[73, 6], 2.5062540742107);
        Module1.MustEqual(rawData[73, 7], 5.2296970656566);
        Module1.MustEqual(rawData[73, 8], 73);
        Module1.MustEqual(rawData[73, 9], 10);

        Console.WriteLine("TESTED " + Module1.gTestID);
    } // DataImputationTestEx30

    /// <summary>
    /// Joins TestingDir, a backslash and the relative name, so MultipleImputation\group1.amw
    /// becomes c:\testing2\MultipleImputation\group1.amw, and passes the don't-save-changes enum
    /// value with it.
    /// </summary>
    internal static void OpenTestingAmwFile(string fileName) => Pd.FileOpen(TestingDir + @"\" + fileName, Pd.PDSaveChangesEnum.pdDontSaveChanges);

    /// <summary>
    /// Reads a tab-separated text file into a string grid: row 0 is the first line and rows 1 to
    /// nRows are the remaining lines, all kept as text. The three ref outputs are replaced on every
    /// call, so the caller keeps only the latest file.
    /// </summary>
    private static void ReadDataTable(string fullFileName, ref string[,] rawData, ref int nRows, ref int nColumns)
    {
        // FileMode.Open throws FileNotFoundException when the file is absent, so a group or
        // imputation file that was never written fails the test here.
        using var fs = new FileStream(fullFileName, FileMode.Open, FileAccess.Read);
        // Encoding.Default decides how non-ASCII header names are decoded, such as the Japanese
        // names expected in DataImputationBayesianEx32a.
        using var sr = new StreamReader(fs, Encoding.Default);

        var body = new ArrayList();
        string line = null;
        string[] items = null;

        // Read the file
        while (true)
        {
            line = sr.ReadLine();
            // Reading stops at end of file (null) and also at the first empty line, so any lines
            // after a blank one are ignored.
            if (String.IsNullOrEmpty(line))
            {
                break;
            }

            // Cells are split on tab only. A line with fewer fields than the header makes the copy
            // loop below throw IndexOutOfRangeException, and any extra fields are dropped.
            items = line.Split('\t');
            body.Add(items);
        }

        // Closes the reader once every line is held in the list; nothing after this point touches
        // the stream.
        sr.Close();

        // Determine the numbers of rows and columns
        items = (string[])body[0];
        // The header line (body[0]) alone fixes the column count. If the file was empty or started
        // with a blank line, body is empty and that access throws ArgumentOutOfRangeException.
        nColumns = items.Length;
        // nRows counts data lines only: a header plus 73 lines gives nRows 73, and rawData is then
        // allocated with 74 rows.
        nRows = body.Count - 1;

        // Put the values in the output variable
        rawData = new string[nRows + 1, nColumns];
        // The upper bound is inclusive, so i runs from 0 to nRows and copies the header along with
        // every data line.
        for (int i = 0; i <= nRows; i++)
        {
            for (int j = 0; j < nColumns; j++)
            {
                rawData[i, j] = ((string[])body[i])[j];
            }
        }
    }

    /// <summary>
    /// Builds c:\testing2\TestOutput\test_&lt;letter&gt;&lt;n&gt;.txt. The letter is 'a' shifted by
    /// groupNumber, and n appears only when dataSetNumber is positive.
    /// </summary>
    private static string OutputFileName(int groupNumber, int dataSetNumber = 0)
    {
        string dataNumberAsString = null;
        // Zero, which is the default, or a negative dataSetNumber adds no suffix and yields the
        // single-file name.
        if (dataSetNumber > 0)
        {
            dataNumberAsString = dataSetNumber.ToString();
        }
        else
        {
            dataNumberAsString = "";
        }

        // 'a' is 97, so group 1 maps to 98 ('b') and group 2 to 'c'; OutputFileName(1, 7) is
        // c:\testing2\TestOutput\test_b7.txt. Group 0 would give 'a', and groups above 25 run past
        // 'z', with group 26 giving '{'.
        return TestOutputDir + @"\test_" + (Convert.ToChar(Convert.ToInt32('a') + groupNumber)).ToString() +
               dataNumberAsString + ".txt";
    }
}
