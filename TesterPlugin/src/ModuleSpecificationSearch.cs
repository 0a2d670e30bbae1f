/*
 * Drives the specification-search plugin through scripted runs and checks the result grid cell by
 * cell, throwing an exception at the first mismatch. Each test sets a test ID, builds a CPlugin,
 * calls SelfTest with that ID, and stores the plugin's main form in the shared static field that
 * the toolbar and grid helpers read. It then marks paths optional, sets options through
 * SetOptions, may pick a search algorithm on the options form, clicks run, and compares row and
 * column counts, headings and chosen cells. Each test ends by closing the form and calling
 * Module1.NewFile, and returns 0 when no check throws.
 */
using System;
using System.Windows.Forms;
using Amos.NSSpecSearch;

namespace Tester
{
	
	/// <summary>
	/// Static holder for the tests and their helpers. They all share theMainForm, so the tests run
	/// one after another, and each test replaces the field before its first toolbar click or grid
	/// check.
	/// </summary>
	static class ModuleSpecificationSearch
	{
		
		/// <summary>
		/// Main form of the plugin created by the current test. ToolBarClick and all three
		/// GridMustEqual overloads read it. It is null until a test assigns it from GetFormMain.
		/// </summary>
		static FrmSpecSearch theMainForm;
		
        /// <summary>
        /// Passes a toolbar key to TestToolBarClick on the current main form. The keys used in this
        /// file are toolDrawOptional, toolOptions and toolRun.
        /// </summary>
        static void ToolBarClick(string key)
        {
            theMainForm.TestToolBarClick(key);
        }
		
		/// <summary>
		/// Marks three paths optional: both directions between academic and attract, and the path
		/// between error1 and error2. It runs without choosing an algorithm on the options form. It
		/// then checks columns 1, 3 to 12 and 14 to 16 of all ten grid rows: the heading row,
		/// models 1 to 8 in rows 2 to 9, and the saturated row 10.
		/// </summary>
		internal static int TestEx22a()
		{
			// SetTestID comes first because the console lines, SelfTest and every mismatch message
			// read Module1.gTestID.
			Module1.SetTestID("Ex22a");
			Console.WriteLine("Testing " + Module1.gTestID);
			
			CPlugin thePlugin = new CPlugin();
			// SelfTest receives the same ID before the main form and the CSpecSearch object are
			// fetched from this plugin.
			thePlugin.SelfTest(Module1.gTestID);
            // The field is set here, before the first ToolBarClick, because that helper and every
            // grid check go through it.
            theMainForm = thePlugin.GetFormMain();
			CSpecSearch theSpecSearch = thePlugin.GetSpecSearch();
			
			// Draw the basic model
            ToolBarClick("toolDrawOptional");
			// After the toolDrawOptional click, each OnArrow call names a path by its two end
			// variables through Amos.Pd.PDE. These three calls make up the optional set for this
			// test.
			theSpecSearch.OnArrow(Amos.Pd.PDE("academic", "attract"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("attract", "academic"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("error1", "error2"));
			
			// Options are set after the paths are marked and before the run, so the run sees both.
			SetOptions(thePlugin);
			// Run the numerical analysis
            ToolBarClick("toolRun");
			
			// Ten rows are one heading row, eight model rows and one saturated row. Seventeen
			// columns are reported, but no check below reads column 0.
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfRows(), 10, "Number of rows");
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfColumns(), 17, "Number of columns");
			
			// Check the headings
			GridMustEqual(1, 1, "Model");
			// Column 2 is skipped here and in every data row. Column 13 is checked only as a
			// heading.
			GridMustEqual(1, 3, "Params");
			GridMustEqual(1, 4, "df");
			GridMustEqual(1, 5, "C");
			GridMustEqual(1, 6, "C - df");
			GridMustEqual(1, 7, "AIC 0");
			GridMustEqual(1, 8, "BCC 0");
			GridMustEqual(1, 9, "BIC 0");
			GridMustEqual(1, 10, "C / df");
			GridMustEqual(1, 11, "p");
			GridMustEqual(1, 12, "Notes");
            GridMustEqual(1, 13, "Derived fit indices");
			GridMustEqual(1, 14, "RMSEA");
			GridMustEqual(1, 15, "CFI 1");
			GridMustEqual(1, 16, "CFI 2");
            			
			// Check model 1
			GridMustEqual(2, 1, 1.0);
			// In each row of this test, Params plus df is 21, which is the Params count of the
			// saturated row: 16 + 5, 17 + 4, 18 + 3, 19 + 2 and 21 + 0.
			GridMustEqual(2, 3, 16.0);
			GridMustEqual(2, 4, 5.0);
			GridMustEqual(2, 5, 67.341743612416);
			// C - df follows from the two cells before it: 67.341743612416 - 5 = 62.341743612416.
			GridMustEqual(2, 6, 62.341743612416);
            // AIC 0 equals C + 2 × Params less the same sum for model 2, which is the smallest in
            // this run. For model 1: 67.341743612416 + 32 - (3.070702633611 + 34) =
            // 62.271040978805.
            GridMustEqual(2, 7, 62.271040978805);
            GridMustEqual(2, 8, 62.201389237511);
            GridMustEqual(2, 9, 58.928706726841);
            // C / df: 67.341743612416 / 5 = 13.4683487224832, which is 13.468348722483 to twelve
            // places.
            GridMustEqual(2, 10, 13.468348722483);
            // How close the grid value must be to this exact 0.0 is left to Module1.SelfTestEqual.
            GridMustEqual(2, 11, 0.0);
            // Notes is empty for every model row of this test, so it is checked with the string
            // overload and an empty target.
            GridMustEqual(2, 12, "");
			GridMustEqual(2, 14, 0.244834605893);
			GridMustEqual(2, 15, 0.708410774529);
			GridMustEqual(2, 16, 0.641706091519);
			
			// Check model 2
			GridMustEqual(3, 1, 2.0);
			GridMustEqual(3, 3, 17.0);
			GridMustEqual(3, 4, 4.0);
			GridMustEqual(3, 5, 3.070702633611);
			// A negative C - df is expected here: 3.070702633611 - 4 = -0.929297366389.
			GridMustEqual(3, 6, -0.929297366389);
			// AIC 0 is measured from model 2 (see the model 1 example above), so its own AIC 0 is
			// 0.0. BCC 0 and BIC 0 are 0.0 here as well.
			GridMustEqual(3, 7, 0.0);
			GridMustEqual(3, 8, 0.0);
			GridMustEqual(3, 9, 0.0);
			GridMustEqual(3, 10, 0.767675658403);
			GridMustEqual(3, 11, 0.546063995068);
			GridMustEqual(3, 12, "");
			// RMSEA of 0.0 together with CFI 1 and CFI 2 of 1.0 appears wherever C is below df, as
			// in models 2, 5 and 6.
			GridMustEqual(3, 14, 0.0);
			GridMustEqual(3, 15, 1.0);
			GridMustEqual(3, 16, 1.0);
			
			// Check model 3
			GridMustEqual(4, 1, 3.0);
			GridMustEqual(4, 3, 17.0);
			GridMustEqual(4, 4, 4.0);
			GridMustEqual(4, 5, 19.214744511585);
			GridMustEqual(4, 6, 15.214744511585);
			GridMustEqual(4, 7, 16.144041877974);
			GridMustEqual(4, 8, 16.144041877974);
			GridMustEqual(4, 9, 16.144041877975);
			GridMustEqual(4, 10, 4.803686127896);
			// Small p values go through the plain double overload. Only TestEx23 passes a place
			// count.
			GridMustEqual(4, 11, 0.00071314679);
			GridMustEqual(4, 12, "");
			GridMustEqual(4, 14, 0.135229259178);
			GridMustEqual(4, 15, 0.928836517704);
			GridMustEqual(4, 16, 0.912556980897);
			
			// Check model 4
			GridMustEqual(5, 1, 4.0);
			GridMustEqual(5, 3, 17.0);
			GridMustEqual(5, 4, 4.0);
			GridMustEqual(5, 5, 27.911167703179);
			GridMustEqual(5, 6, 23.911167703179);
			GridMustEqual(5, 7, 24.840465069568);
			GridMustEqual(5, 8, 24.840465069568);
			GridMustEqual(5, 9, 24.840465069568);
			GridMustEqual(5, 10, 6.977791925795);
			GridMustEqual(5, 11, 0.000013000807);
			GridMustEqual(5, 12, "");
			GridMustEqual(5, 14, 0.169526942574);
			GridMustEqual(5, 15, 0.888160990266);
			GridMustEqual(5, 16, 0.862576417721);
			
			// Check model 5
			GridMustEqual(6, 1, 5.0);
			GridMustEqual(6, 3, 18.0);
			GridMustEqual(6, 4, 3.0);
			GridMustEqual(6, 5, 2.762526741292);
			GridMustEqual(6, 6, -0.237473258708);
			GridMustEqual(6, 7, 1.691824107682);
			GridMustEqual(6, 8, 1.761475848975);
			GridMustEqual(6, 9, 5.034158359647);
			GridMustEqual(6, 10, 0.920842247097);
			GridMustEqual(6, 11, 0.429705889932);
			GridMustEqual(6, 12, "");
			GridMustEqual(6, 14, 0.0);
			GridMustEqual(6, 15, 1.0);
			GridMustEqual(6, 16, 1.0);
			
			// Check model 6
			GridMustEqual(7, 1, 6.0);
			GridMustEqual(7, 3, 18.0);
			GridMustEqual(7, 4, 3.0);
			GridMustEqual(7, 5, 2.895209165748);
			GridMustEqual(7, 6, -0.104790834252);
			GridMustEqual(7, 7, 1.824506532137);
			GridMustEqual(7, 8, 1.894158273431);
			GridMustEqual(7, 9, 5.166840784102);
			GridMustEqual(7, 10, 0.965069721916);
			GridMustEqual(7, 11, 0.40806563833);
			GridMustEqual(7, 12, "");
			GridMustEqual(7, 14, 0.0);
			GridMustEqual(7, 15, 1.0);
			GridMustEqual(7, 16, 1.0);
			
			// Check model 7
			GridMustEqual(8, 1, 7.0);
			GridMustEqual(8, 3, 18.0);
			GridMustEqual(8, 4, 3.0);
			GridMustEqual(8, 5, 19.155029779804);
			GridMustEqual(8, 6, 16.155029779804);
			GridMustEqual(8, 7, 18.084327146193);
			GridMustEqual(8, 8, 18.153978887487);
			GridMustEqual(8, 9, 21.426661398158);
			GridMustEqual(8, 10, 6.385009926601);
			GridMustEqual(8, 11, 0.000253942695);
			GridMustEqual(8, 12, "");
			GridMustEqual(8, 14, 0.160902053439);
			GridMustEqual(8, 15, 0.924438548748);
			GridMustEqual(8, 16, 0.907152921525);
			
			// Check model 8
			GridMustEqual(9, 1, 8.0);
			GridMustEqual(9, 3, 19.0);
			GridMustEqual(9, 4, 2.0);
			GridMustEqual(9, 5, 2.761102319536);
			GridMustEqual(9, 6, 0.761102319536);
			GridMustEqual(9, 7, 3.690399685926);
			GridMustEqual(9, 8, 3.829703168513);
			GridMustEqual(9, 9, 10.375068189856);
			GridMustEqual(9, 10, 1.380551159768);
			GridMustEqual(9, 11, 0.251439931137);
			GridMustEqual(9, 12, "");
			GridMustEqual(9, 14, 0.042773506795);
			GridMustEqual(9, 15, 0.996440118242);
			GridMustEqual(9, 16, 0.995625750757);
			
			// Check saturated
			GridMustEqual(10, 1, "Sat");
			// The saturated row has 0 df and 0 C, so C / df, p, Notes and RMSEA are empty strings,
			// while CFI 1 and CFI 2 stay at 1.0.
			GridMustEqual(10, 3, 21.0);
			GridMustEqual(10, 4, 0.0);
			GridMustEqual(10, 5, 0.0);
			GridMustEqual(10, 6, 0.0);
			// This AIC 0 follows the same rule as the model rows: 0 + 2 × 21 - 37.070702633611 =
			// 4.929297366389.
			GridMustEqual(10, 7, 4.929297366389);
			GridMustEqual(10, 8, 5.207904331564);
			GridMustEqual(10, 9, 18.298634374249);
			GridMustEqual(10, 10, "");
			GridMustEqual(10, 11, "");
			GridMustEqual(10, 12, "");
			GridMustEqual(10, 14, "");
			GridMustEqual(10, 15, 1.0);
			GridMustEqual(10, 16, 1.0);
			
			// Cleanup runs after the checks: it closes this test's main form and then calls
			// Module1.NewFile.
			theMainForm.Close();
			Module1.NewFile();
			
			Console.WriteLine("TESTED " + Module1.gTestID);
			
			// Returns 0 on success. Failures come out as exceptions, never as another return
			// value.
			return 0;
		}
		
		/// <summary>
		/// Follows the same flow as TestEx22a with eight more optional paths, from gpa, height,
		/// weight and rating to academic and to attract. Only the headings, models 1 and 91, and
		/// the saturated row are checked.
		/// </summary>
		internal static int TestEx22b()
		{
            Module1.SetTestID("Ex22b");
			Console.WriteLine("Testing " + Module1.gTestID);

			CPlugin thePlugin = new CPlugin();
			thePlugin.SelfTest(Module1.gTestID);
            theMainForm = thePlugin.GetFormMain();
			CSpecSearch theSpecSearch = thePlugin.GetSpecSearch();
			
			// Draw the basic model
            ToolBarClick("toolDrawOptional");
			theSpecSearch.OnArrow(Amos.Pd.PDE("academic", "attract"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("attract", "academic"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("error1", "error2"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("gpa", "academic"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("height", "academic"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("weight", "academic"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("rating", "academic"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("gpa", "attract"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("height", "attract"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("weight", "attract"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("rating", "attract"));
			
			SetOptions(thePlugin);
			// Run the numerical analysis
            ToolBarClick("toolRun");
			
			// The 104 rows are the heading row, models 1 to 102 in rows 2 to 103, and the
			// saturated row 104.
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfRows(), 104, "Number of rows");
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfColumns(), 17, "Number of columns");
			
			// Check the headings
			GridMustEqual(1, 1, "Model");
			GridMustEqual(1, 3, "Params");
			GridMustEqual(1, 4, "df");
			GridMustEqual(1, 5, "C");
			GridMustEqual(1, 6, "C - df");
			GridMustEqual(1, 7, "AIC 0");
			GridMustEqual(1, 8, "BCC 0");
			GridMustEqual(1, 9, "BIC 0");
			GridMustEqual(1, 10, "C / df");
			GridMustEqual(1, 11, "p");
			GridMustEqual(1, 12, "Notes");
            GridMustEqual(1, 13, "Derived fit indices");
			GridMustEqual(1, 14, "RMSEA");
			GridMustEqual(1, 15, "CFI 1");
			GridMustEqual(1, 16, "CFI 2");
			
			// Check model 1
			GridMustEqual(2, 1, 1.0);
			// Params + df = 12 + 9 = 21, as in every row where both cells are checked in this
			// file.
			GridMustEqual(2, 3, 12.0);
			GridMustEqual(2, 4, 9.0);
			GridMustEqual(2, 5, 168.321878943833);
			GridMustEqual(2, 6, 159.321878943833);
			GridMustEqual(2, 7, 157.426181846684);
			GridMustEqual(2, 8, 157.089379634628);
			GridMustEqual(2, 9, 147.139334484236);
			// C / df is 168.321878943833 / 9 = 18.702430993759.
			GridMustEqual(2, 10, 18.702430993759);
			GridMustEqual(2, 11, 0.0);
			GridMustEqual(2, 12, "");
			GridMustEqual(2, 14, 0.29173248245);
			GridMustEqual(2, 15, 0.254808406216);
			GridMustEqual(2, 16, 0.084336507041);
            
			// Check model 91
			GridMustEqual(92, 1, 91.0);
			// Model 91 sits in row 92 because row 1 holds the headings. It has 21 Params and 0 df,
			// so C and C - df are 0, and its AIC 0, BCC 0 and BIC 0 match the saturated row
			// exactly.
			GridMustEqual(92, 3, 21.0);
			GridMustEqual(92, 4, 0.0);
			GridMustEqual(92, 5, 0.0);
			GridMustEqual(92, 6, 0.0);
			GridMustEqual(92, 7, 7.104302902851);
			GridMustEqual(92, 8, 7.394366362437);
			GridMustEqual(92, 9, 26.898463808086);
			GridMustEqual(92, 10, "");
			GridMustEqual(92, 11, "");
			// C / df and p are empty because df is 0. RMSEA still reads 0.0 for this model row,
			// while the saturated row leaves it empty.
			GridMustEqual(92, 14, 0.0);
			GridMustEqual(92, 15, 1.0);
			GridMustEqual(92, 16, 1.0);
            
			// Check saturated
			GridMustEqual(104, 1, "Sat");
			GridMustEqual(104, 3, 21.0);
			GridMustEqual(104, 4, 0.0);
			GridMustEqual(104, 5, 0.0);
			GridMustEqual(104, 6, 0.0);
			GridMustEqual(104, 7, 7.104302902851);
			GridMustEqual(104, 8, 7.394366362437);
			GridMustEqual(104, 9, 26.898463808086);
			GridMustEqual(104, 10, "");
			GridMustEqual(104, 11, "");
			GridMustEqual(104, 12, "");
			GridMustEqual(104, 14, "");
			GridMustEqual(104, 15, 1.0);
			GridMustEqual(104, 16, 1.0);
			
			theMainForm.Close();
			Module1.NewFile();
			
			Console.WriteLine("TESTED " + Module1.gTestID);
			
			return 0;
		}
		
		/// <summary>
		/// Marks the twelve paths from F1 and F2 to the six variables visperc through wordmean as
		/// optional, and runs without choosing an algorithm. It expects 114 rows and checks models
		/// 1, 50 and 101 plus the saturated row. Unlike the Ex22 tests, it writes no console lines.
		/// </summary>
		internal static int TestEx23()
		{
            Module1.SetTestID("Ex23");

			CPlugin thePlugin = new CPlugin();
			thePlugin.SelfTest(Module1.gTestID);
            theMainForm = thePlugin.GetFormMain();
			CSpecSearch theSpecSearch = thePlugin.GetSpecSearch();
			
			// Draw the basic model
            ToolBarClick("toolDrawOptional");
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "wordmean"));
			
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "wordmean"));
			
			SetOptions(thePlugin);
			// Run the numerical analysis
            ToolBarClick("toolRun");
			
			// The 114 rows are the heading row, models 1 to 112, and the saturated row 114.
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfRows(), 114, "Number of rows");
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfColumns(), 17, "Number of columns");
			
			// Check the headings
			GridMustEqual(1, 1, "Model");
			GridMustEqual(1, 3, "Params");
			GridMustEqual(1, 4, "df");
			GridMustEqual(1, 5, "C");
			GridMustEqual(1, 6, "C - df");
			GridMustEqual(1, 7, "AIC 0");
			GridMustEqual(1, 8, "BCC 0");
			GridMustEqual(1, 9, "BIC 0");
			GridMustEqual(1, 10, "C / df");
			GridMustEqual(1, 11, "p");
			GridMustEqual(1, 12, "Notes");
            GridMustEqual(1, 13, "Derived fit indices");
			GridMustEqual(1, 14, "RMSEA");
			GridMustEqual(1, 15, "CFI 1");
			GridMustEqual(1, 16, "CFI 2");
            			
			// Check model 1
			GridMustEqual(2, 1, 1.0);
			// Model 1 has 7 Params and 14 df. Its fit cells are empty and Notes reads
			// Unidentified, while RMSEA, CFI 1 and CFI 2 still hold 0.0, 1.0 and 1.0.
			GridMustEqual(2, 3, 7.0);
			GridMustEqual(2, 4, 14.0);
			GridMustEqual(2, 5, "");
			GridMustEqual(2, 6, "");
			GridMustEqual(2, 7, "");
			GridMustEqual(2, 8, "");
			GridMustEqual(2, 9, "");
			GridMustEqual(2, 10, "");
			GridMustEqual(2, 11, "");
			GridMustEqual(2, 12, "Unidentified");
			GridMustEqual(2, 14, 0.0);
			GridMustEqual(2, 15, 1.0);
			GridMustEqual(2, 16, 1.0);
			
			// Check model 50
			GridMustEqual(51, 1, 50.0);
			GridMustEqual(51, 3, 12.0);
			GridMustEqual(51, 4, 9.0);
			GridMustEqual(51, 5, 44.472973056696);
			GridMustEqual(51, 6, 35.472973056696);
			GridMustEqual(51, 7, 34.703269071743);
			GridMustEqual(51, 8, 34.404694751563);
			GridMustEqual(51, 9, 32.329619925799);
			GridMustEqual(51, 10, 4.941441450744);
			GridMustEqual(51, 11, 0.000001154589, 12);
			// Model 50 has a value in every fit column yet Notes reads Inadmissible, so this note
			// does not blank the numbers the way Unidentified does.
			GridMustEqual(51, 12, "Inadmissible");
			GridMustEqual(51, 14, 0.233970601511);
			GridMustEqual(51, 15, 0.794618883139);
			GridMustEqual(51, 16, 0.433422332985);
			
			// Check model 101
			GridMustEqual(102, 1, 101.0);
			GridMustEqual(102, 3, 17.0);
			GridMustEqual(102, 4, 4.0);
			// Model 101 has C of 5.475951753325 with 17 Params and 4 df. The backward and stepwise
			// tests expect this C for their df-4 row, and the forward test expects it within one
			// unit in the twelfth place.
			GridMustEqual(102, 5, 5.475951753325);
			GridMustEqual(102, 6, 1.475951753325);
			GridMustEqual(102, 7, 5.706247768373);
			GridMustEqual(102, 8, 6.484596525115);
			GridMustEqual(102, 9, 14.784895828171);
			GridMustEqual(102, 10, 1.368987938331);
			GridMustEqual(102, 11, 0.24185144092);
			GridMustEqual(102, 12, "");
			GridMustEqual(102, 14, 0.071587935274);
			GridMustEqual(102, 15, 0.991454547127);
			GridMustEqual(102, 16, 0.97642595957);
			
			// Check saturated
			GridMustEqual(114, 1, "Sat");
			GridMustEqual(114, 3, 21.0);
			GridMustEqual(114, 4, 0.0);
			GridMustEqual(114, 5, 0.0);
			GridMustEqual(114, 6, 0.0);
			// The three algorithm tests below mark the same twelve paths and expect these same
			// saturated values.
			GridMustEqual(114, 7, 8.230296015048);
			GridMustEqual(114, 8, 9.870183233329);
			GridMustEqual(114, 9, 26.470781839439);
			GridMustEqual(114, 10, "");
			GridMustEqual(114, 11, "");
			GridMustEqual(114, 12, "");
			GridMustEqual(114, 14, "");
			GridMustEqual(114, 15, 1.0);
			GridMustEqual(114, 16, 1.0);
			
			theMainForm.Close();
			Module1.NewFile();
			
			return 0;
		}
		
		/// <summary>
		/// Uses the same twelve optional paths as TestEx23, but picks the forward algorithm on the
		/// options form. The grid then has 15 rows: models 1 to 13 in rows 2 to 14, and the
		/// saturated row 15.
		/// </summary>
		internal static int TestEx23_Forward()
		{
            Module1.SetTestID("Ex23_Forward");

			CPlugin thePlugin = new CPlugin();
			thePlugin.SelfTest(Module1.gTestID);
            theMainForm = thePlugin.GetFormMain();
			CSpecSearch theSpecSearch = thePlugin.GetSpecSearch();
			
			// Draw the basic model
            ToolBarClick("toolDrawOptional");
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "wordmean"));
			
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "wordmean"));
			
			SetOptions(thePlugin);
			// Run the numerical analysis
			// The options form must already exist from SetOptions before the algorithm is chosen.
			// The tab is selected first, and then the forward option is checked before the run.
			FrmOptions options = thePlugin.GetFormOptions();
			options.TabControl1.SelectedIndex = 1;
			options._OptionAlgorithm_forward.Checked = true;
            ToolBarClick("toolRun");
			
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfRows(), 15, "Number of rows");
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfColumns(), 17, "Number of columns");
			
			// Check the headings
			GridMustEqual(1, 1, "Model");
			GridMustEqual(1, 3, "Params");
			GridMustEqual(1, 4, "df");
			GridMustEqual(1, 5, "C");
			GridMustEqual(1, 6, "C - df");
			GridMustEqual(1, 7, "AIC 0");
			GridMustEqual(1, 8, "BCC 0");
			GridMustEqual(1, 9, "BIC 0");
			GridMustEqual(1, 10, "C / df");
			GridMustEqual(1, 11, "p");
			GridMustEqual(1, 12, "Notes");
            GridMustEqual(1, 13, "Derived fit indices");
			GridMustEqual(1, 14, "RMSEA");
			GridMustEqual(1, 15, "CFI 1");
			GridMustEqual(1, 16, "CFI 2");
			
			// Check model 1
			GridMustEqual(2, 1, 1.0);
			GridMustEqual(2, 3, 7.0);
			GridMustEqual(2, 4, 14.0);
			GridMustEqual(2, 5, "");
			GridMustEqual(2, 6, "");
			GridMustEqual(2, 7, "");
			GridMustEqual(2, 8, "");
			GridMustEqual(2, 9, "");
			GridMustEqual(2, 10, "");
			GridMustEqual(2, 11, "");
			GridMustEqual(2, 12, "Unidentified");
			GridMustEqual(2, 14, 0.0);
			GridMustEqual(2, 15, 1.0);
			GridMustEqual(2, 16, 1.0);
			
			// Check the remaining models
			GridMustEqual(3, 4, 13.0);
			// df falls by one per row, from 14 in model 1 down to 2 in model 13. Row 15 is the
			// saturated row, and its df of 0 is checked again below.
			GridMustEqual(4, 4, 12.0);
			GridMustEqual(5, 4, 11.0);
			GridMustEqual(6, 4, 10.0);
			GridMustEqual(7, 4, 9.0);
			GridMustEqual(8, 4, 8.0);
			GridMustEqual(9, 4, 7.0);
			GridMustEqual(10, 4, 6.0);
			GridMustEqual(11, 4, 5.0);
			GridMustEqual(12, 4, 4.0);
			GridMustEqual(13, 4, 3.0);
			GridMustEqual(14, 4, 2.0);
			GridMustEqual(15, 4, 0.0);
			
			// C is empty in rows 3 to 6 and 13 to 14, so only models 6 to 11 (rows 7 to 12) carry
			// a C value.
			GridMustEqual(3, 5, "");
			GridMustEqual(4, 5, "");
			GridMustEqual(5, 5, "");
			GridMustEqual(6, 5, "");
			// C shrinks as df shrinks: 71.418694679194 at 9 df down to 5.475951753326 at 4 df.
			GridMustEqual(7, 5, 71.418694679194);
			GridMustEqual(8, 5, 7.852893689748);
			GridMustEqual(9, 5, 5.769703984952);
			GridMustEqual(10, 5, 5.594265944127);
			GridMustEqual(11, 5, 5.528258708964);
			GridMustEqual(12, 5, 5.475951753326);
			GridMustEqual(13, 5, "");
			GridMustEqual(14, 5, "");
			GridMustEqual(15, 5, 0.0);
			
			// Check saturated
			GridMustEqual(15, 1, "Sat");
			GridMustEqual(15, 3, 21.0);
			GridMustEqual(15, 4, 0.0);
			GridMustEqual(15, 5, 0.0);
			GridMustEqual(15, 6, 0.0);
			GridMustEqual(15, 7, 8.230296015048);
			GridMustEqual(15, 8, 9.870183233329);
			GridMustEqual(15, 9, 26.470781839439);
			GridMustEqual(15, 10, "");
			GridMustEqual(15, 11, "");
			GridMustEqual(15, 12, "");
			GridMustEqual(15, 14, "");
			GridMustEqual(15, 15, 1.0);
			GridMustEqual(15, 16, 1.0);
			
			theMainForm.Close();
			Module1.NewFile();
			
			return 0;
		}
		
		/// <summary>
		/// Formats 1.5 with the current culture and takes the one character at index 1, right after
		/// the leading 1. So "1.5" gives "." and "1,5" gives ",".
		/// </summary>
		private static string GetDecimalSeparator()
		{
			return (1.5).ToString().Substring(1, 1);
		}
		
		/// <summary>
		/// Uses the same twelve paths with the backward algorithm. During the run, Crit1Text and
		/// Crit2Text on AnalysisPropertiesForm are set to 0.0000001 and 0.00001, written with the
		/// current culture's separator. The previous texts are put back in finally.
		/// </summary>
		internal static int TestEx23_Backward()
		{
			TextBox Crit1Text;
			TextBox Crit2Text;
			string BlankCrit1;
			string blankCrit2;
			string decimalSeparator;
			
			// The text boxes are fetched and their texts saved before the try, so the finally
			// block can write them back after any failure inside it.
			Crit1Text = Amos.Pd.GetTextBox("AnalysisPropertiesForm", "Crit1Text");
			Crit2Text = Amos.Pd.GetTextBox("AnalysisPropertiesForm", "Crit2Text");
			BlankCrit1 = Crit1Text.Text;
			blankCrit2 = Crit2Text.Text;
			
			decimalSeparator = GetDecimalSeparator();
			// The separator comes from GetDecimalSeparator, so the text follows the current
			// culture; for example, it becomes 0,0000001 where a comma is used.
			Crit1Text.Text = "0" + decimalSeparator + "0000001";
			Crit2Text.Text = "0" + decimalSeparator + "00001";
			
			try
			{
            // The test ID and plugin setup sit inside the try, so a failure anywhere from here on
            // still reaches the restore in finally.
            Module1.SetTestID("Ex23_Backward");

			CPlugin thePlugin = new CPlugin();
			thePlugin.SelfTest(Module1.gTestID);
            theMainForm = thePlugin.GetFormMain();
			CSpecSearch theSpecSearch = thePlugin.GetSpecSearch();
			
			// Draw the basic model
            ToolBarClick("toolDrawOptional");
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "wordmean"));
			
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "wordmean"));
			
			SetOptions(thePlugin);
			// Run the numerical analysis
			FrmOptions options = thePlugin.GetFormOptions();
			options.TabControl1.SelectedIndex = 1;
			options._OptionAlgorithm_backward.Checked = true;
            ToolBarClick("toolRun");
			
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfRows(), 15, "Number of rows");
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfColumns(), 17, "Number of columns");
			
			// Check the headings
			GridMustEqual(1, 1, "Model");
			GridMustEqual(1, 3, "Params");
			GridMustEqual(1, 4, "df");
			GridMustEqual(1, 5, "C");
			GridMustEqual(1, 6, "C - df");
			GridMustEqual(1, 7, "AIC 0");
			GridMustEqual(1, 8, "BCC 0");
			GridMustEqual(1, 9, "BIC 0");
			GridMustEqual(1, 10, "C / df");
			GridMustEqual(1, 11, "p");
			GridMustEqual(1, 12, "Notes");
            GridMustEqual(1, 13, "Derived fit indices");
			GridMustEqual(1, 14, "RMSEA");
			GridMustEqual(1, 15, "CFI 1");
			GridMustEqual(1, 16, "CFI 2");
			
			// Check model 1
			GridMustEqual(2, 1, 1.0);
			// Here model 1 has 19 Params and 2 df, and df then rises by one per row up to 14 in
			// row 14, the reverse of the forward test.
			GridMustEqual(2, 3, 19.0);
			GridMustEqual(2, 4, 2.0);
			GridMustEqual(2, 5, "");
			GridMustEqual(2, 6, "");
			GridMustEqual(2, 7, "");
			GridMustEqual(2, 8, "");
			GridMustEqual(2, 9, "");
			GridMustEqual(2, 10, "");
			GridMustEqual(2, 11, "");
			GridMustEqual(2, 12, "Unidentified");
			GridMustEqual(2, 14, 0.0);
			GridMustEqual(2, 15, 1.0);
			GridMustEqual(2, 16, 1.0);
			
			// Check the remaining models
			GridMustEqual(3, 4, 3.0);
			GridMustEqual(4, 4, 4.0);
			GridMustEqual(5, 4, 5.0);
			GridMustEqual(6, 4, 6.0);
			GridMustEqual(7, 4, 7.0);
			GridMustEqual(8, 4, 8.0);
			GridMustEqual(9, 4, 9.0);
			GridMustEqual(10, 4, 10.0);
			GridMustEqual(11, 4, 11.0);
			GridMustEqual(12, 4, 12.0);
			GridMustEqual(13, 4, 13.0);
			GridMustEqual(14, 4, 14.0);
			GridMustEqual(15, 4, 0.0);
			
			GridMustEqual(3, 5, "");
			// C is filled only in rows 4 to 10 (df 4 to 10). Rows 3 and 11 to 14 are empty.
			GridMustEqual(4, 5, 5.475951753325);
			GridMustEqual(5, 5, 5.543403568068);
			GridMustEqual(6, 5, 5.628981745401);
			GridMustEqual(7, 5, 5.769703984952);
			// At df 7 and 8 this test expects the same C as the forward test. At df 9 it expects
			// 33.469418180712 where forward expects 71.418694679194.
			GridMustEqual(8, 5, 7.852893689748);
			GridMustEqual(9, 5, 33.469418180712);
			GridMustEqual(10, 5, 97.47459344606);
			GridMustEqual(11, 5, "");
			GridMustEqual(12, 5, "");
			GridMustEqual(13, 5, "");
			GridMustEqual(14, 5, "");
			GridMustEqual(15, 5, 0.0);
			
			// Check saturated
			GridMustEqual(15, 1, "Sat");
			GridMustEqual(15, 3, 21.0);
			GridMustEqual(15, 4, 0.0);
			GridMustEqual(15, 5, 0.0);
			GridMustEqual(15, 6, 0.0);
			GridMustEqual(15, 7, 8.230296015048);
			GridMustEqual(15, 8, 9.870183233329);
			GridMustEqual(15, 9, 26.470781839439);
			GridMustEqual(15, 10, "");
			GridMustEqual(15, 11, "");
			GridMustEqual(15, 12, "");
			GridMustEqual(15, 14, "");
			GridMustEqual(15, 15, 1.0);
			GridMustEqual(15, 16, 1.0);
			
			}
			finally
			{
			// Clean up, also when a check above throws
			theMainForm.Close();
			// The texts saved before the try are written back, so later tests see the criterion
			// values that were in place before this one.
			Crit1Text.Text = BlankCrit1;
			Crit2Text.Text = blankCrit2;
			Module1.NewFile();
			}
			
			// This line is reached only when the try block completes. An exception from a check
			// passes through finally and out of the method.
			return 0;
		}
		
		/// <summary>
		/// Uses the same twelve paths with the stepwise algorithm, after a call to
		/// Module1.SetSeed(1.0, 2) and an Application.DoEvents call. Its expected C values mix
		/// those of the forward and backward tests.
		/// </summary>
		internal static int TestEx23_Stepwise()
		{
			Module1.SetTestID("Ex23_Stepwise");
			// The seed is set right after the test ID and before the plugin is created, so it is
			// in place for the whole run.
			Module1.SetSeed(1.0, 2);
			
			CPlugin thePlugin = new CPlugin();
			thePlugin.SelfTest(Module1.gTestID);
            theMainForm = thePlugin.GetFormMain();
			CSpecSearch theSpecSearch = thePlugin.GetSpecSearch();
			// DoEvents handles pending Windows messages before the first toolbar click; this is
			// the only test that makes this call.
			Application.DoEvents();
			
            ToolBarClick("toolDrawOptional");
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F1", "wordmean"));
			
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "visperc"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "cubes"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "lozenges"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "paragrap"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "sentence"));
			theSpecSearch.OnArrow(Amos.Pd.PDE("F2", "wordmean"));
			
			SetOptions(thePlugin);
			
			// Run the numerical analysis
			FrmOptions options = thePlugin.GetFormOptions();
			options.TabControl1.SelectedIndex = 1;
			options._OptionAlgorithm_stepwise.Checked = true;
            ToolBarClick("toolRun");
			
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfRows(), 15, "Number of rows");
			Tester.Module1.MustEqual(theMainForm.TestGetGridNumberOfColumns(), 17, "Number of columns");
			
			// Check the headings
			GridMustEqual(1, 1, "Model");
			GridMustEqual(1, 3, "Params");
			GridMustEqual(1, 4, "df");
			GridMustEqual(1, 5, "C");
			GridMustEqual(1, 6, "C - df");
			GridMustEqual(1, 7, "AIC 0");
			GridMustEqual(1, 8, "BCC 0");
			GridMustEqual(1, 9, "BIC 0");
			GridMustEqual(1, 10, "C / df");
			GridMustEqual(1, 11, "p");
			GridMustEqual(1, 12, "Notes");
            GridMustEqual(1, 13, "Derived fit indices");
			GridMustEqual(1, 14, "RMSEA");
			GridMustEqual(1, 15, "CFI 1");
			GridMustEqual(1, 16, "CFI 2");
			
			// Check model 1
			GridMustEqual(2, 1, 1.0);
			GridMustEqual(2, 3, 7.0);
			GridMustEqual(2, 4, 14.0);
			GridMustEqual(2, 5, "");
			GridMustEqual(2, 6, "");
			GridMustEqual(2, 7, "");
			GridMustEqual(2, 8, "");
			GridMustEqual(2, 9, "");
			GridMustEqual(2, 10, "");
			GridMustEqual(2, 11, "");
			GridMustEqual(2, 12, "Unidentified");
			GridMustEqual(2, 14, 0.0);
			GridMustEqual(2, 15, 1.0);
			GridMustEqual(2, 16, 1.0);
			
			// Check the remaining models
			GridMustEqual(3, 4, 13.0);
			GridMustEqual(4, 4, 12.0);
			GridMustEqual(5, 4, 11.0);
			GridMustEqual(6, 4, 10.0);
			GridMustEqual(7, 4, 9.0);
			GridMustEqual(8, 4, 8.0);
			GridMustEqual(9, 4, 7.0);
			GridMustEqual(10, 4, 6.0);
			GridMustEqual(11, 4, 5.0);
			GridMustEqual(12, 4, 4.0);
			GridMustEqual(13, 4, 3.0);
			GridMustEqual(14, 4, 2.0);
			GridMustEqual(15, 4, 0.0);
			
			GridMustEqual(3, 5, "");
			GridMustEqual(4, 5, "");
			GridMustEqual(5, 5, "");
			// Rows 6 and 7 (df 10 and 9) expect the backward test's C values, and rows 8 to 12 (df
			// 8 to 4) expect the forward test's. The df-4 value ends in 325, as in the backward
			// test.
			GridMustEqual(6, 5, 97.47459344606);
			GridMustEqual(7, 5, 33.469418180712);
			GridMustEqual(8, 5, 7.852893689748);
			GridMustEqual(9, 5, 5.769703984952);
			GridMustEqual(10, 5, 5.594265944127);
			GridMustEqual(11, 5, 5.528258708964);
			GridMustEqual(12, 5, 5.475951753325);
			GridMustEqual(13, 5, "");
			GridMustEqual(14, 5, "");
			GridMustEqual(15, 5, 0.0);
			
			// Check saturated
			GridMustEqual(15, 1, "Sat");
			GridMustEqual(15, 3, 21.0);
			GridMustEqual(15, 4, 0.0);
			GridMustEqual(15, 5, 0.0);
			GridMustEqual(15, 6, 0.0);
			GridMustEqual(15, 7, 8.230296015048);
			GridMustEqual(15, 8, 9.870183233329);
			GridMustEqual(15, 9, 26.470781839439);
			GridMustEqual(15, 10, "");
			GridMustEqual(15, 11, "");
			GridMustEqual(15, 12, "");
			GridMustEqual(15, 14, "");
			GridMustEqual(15, 15, 1.0);
			GridMustEqual(15, 16, 1.0);
			
			theMainForm.Close();
			Module1.NewFile();
			
			return 0;
		}
		
		/// <summary>
		/// Opens the options form through the toolOptions key, clicks its reset button, then checks
		/// items 6 and 12 of List1. GetFormOptions is called after the click, and the three
		/// algorithm tests fetch the same form again after this returns to pick their algorithm.
		/// </summary>
		private static void SetOptions(CPlugin thePlugin)
		{
            ToolBarClick("toolOptions");
			FrmOptions options = thePlugin.GetFormOptions();
			
			// PerformClick raises the reset button's Click event, so whatever the reset does
			// happens before the two items are checked.
			options.cmdReset.PerformClick();
			options.List1.SetItemChecked(6, true);
			options.List1.SetItemChecked(12, true);
			
		}
		
		/// <summary>
		/// Compares a grid cell's text to targetValue exactly. Callers give 1-based rows: i is
		/// lowered by one before TestGetGridEntry, so GridMustEqual(2, 1, ...) reads row 1, and the
		/// error message shows the lowered row. j is passed unchanged. The checked context makes i
		/// - 1 throw OverflowException instead of wrapping for int.MinValue.
		/// </summary>
		private static void GridMustEqual(int i, int j, string targetValue)
		{
			i = checked(i - 1);
			string currentString = theMainForm.TestGetGridEntry(i, j);
			bool ok = currentString == targetValue;
			
			if (!ok)
			{
				// Only on a mismatch, five targets each accept one fixed alternative Japanese
				// text. Every other target, including the empty string, must match exactly.
				if (targetValue == "Model")
				{
					ok = currentString == "ﾓﾃﾞﾙ";
				}
				else if (targetValue == "Params")
				{
					ok = currentString == "ﾊﾟﾗﾒｰﾀ";
				}
				else if (targetValue == "Notes")
				{
					ok = currentString == "注釈";
				}
				else if (targetValue == "Derived fit indices")
				{
					ok = currentString == "導出された適合度指標";
				}
				else if (targetValue == "Sat")
				{
					ok = currentString == "飽和ﾓﾃﾞﾙ";
				}
			}
			
			if (!(ok))
			{
				// The message shows the lowered row, the column, the text found and the text
				// wanted, under the current test ID.
				throw new Exception("String mismatch in " + Module1.gTestID + ". row = " + i + " column = " + j + " value = " + currentString + " correct value = " + targetValue);
			}
		}
		
		private static void GridMustEqual(int i, int j, double targetValue, int decimalPlaces)
		{
			i = checked(i - 1);
			double currentValue = 0.0;
			try
			{
                currentValue = Convert.ToDouble(theMainForm.TestGetGridEntry(i, j));
			}
			catch (Exception e1)
			{
				throw new Exception("Comparing doubles\r\n" + i + " " + j + "\r\n" + e1.ToString(), e1);
			}
			
			// The grid text is parsed with the current culture, turned back into a string, and
			// compared only to the given number of decimal places. TestEx23 uses this for a p value
			// of about 1e-6, which is compared to 12 places.
			Tester.Module1.MustEqual(currentValue.ToString(), targetValue, decimalPlaces, "");
		}
		
		/// <summary>
		/// The default numeric check reads the cell through TestGetGridEntryDouble and leaves the
		/// tolerance to Module1.SelfTestEqual. A failed read is wrapped the same way as in the
		/// overload above.
		/// </summary>
		private static void GridMustEqual(int i, int j, double targetValue)
		{
			i = checked(i - 1);
			double currentValue = 0.0;
			try
			{
				currentValue = theMainForm.TestGetGridEntryDouble(i, j);
			}
			catch (Exception e1)
			{
				throw new Exception("Comparing doubles\r\n" + i + " " + j + "\r\n" + e1.ToString(), e1);
			}

            // On a mismatch, both values are printed with the current culture's ToString, and the
            // row shown is the lowered zero-based one.
            if (!Tester.Module1.SelfTestEqual(currentValue, targetValue))
            {
                throw new Exception("Double mismatch in " + Module1.gTestID +
                    ". row = " + i + " column = " + j + " value = " + currentValue.ToString() + " correct value = " + targetValue.ToString());
            }
        }
	}
}
