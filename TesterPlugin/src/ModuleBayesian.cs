/*
 * Drives the Amos Bayesian sampler over example models and, in most methods, checks its output
 * against fixed expected values. Each Do method opens an example file, sets a test ID and seed,
 * builds a CAmosBayes engine from the model XML and runs the sampler with a given burn-in. It then
 * reads cells from the main form's grid, the fit summary form or the posterior predictive grid.
 * The main form is kept in the static theMainForm field, which the AreEqual and ToolBarClick
 * helpers read, so each test must set it before calling them. Mismatches go through ShowError,
 * which counts them and lets the user stop the run by throwing.
 */
using System;
using System.Reflection;
using NUnit.Framework;
using System.Windows.Forms;
using ClassLibrary1;
using Amos;
using static Tester.Module1;
using Microsoft.VisualBasic;

namespace Tester
{
    /// <summary>
    /// Static test module: the Do methods are the entry points, and the private helpers below them
    /// compare what the sampler produced with hard-coded expectations.
    /// </summary>
    static class ModuleBayesian
    {
        /// <summary>
        /// Shared between each test method and the helpers. It is overwritten by every test right
        /// after engine.Init, so the helpers always act on the form of the test currently running.
        /// Calling AreEqual or ToolBarClick before it is set in a run would use a null or stale
        /// form.
        /// </summary>
        static Amos.NSBayes.FrmMain theMainForm;

        /// <summary>
        /// Compared against the low byte of the current culture's LCID. The tests that check label
        /// text use it to pick which expected string to assert.
        /// </summary>
        public const int LANGID_JAPANESE = 0x11;
        const int LANGID_ENGLISH = 0x9;
        const int LANGID_GERMAN = 0x7;

        /// <summary>
        /// Language switch for expected labels. It returns true only when English is not forced and
        /// the culture's low LCID byte matches LANGID_JAPANESE.
        /// </summary>
        internal static bool IsJapanese()
        {
            // Masking with 0xFF keeps only the low byte. For example, LCID 0x0411 gives 0x11 and
            // matches, while 0x0409 gives 0x09 and does not.
            return !IsForceEnglish() && ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE);
        }

        /// <summary>
        /// Column indexes into the main form's result grid. The AreEqual overloads cast a member to
        /// int and pass it as the column argument of TestGetGridEntry, with the row given
        /// separately as a plain int.
        /// </summary>
        public enum columns
        {
            /// <summary>
            /// The tests read text labels, not numbers, from this column and compare them as
            /// strings.
            /// </summary>
            Picture = 2,
            Mean = 3,
            SE = 4,
            SD = 5,
            CS = 6,
            Median = 7,
            /// <summary>
            /// LowerBound and UpperBound sit between Median and Skewness. Renumbering any member
            /// shifts which grid column every check reads.
            /// </summary>
            LowerBound = 8,
            UpperBound = 9,
            Skewness = 10,
            Kurtosis = 11,
            Min = 12,
            Max = 13,
            /// <summary>
            /// The tests compare short parameter names in this column as strings, including
            /// single-space entries.
            /// </summary>
            Name = 14
        }

        /// <summary>
        /// Runs the Ex32-a sampler setup with no value checks. It only opens and closes the fit
        /// summary, so it exercises the run-and-close path by itself.
        /// </summary>
        public static int DoExperimental()
        {
            OpenExampleAmwFile("Ex32-a");
            SetSeed(14942405);
            // Reflection gives this method's own name, so error messages and gTestID identify the
            // test without a hand-typed string.
            SetTestID(MethodInfo.GetCurrentMethod().Name);

            // Created before the try so that the finally block can reach it and dispose its
            // AmosEngine even when Init or sampling throws.
            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    // User interaction is turned off before any engine call that could raise a
                    // dialog. The finally block turns it back on whether the test passes,
                    // mismatches or throws.
                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        // GetXML fills xml through the ref argument, and that XML is what Init
                        // builds the engine from. This is why the empty string starts the sequence
                        // rather than a model.
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        // Must come before ToolBarClick and any AreEqual call, since those read
                        // theMainForm.
                        theMainForm = engine.GetFormMain();
                        const int burnInSize = 6000;
                        // The returned flag is kept only to hand back to UnInit at the end of the
                        // try.
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);
                        ToolBarClick("FitMeasures");
                        // fitmeasurements and other output tabs
                        theMainForm.theFrmFitSummary.TestCloseButton();

                        // UnInit runs only on the normal path. If anything above throws, only the
                        // finally cleanup runs.
                        engine.UnInit(runningIsContinued);
                    }
                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            // Returns 0 whenever it returns normally. Mismatches are reported through ShowError
            // and gErrorCount, not through the return value.
            return 0;
        }

        /// <summary>
        /// Samples the Ex32-a model and checks grid cells on the first page, the localized label in
        /// row 5, and three fit summary values.
        /// </summary>
        public static int DoEx32a()
        {
            OpenExampleAmwFile("Ex32-a");
            SetSeed(14942405);
            // A literal ID is used here instead of the method name, so mismatch messages name this
            // test as "Ex32-a".
            SetTestID("Ex32-a");

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();
                        const int burnInSize = 6000;
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);
                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, -0.289977714490708d);

                        // Row 4 is checked for both its mean and its maximum. A change in either
                        // the sampled chain or the column layout shows up here.
                        AreEqual(4, columns.Max, 0.274840861558914d);

                        // Early startdate means higher score
                        if (IsJapanese())
                        {
                            // The variable label in the Picture column is localized, so the
                            // expected text depends on IsJapanese.
                            AreEqual(5, columns.Picture, "経過平方根<--開始年");
                        }
                        else
                        {
                            // Label expected when IsJapanese is false, including when English is
                            // forced on a Japanese system.
                            AreEqual(5, columns.Picture, "timesqr<--acceptyr");
                        }

                        // Rows 5 and 24 are checked for several statistics. Each value is compared
                        // by AreEqual(int, int, double) through SelfTestEqual, not by exact
                        // equality.
                        AreEqual(5, columns.Mean, 1.44399030972476);
                        AreEqual(5, columns.SE, 0.0139334067013469);
                        AreEqual(5, columns.SD, 0.809029829895384);

                        AreEqual(5, columns.Skewness, 0.151510328682305d);
                        AreEqual(5, columns.Kurtosis, 0.0685323070426302d);

                        AreEqual(24, columns.Mean, 200.493679278056d);
                        AreEqual(24, columns.Max, 404.836639404297d);

                        // Opens the fit summary through the main form's toolbar. This must happen
                        // before theFrmFitSummary is read below.
                        ToolBarClick("FitMeasures");
                        // fitmeasurements and other output tabs
                        MustEqual(theMainForm.theFrmFitSummary.TestGetPPP(), 0.48D, "TestGetPPP");
                        // MustEqual takes the value read from the fit summary first, then the
                        // expected value, then a label used in its message.
                        MustEqual(theMainForm.theFrmFitSummary.TestGetDic(), "DIC value", "DIC");
                        MustEqual(theMainForm.theFrmFitSummary.TestGetEffectiveNumberOfParameters(), "ENN value", "Effective Number of Parameters");

                        // Closes the fit summary before UnInit ends the run.
                        theMainForm.theFrmFitSummary.TestCloseButton();

                        engine.UnInit(runningIsContinued);
                    }
                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Samples the Ex26 model with a longer burn-in. It checks the fit summary first and then
        /// the first page of the grid, with begin and end markers written to the console.
        /// </summary>
        public static int DoBayesSelfTest_Ex26()
        {
            OpenExampleAmwFile("Ex26");

            SetTestID(MethodInfo.GetCurrentMethod().Name);
            // gTestID was just set from the method name, so this line prints the test's own name.
            Console.WriteLine("Testing " + gTestID);

            // Here the seed is set after the ID, but still before the engine is built and sampled,
            // which is the order the expected values depend on.
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();
                        // A burn-in of 22500, larger than in the other tests. Changing it changes
                        // every expected number that follows.
                        const int burnInSize = 22500;
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);
                        ToolBarClick("FitMeasures");
                        // fitmeasurements and other output tabs
                        MustEqual(theMainForm.theFrmFitSummary.TestGetPPP(), String2FromDouble(0.45d), "Posterior Predictive P");
                        // Expected fit values pass through String2FromDouble, so they match the
                        // text form shown in the summary. For example, 10.17 becomes "10.17" and
                        // 4.4 becomes "4.40".
                        MustEqual(theMainForm.theFrmFitSummary.TestGetDic(), String2FromDouble(10.17d), "DIC");
                        MustEqual(theMainForm.theFrmFitSummary.TestGetEffectiveNumberOfParameters(), String2FromDouble(4.4d), "Effective Number of Parameters");
                        // The fit summary is closed before the grid rows are read from the main
                        // form.
                        theMainForm.theFrmFitSummary.TestCloseButton();


                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, 70.9689385131836);
                        // The row 5 label is localized, so the expected text depends on
                        // IsJapanese.
                        if (IsJapanese())
                        {
                            AreEqual(5, columns.Picture, "ﾎﾞｷｬﾌﾞﾗﾘ");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "vocabulary");
                        }
                        // Row 4 is checked for both mean and max, and rows 5 and 14 for their
                        // means.
                        AreEqual(5, columns.Mean, 62.56955385454d);


                        AreEqual(4, columns.Max, 74.077255249023d);
                        AreEqual(14, columns.Mean, 158.773428068034d);

                        engine.UnInit(runningIsContinued);
                        // Printed only if every step above finished without an exception. A thrown
                        // ShowError skips it and goes straight to the finally block.
                        Console.WriteLine("TESTED " + gTestID);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Samples the Ex34-a model and checks two pages of the grid: the first page, then the page
        /// at tab index 2.
        /// </summary>
        public static int DoBayesSelfTest_Ex34a()
        {
            OpenExampleAmwFile("Ex34-a");
            SetTestID(MethodInfo.GetCurrentMethod().Name);
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();
                        const int burnInSize = 5000;
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);

                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, 1.46167831366062d);
                        // Unlike IsJapanese, this inline test reads the culture directly and does
                        // not consult IsForceEnglish.
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        // Row 5 mean, row 4 max and rows 14 and 18 are checked on the first page
                        // before the tab switch.
                        AreEqual(5, columns.Mean, 0.246491030544043d);

                        AreEqual(4, columns.Max, 1.54518210887909d);
                        AreEqual(14, columns.Mean, 0.034233504409343d);

                        AreEqual(18, columns.Mean, 0.332234379547834d);

                        // The SE column is checked along with the mean in row 18, so a change in
                        // chain length or autocorrelation would also be caught.
                        AreEqual(18, columns.SE, 0.000314481746837135d);

                        // Page 3 of FrmMain model2
                        theMainForm.TabControl1.SelectedIndex = 2;

                        // These reads come after the switch to tab index 2 and use that page's
                        // expected values, with the same row and column numbers as before.
                        AreEqual(4, columns.Mean, 5.54366534881592);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(5, columns.Mean, 2.03100884463787);

                        AreEqual(4, columns.Max, 5.96852397918701);
                        AreEqual(14, columns.Mean, 0.379357664304972);

                        // Row 18 on the second checked page is compared for mean and SE, mirroring
                        // the first page.
                        AreEqual(18, columns.Mean, 0.325158997768164d);

                        AreEqual(18, columns.SE, 0.00129786488928847d);

                        // Ends the run with the flag returned by RunSampler0.
                        engine.UnInit(runningIsContinued);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same structure as the Ex34-a test, for the Ex34-b example with a burn-in of 2000. It
        /// checks rows 4, 5, 10 and 14 on two pages.
        /// </summary>
        public static int DoBayesSelfTest_Ex34b()
        {
            OpenExampleAmwFile("Ex34-b");
            SetTestID(MethodInfo.GetCurrentMethod().Name);
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();
                        // A shorter burn-in than Ex34-a, so the expected numbers differ even where
                        // the rows match.
                        const int burnInSize = 2000;
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);

                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, 1.46079303866625d);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(5, columns.Mean, 0.245906069047749d);


                        AreEqual(4, columns.Max, 1.54406034946442d);
                        // Row 10 appears here, while Ex34-a checks row 18. The two examples lay
                        // out their rows differently.
                        AreEqual(10, columns.Mean, 0.0121868804353289d);

                        AreEqual(14, columns.Mean, 0.334357156410813d);

                        AreEqual(14, columns.SE, 0.000799062783218534d);

                        // Page 3 of FrmMain model2
                        theMainForm.TabControl1.SelectedIndex = 2;

                        // Read after selecting tab index 2, so these expectations belong to that
                        // page.
                        AreEqual(4, columns.Mean, 5.53548423624039);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(5, columns.Mean, 2.02627891469002);


                        AreEqual(4, columns.Max, 5.80719137191772);
                        AreEqual(10, columns.Mean, 0.0771624765750021);

                        // The row 14 mean and SE close out the checks on the second page.
                        AreEqual(14, columns.Mean, 0.336437542080879d);

                        AreEqual(14, columns.SE, 0.0011226212765716d);

                        engine.UnInit(runningIsContinued);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Samples the Ex35-a model and checks means, names and SE on the first page, then means
        /// and SE on the page at tab index 2.
        /// </summary>
        public static int DoBayesSelfTest_Ex35a()
        {
            OpenExampleAmwFile("Ex35-a");
            SetTestID(MethodInfo.GetCurrentMethod().Name);
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();

                        // Burn-in for this example. The expected values below are tied to this
                        // size and the seed set above.
                        const int burnInSize = 2000;
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);

                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, 4.34478454327583);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(5, columns.Mean, 1.34898234629631);


                        AreEqual(4, columns.Max, 4.79296922683716);
                        // The Name column is compared as text, for example "c12" in row 9 and "v1"
                        // and "v2" in rows 13 and 14.
                        AreEqual(9, columns.Name, "c12");
                        AreEqual(13, columns.Name, "v1");
                        AreEqual(14, columns.Name, "v2");
                        // Row 14 is checked for both its name and its mean, so a row shift would
                        // surface as a name mismatch before the numeric one.
                        AreEqual(14, columns.Mean, 0.0395518525056541);

                        AreEqual(18, columns.Mean, 0.360176711887121d);

                        AreEqual(18, columns.SE, 0.00131190521265256d);

                        // Page 3 of FrmMain model2
                        theMainForm.TabControl1.SelectedIndex = 2;

                        // After switching to tab index 2, rows 4 and 9 are the only rows checked
                        // on that page.
                        AreEqual(4, columns.Mean, 1.46327243191004);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(9, columns.Mean, 0.333332673750818);

                        AreEqual(9, columns.SE, 0.000851568801888763);

                        // Ends the run. This line is only reached if no check threw.
                        engine.UnInit(runningIsContinued);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Samples the Ex35-b model. It checks names in rows 9 and 10, means and SE on the first
        /// page, and then the page at tab index 2.
        /// </summary>
        public static int DoBayesSelfTest_Ex35b()
        {
            OpenExampleAmwFile("Ex35-b");
            SetTestID(MethodInfo.GetCurrentMethod().Name);
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();

                        const int burnInSize = 2000;

                        // Starts sampling with dialogs and output enabled, like most tests here.
                        // Ex36-b is the exception.
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);

                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, 4.30721050858498);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(5, columns.Mean, 1.33748385483027);


                        AreEqual(4, columns.Max, 4.53582572937012);
                        // Here the names "v1" and "v2" sit in rows 9 and 10, while Ex35-a has them
                        // in rows 13 and 14.
                        AreEqual(9, columns.Name, "v1");
                        AreEqual(10, columns.Name, "v2");

                        AreEqual(10, columns.Mean, 0.0384527302775532);

                        // Each AreEqual call reports on its own, so a wrong value in this cell
                        // produces a separate ShowError for each call that checks it.
                        AreEqual(14, columns.Mean, 0.352105817653239);

                        AreEqual(14, columns.Mean, 0.352105817653239);

                        AreEqual(14, columns.SE, 0.00107431676223429);

                        // Page 3 of FrmMain model2
                        theMainForm.TabControl1.SelectedIndex = 2;

                        // Second page checks begin after the tab switch, with expected values for
                        // that page.
                        AreEqual(4, columns.Mean, 1.46166891133785);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(9, columns.Mean, 0.333853670820594);

                        AreEqual(9, columns.SE, 0.000856543781045177);

                        // Closes out the run with the flag from RunSampler0.
                        engine.UnInit(runningIsContinued);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Samples the Ex35-c model, checks blank entries in the Name column, and then means and SE
        /// on the page at tab index 2.
        /// </summary>
        public static int DoBayesSelfTest_Ex35c()
        {
            OpenExampleAmwFile("Ex35-c");
            SetTestID(MethodInfo.GetCurrentMethod().Name);
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();

                        const int burnInSize = 2000;
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);

                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, 4.26562299013138);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(5, columns.Mean, 1.32165828555822);


                        AreEqual(4, columns.Max, 4.57577562332153);
                        // Expected names here are a single space, not empty. If reading the cell
                        // throws, the empty default in the string AreEqual still mismatches and is
                        // reported.
                        AreEqual(9, columns.Name, " ");
                        AreEqual(10, columns.Name, " ");

                        AreEqual(10, columns.Mean, 0.0410161413294263);

                        // The row 14 mean and SE close the first page before the tab switch.
                        AreEqual(14, columns.Mean, 0.334085978269577);

                        AreEqual(14, columns.SE, 0.00179761777578271);

                        // Page 3 of FrmMain model2
                        theMainForm.TabControl1.SelectedIndex = 2;

                        // These reads follow selecting tab index 2, so they use that page's
                        // expected values.
                        AreEqual(4, columns.Mean, 1.46140960252285);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        else
                        {
                            AreEqual(5, columns.Picture, "PetalWidth");
                        }
                        AreEqual(9, columns.Mean, 0.0325459434390068);

                        AreEqual(9, columns.SE, 0.000252458965827224);

                        // Reached only when every comparison either passed or the user chose to
                        // continue.
                        engine.UnInit(runningIsContinued);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Samples the Ex36-a model and checks the first tab, then the tab at index 1. Row 12 and
        /// 17 checks include the CS column, and row 21 includes skewness and kurtosis.
        /// </summary>
        public static int DoBayesSelfTest_Ex36a()
        {
            OpenExampleAmwFile("Ex36-a");
            SetTestID(MethodInfo.GetCurrentMethod().Name);
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();

                        const int burnInSize = 2000;

                        // Sampling with output shown. The grid pages read below are filled by this
                        // run.
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: false);

                        // Data table is understood to be on Page 1 of FrmMain
                        AreEqual(4, columns.Mean, 2.08231154865026);
                        // The SE of row 4 is checked next to its mean, and the label is read from
                        // row 8.
                        AreEqual(4, columns.SE, 0.00274688894308167);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(8, columns.Picture, "dosage");
                        }
                        else
                        {
                            AreEqual(8, columns.Picture, "dosage");
                        }
                        AreEqual(12, columns.Mean, 5.39401989579201);
                        // The CS column is checked for rows 12 and 17, with expected values just
                        // above 1.
                        AreEqual(12, columns.CS, 1.00077095749969);

                        AreEqual(17, columns.Mean, 1.0429088344276);
                        AreEqual(17, columns.CS, 1.00091196090598);

                        AreEqual(21, columns.Mean, 0.246996559016407);
                        AreEqual(21, columns.Skewness, 0.129028540423288);
                        AreEqual(21, columns.Kurtosis, 0.00892729938306225);


                        // Selects tab index 1, not 2 as in the Ex34 and Ex35 tests. The following
                        // reads use that page.
                        theMainForm.TabControl1.SelectedIndex = 1;

                        AreEqual(4, columns.Mean, 1.99984140634537);
                        AreEqual(4, columns.SE, 0.000921989436957004);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(8, columns.Picture, "dosage");
                        }
                        else
                        {
                            AreEqual(8, columns.Picture, "dosage");
                        }
                        // The same rows and columns as on the first tab, but with that tab's
                        // expected values.
                        AreEqual(12, columns.Mean, 9.95493643045425);
                        AreEqual(12, columns.CS, 1.00041856882741);

                        AreEqual(17, columns.Mean, 1.03107462477684);
                        AreEqual(17, columns.CS, 1.00047409289971);

                        AreEqual(21, columns.Mean, 0.753003441482782);

                        // Row 21 skewness has the opposite sign on this tab, and kurtosis is close
                        // to the first tab's value.
                        AreEqual(21, columns.Skewness, -0.129028565756851);
                        AreEqual(21, columns.Kurtosis, 0.00892726697559532);

                        // Ends the run with the flag from RunSampler0.
                        engine.UnInit(runningIsContinued);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Samples the Ex36-b model with output suppressed. It checks the posterior predictive grid
        /// read from the engine, then the fit summary, then two tabs of the main grid.
        /// </summary>
        public static int DoBayesSelfTest_Ex36b()
        {
            OpenExampleAmwFile("Ex36-b");
            SetTestID(MethodInfo.GetCurrentMethod().Name);
            SetSeed(14942405);

            var engine = new Amos.NSBayes.CAmosBayes();
            {
                {
                    string xml = "";

                    Amos.Pd.EnableUserInteraction(false, false);

                    try
                    {
                        Amos.Pd.GetXML(ref xml);
                        engine.Init(xml);
                        theMainForm = engine.GetFormMain();

                        const int burnInSize = 2000;
                        // Unlike the other tests, suppressOutput is true here. The first checks
                        // read from the engine rather than the form.
                        bool runningIsContinued = engine.RunSampler0(burnInSize, noDialogs: false, suppressOutput: true);

                        // Row 0 of the posterior predictive grid holds header text, so these
                        // entries are compared as strings through the string GridMustEqual.
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(0, 1), 0, 1, "performance");
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(0, 2), 0, 2, "dosage");
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(0, 3), 0, 3, "P(Cluster1)");
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(0, 4), 0, 4, "P(Cluster2)");

                        // From row 1 onward the entries are numbers, so the double overload is
                        // used. For example, row 1 expects 0.91 and 0.09 in columns 3 and 4.
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(1, 1), 1, 1, 21.2031284997218);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(1, 2), 1, 2, 6.66331007602931);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(1, 3), 1, 3, 0.91d);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(1, 4), 1, 4, 0.09d);

                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(80, 1), 80, 1, 14.0663816180179);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(80, 2), 80, 2, 3.37110476693955);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(80, 3), 80, 3, 0.35D);

                        // Rows 1, 80 and 400 are sampled, and each is checked in columns 1 through
                        // 4.
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(80, 4), 80, 4, 0.65);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(400, 1), 400, 1, 14.4601617045413);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(400, 2), 400, 2, 1.39569592892094);

                        // Row 400 expects 0.00 and 1.00 in columns 3 and 4.
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(400, 3), 400, 3, 0.00);
                        GridMustEqual(engine.TestGetPosteriorPredictiveGridEntry(400, 4), 400, 4, 1.00);

                        // Opens the fit summary. Only the PPP expectation goes through
                        // String2FromDouble, as ".56"-style text in a culture with a "."
                        // separator.
                        ToolBarClick("FitMeasures");
                        // fitmeasurements and other output tabs
                        MustEqual(theMainForm.theFrmFitSummary.TestGetPPP(), String2FromDouble(0.56d), "Posterior Predictive P");

                        MustEqual(theMainForm.theFrmFitSummary.TestGetDic(), "DIC value", "DIC");
                        MustEqual(theMainForm.theFrmFitSummary.TestGetEffectiveNumberOfParameters(), "ENN value", "Effective Number of Parameters");
                        // The summary is closed before the main grid checks, which read
                        // theMainForm directly.
                        theMainForm.theFrmFitSummary.TestCloseButton();


                        AreEqual(4, columns.Mean, 2.01519694268703);
                        AreEqual(4, columns.SE, 0.000793265204697493);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            AreEqual(8, columns.Picture, "dosage");
                        }
                        else
                        {
                            AreEqual(8, columns.Picture, "dosage");
                        }
                        // Row 12 mean and CS, row 17 mean and CS, and row 21 mean, skewness and
                        // kurtosis are checked on the first tab.
                        AreEqual(12, columns.Mean, 5.88903521966934);
                        AreEqual(12, columns.CS, 1.00046834387894);

                        AreEqual(17, columns.Mean, 2.97035208368301);
                        AreEqual(17, columns.CS, 1.00049618807909);

                        AreEqual(21, columns.Mean, 0.24790533388406);

                        AreEqual(21, columns.Skewness, 0.0624049197683942d);
                        AreEqual(21, columns.Kurtosis, -0.0790462400900256);


                        // Selects tab index 1 for the checks that follow.
                        theMainForm.TabControl1.SelectedIndex = 1;

                        AreEqual(4, columns.Mean, 2.12589932620525);
                        AreEqual(4, columns.SE, 0.00331007049901196);
                        if ((System.Globalization.CultureInfo.CurrentCulture.LCID & 0xFF) == LANGID_JAPANESE)
                        {
                            // On this tab the label is read from row 4, while the first tab uses
                            // row 8.
                            AreEqual(4, columns.Picture, "dosage");
                        }
                        else
                        {
                            AreEqual(4, columns.Picture, "dosage");
                        }
                        AreEqual(12, columns.Mean, 3.4453410077095);
                        AreEqual(12, columns.CS, 1.00029684977265);

                        // Row 16 on this tab carries the skewness and kurtosis checks that row 21
                        // carries on the first tab.
                        AreEqual(16, columns.Mean, 0.752094665616751);
                        AreEqual(16, columns.Skewness, -0.062404997076795);
                        AreEqual(16, columns.Kurtosis, -0.0790463668576527);


                        // Ends the run with the flag returned by RunSampler0.
                        engine.UnInit(runningIsContinued);
                    }

                    finally { Amos.Pd.EnableUserInteraction(true, false); if (engine.GetAmosEngine() != null) engine.GetAmosEngine().Dispose(); }
                }
            }
            return 0;
        }

        /// <summary>
        /// Central failure report. It adds one to gErrorCount, writes the message to the console,
        /// and asks the user whether to go on. Answering No throws
        /// ExceptionMessageAlreadyDisplayed, which leaves the running test through its finally
        /// block.
        /// </summary>
        public static void ShowError(string message)
        {
            gErrorCount = gErrorCount + 1;
            // Every line break is turned into a line break plus a marker. For example, "a\r\nb"
            // prints as "\r\n>>>>>>>>  a\r\n>>>>>>>>  b\r\n", so each line of the message is
            // flagged.
            Console.WriteLine((Constants.vbCrLf + message).Replace(Constants.vbCrLf, Constants.vbCrLf + ">>>>>>>>  ") + Constants.vbCrLf);

            // The count is updated and the message printed before the box is shown, so a failure
            // is recorded even if the user then stops the run.
            if (Su.WinformsMessageBox((message + "\r\n\r\n") + "Do you want to continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                throw new ExceptionMessageAlreadyDisplayed();
        }

        /// <summary>
        /// Appends the exception's message in brackets on a new line, then reports through the
        /// single-argument ShowError, so the count and prompt behave the same.
        /// </summary>
        public static void ShowError(string message, Exception ex)
        {
            ShowError(message + "\r\n[" + ex.Message + "]");
        }

        /// <summary>
        /// Used for header cells of the posterior predictive grid. The row and column go into the
        /// label, for example "Posterior Predictive (0,1)".
        /// </summary>
        static void GridMustEqual(string encounteredValue, int i, int j, string targetValue)
        {
            MustEqual(encounteredValue, targetValue, "Posterior Predictive (" + i.ToString() + "," + j.ToString() + ")");
        }

        /// <summary>
        /// Numeric form for body cells. The encountered value is still a string, and MustEqual
        /// compares it with the double target.
        /// </summary>
        static void GridMustEqual(string encounteredValue, int i, int j, double targetValue)
        {
            MustEqual(encounteredValue, targetValue, "Posterior Predictive (" + i.ToString() + "," + j.ToString() + ")");
        }

        /// <summary>
        /// Lets tests pass a columns member. The cast gives its grid index, for example
        /// columns.Picture becomes 2.
        /// </summary>
        static void AreEqual(int i, columns j, string targetValue)
        {
            AreEqual(i, (int)j, targetValue);
        }

        /// <summary>
        /// Numeric counterpart of the overload above. It casts the column and delegates to the
        /// int-based double comparison.
        /// </summary>
        static void AreEqual(int i, columns j, double targetValue)
        {
            AreEqual(i, (int)j, targetValue);
        }

        /// <summary>
        /// Reads one cell from theMainForm's grid as a string and reports any difference from the
        /// target through ShowError.
        /// </summary>
        static void AreEqual(int i, int j, string targetValue)
        {
            // Stays empty if the read or cast throws. Any non-empty target then also fails the
            // comparison, so one bad read can produce two reports.
            string encounteredValue = "";
            try
            {
                // A cell value that is not a string makes this cast throw, which is caught and
                // reported as a read failure.
                encounteredValue = (string)theMainForm.TestGetGridEntry(i, j);
            }
            catch (Exception ex)
            {
                ShowError(("Comparing strings" + "\r\n") + i.ToString() + " " + j.ToString() + "\r\n" + ex.ToString(), ex);
            }

            // Ordinary string equality is used, so case and spacing must match exactly, including
            // single-space targets.
            if (encounteredValue != targetValue)
                ShowError("String mismatch in " + gTestID + ". " + ("row = " + i.ToString() + " column = " + j.ToString()) + "\r\n\tvalue = [" + encounteredValue + "]\r\n\tcorrect value = [" + targetValue + "]");
        }

        /// <summary>
        /// Reads a cell, converts it to double and compares it with SelfTestEqual, reporting a
        /// failure through ShowError.
        /// </summary>
        static void AreEqual(int i, int j, double targetValue)
        {
            // Stays 0 if the read or conversion throws. The comparison then still runs against the
            // target and can report a second error.
            double d = 0;
            try
            {
                d = Convert.ToDouble(theMainForm.TestGetGridEntry(i, j));
            }
            catch (Exception ex)
            {
                ShowError(("Comparing doubles" + "\r\n") + i.ToString() + " " + j.ToString() + "\r\n" + ex.ToString(), ex);
            }

            // Equality is decided by SelfTestEqual rather than ==, and both values are printed on
            // a mismatch.
            if (!SelfTestEqual(d, targetValue))
                ShowError("Double mismatch in " + gTestID + ". " + ("row = " + i.ToString() + " column = " + j.ToString()) + "\r\n\tvalue = " + d.ToString() + "\r\n\tcorrect value = " + targetValue.ToString());
        }

        /// <summary>
        /// Forwards a toolbar key to the current main form. Tests call it with "FitMeasures" before
        /// reading theFrmFitSummary.
        /// </summary>
        static void ToolBarClick(string key)
        {
            theMainForm.TestToolBarClick(key);
        }

        /// <summary>
        /// Turns an expected double into the two-decimal text used by the fit summary checks.
        /// </summary>
        internal static string String2FromDouble(double d)
        {
            // The custom format ".00" always gives two decimals and uses the current culture's
            // separator. For example, 0.45 gives ".45", 4.4 gives "4.40" and 10.17 gives "10.17",
            // while a culture with a comma separator gives ",45".
            return d.ToString(".00");
        }

    }
}
