/*
 * Runs regression passes that open stored model files, compute estimates and compare each output
 * file with a stored baseline through ComClassZenraraOutputComparer. The pass is chosen by a
 * single command-line value, and the run ends with a summary built from the shared error counter.
 * A mismatch is printed and then shown in an OK/Cancel box: OK carries on, and Cancel turns the
 * mismatch into an exception. The MustEqual family checks single values or cells of string tables
 * against expected values and reports any difference through ModuleBayesian.ShowError. A cached
 * force-english flag and the current test identifier are the only other shared state.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using PZenraraOutputComparer;
using Amos;
using Amos.NSMultipleGroups;
using ClassLibrary1;
using System.IO;
using NUnit.Framework;

namespace Tester
{
	//smallest enclosing class
	internal static class Module1
       {  //Module code goes here
		/// <summary>
		/// Current test label, written only by SetTestID and read back in the progress lines of
		/// DoSelfTestMultipleGroups.
		/// </summary>
		public static string gTestID;
		/// <summary>
		/// Read once at the end of Unused_Main: any value above zero selects the summary line that
		/// reports errors.
		/// </summary>
		public static int gErrorCount;

		//===========================================================================
		//   THIS IS ALL OLD, OLD, DEPRECED! Nov 2008.  Use ForTesting.
		//===========================================================================

		static internal string GetBaselineDirectory()
		   //Function: Determine directory containing baseline output files for Amos Graphics examples.
		{
			// The baseline root depends only on the machine check, not on language, so English and
			// Japanese runs compare against the same baseline folder.
			if (Utility.IsRunningOnDevelopmentMachine())
			{
				return @"C:\A\shared\test\baseline_output\graphics";
			}
			else
			{
				return @"C:\subversionscratch\A\shared\test\baseline_output\graphics";
			}
		}

		static internal string GetExamplesDirectory()
		   //Function: Determine directory containing example *.amw input files for Amos Graphics examples.
		{
			// The concatenation adds no separator, so the result of GetWriteableDirectory must
			// already end with a backslash for the path to point inside it.
			if (ModuleBayesian.IsJapanese())
			{
				return ForTesting.GetWriteableDirectory() + "Examples\\Japanese";
			}
			return ForTesting.GetWriteableDirectory() + "Examples\\English";
		}

		static internal string GetTutorialDirectory()
		   //Function: Determine directory containing tutorial *.amw input files for Amos Graphics.
		{
			// Same language switch as GetExamplesDirectory, applied to the tutorial subfolder
			// under the same writeable root.
			if (ModuleBayesian.IsJapanese())
			{
				return ForTesting.GetWriteableDirectory() + "Tutorial\\Japanese";
			}
			return ForTesting.GetWriteableDirectory() + "Tutorial\\English";
		}

		static internal string GetUserDefinedDirectory()
		/// Return the directory containing user-defined estimands input files.
		{
			// Callers add the "\input\" and "\baseline_output\" subfolders to this fixed root.
			return @"C:\testing2\UserDefinedEstimands";
		}

		static internal string GetSimpleUserDefinedDirectory()
		/// Return the directory containing simple user-defined estimands input files.
		{
			// Same layout as the user-defined root: an input folder with .amw files and a
			// baseline_output folder whose file names match them.
			return @"C:\testing2\SimpleUserDefinedEstimands";
		}

		[STAThread]
		static internal void Unused_Main()
		{

			//initialize variables
			string theFlag;
			bool isEnglish;

			// Only exactly one argument counts as a pass number; zero or several arguments leave
			// the flag empty, and an empty flag reaches the default branch.
			if (ConversionHelper.CommandLineArgs.Count == 1)
			{
				theFlag = ConversionHelper.CommandLineArgs[0];
			}
			else
			{
				theFlag = "";
			}

			string[] theArgs = new string[] { "" };
			try
			{
				// Commence receives a one-element array holding an empty string rather than the
				// real arguments. Its exceptions are shown but not rethrown, so the selected pass
				// still runs afterwards.
				MainClass.Commence(theArgs, false);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message + "\r\n\r\n" + e.StackTrace, "Amos Graphics", MessageBoxButtons.OK);
			}
			// Adds a StandardPlugins subfolder to the app domain's private probing path; this
			// happens after Commence has returned.
			AppDomain.CurrentDomain.AppendPrivatePath("StandardPlugins\\");

			{

				Console.WriteLine("TesterPlugin Pass number " + theFlag);
				isEnglish = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".";
				isEnglish = true;
				Su.MakeDirectory(@"c:\testing2\TestOutput");
				// Each pass number runs a fixed batch. A failed comparison in a batch either lets
				// the batch continue (OK) or ends it with an exception (Cancel), which skips the
				// summary and FileExit below.
				switch (theFlag)
				{
					case "0":
						// Tests inside isEnglish blocks run only when the flag is true; the others
						// in this pass run regardless.
						if (isEnglish)
						{
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav) - ", "two-group-nonnumeric");
						}
						break;
					case "1":
						if (isEnglish)
						{
							ModuleBayesian.DoExperimental();
							ModuleBayesian.DoBayesSelfTest_Ex34a();
						}
						ModuleBayesian.DoBayesSelfTest_Ex34b();
						if (isEnglish)
						{
							ModuleBayesian.DoBayesSelfTest_Ex35a();
						}
						ModuleBayesian.DoBayesSelfTest_Ex35b();
						ModuleBayesian.DoBayesSelfTest_Ex35c();
						if (isEnglish)
						{
							ModuleBayesian.DoBayesSelfTest_Ex36a();
							ModuleBayesian.DoBayesSelfTest_Ex36b();
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav) - ", "two-group-nonnumeric");
							ModuleDataImputation.DataImputationBayesianEx33c();
							ModuleDataImputation.DataImputationBayesianEx32a();
							ModuleBayesian.DoEx32a();
						}
						// Ex23 is reopened before each of the four specification-search calls, so
						// every variant starts from the file as opened rather than from what the
						// previous search left behind.
						OpenExampleAmwFile("Ex23");
						ModuleSpecificationSearch.TestEx23_Stepwise();
						OpenExampleAmwFile("Ex23");
						ModuleSpecificationSearch.TestEx23();
						OpenExampleAmwFile("Ex23");
						ModuleSpecificationSearch.TestEx23_Backward();
						OpenExampleAmwFile("Ex23");
						ModuleSpecificationSearch.TestEx23_Forward();
						ModuleDataImputation.DataImputationBayesian1();
						ModuleDataImputation.DataImputationBayesian2();
						ModuleDataImputation.DataImputationBayesian3();
						ModuleDataImputation.DataImputationBayesian4();
						OpenExampleAmwFile("Ex22a");
						ModuleSpecificationSearch.TestEx22a();
						OpenExampleAmwFile("Ex22b");
						ModuleSpecificationSearch.TestEx22b();

						// DoSelfTestMultipleGroups does not open a file itself, so each call is
						// preceded by OpenExampleAmwFile with the same name.
						OpenExampleAmwFile("Ex24a");
						DoSelfTestMultipleGroups("Ex24a", false);
						OpenExampleAmwFile("Ex24b");
						DoSelfTestMultipleGroups("Ex24b", false);
						OpenExampleAmwFile("Ex25");
						// These two elements are set to "0" after Ex25 is opened and before the
						// multiple-group run, so the run uses these values instead of the ones
						// stored in the file.
						Pd.PDE("pre_verbal").Value2 = "0";
						Pd.PDE("post_verbal").Value2 = "0";
						// IsXP widens the comparison tolerance for Ex25 only when running on an NT
						// version 5 system.
						DoSelfTestMultipleGroups("Ex25", IsXP());
						ModuleBayesian.DoBayesSelfTest_Ex26();
						ModuleDataImputation.DataImputationTest1();
						ModuleDataImputation.DataImputationTestEx30();
						ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (xls) - ", "two-group-nonnumeric-xls");
						ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (dbf) - ", "two-group-nonnumeric-dbf");
						ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (txt) - ", "two-group-nonnumeric-txt");
						// The xlsx variants are tried only when Su.IsAccess2007Installed returns
						// true; otherwise a notice is printed and the pass moves on.
						if (Su.IsAccess2007Installed())
						{
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (xlsx) - ", "two-group-nonnumeric-xlsx");
						}
						else
						{
							Console.WriteLine("Access 2007 is not installed.");
						}
						// The rdata and rds variants are gated on LocalIsRInstalled; the sav-based
						// variants follow in the same gated way below.
						if (LocalIsRInstalled())
						{
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (rdata) - ", "two-group-nonnumeric-rdata");
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (rds) - ", "two-group-nonnumeric-rds");
						}
						else
						{
							Console.WriteLine("R is not installed.");
						}
						ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-dbf) - ", "two-group-nonnumeric-sav-dbf");
						if (LocalIsRInstalled())
						{
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-rdata) - ", "two-group-nonnumeric-sav-rdata");
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-rds) - ", "two-group-nonnumeric-sav-rds");
						}
						ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-txt) - ", "two-group-nonnumeric-sav-txt");
						ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-xls) - ", "two-group-nonnumeric-sav-xls");
						if (Su.IsAccess2007Installed())
						{
							ModuleDataImputation.DataImputationNonNumericTwoGroups("imputation-two-group-nonnumeric.amw (sav-xlsx) - ", "two-group-nonnumeric-sav-xlsx");
						}

						break;
					case "2":
						// Every name must have both a .amw file in the examples folder and a
						// matching .amosoutput file in the baseline folder.
						DoOneExample("Ex01-a");
						DoOneExample("Ex01");
						DoOneExample("Ex02");
						DoOneExample("Ex03");
						DoOneExample("Ex04");
						DoOneExample("Ex05-a");
						DoOneExample("Ex05-b");
						DoOneExample("Ex06-a");
						DoOneExample("Ex06-all");
						DoOneExample("Ex06-b");
						DoOneExample("Ex06-c");
						DoOneExample("Ex07");
						DoOneExample("Ex08");
						DoOneExample("Ex09-a");
						DoOneExample("Ex09-all");
						DoOneExample("Ex09-b");
						DoOneExample("Ex09-c");
						DoOneExample("Ex10-a");
						DoOneExample("Ex10-all");
						DoOneExample("Ex10-b");
						DoOneExample("Ex11-a");
						DoOneExample("Ex11-ab");
						DoOneExample("Ex11-b");
						DoOneExample("Ex11-c");
						DoOneExample("Ex12-a");
						DoOneExample("Ex12-b");
						DoOneExample("Ex13-a");
						DoOneExample("Ex13-all");
						DoOneExample("Ex13-b");
						DoOneExample("Ex14");
						DoOneExample("Ex15-a");
						DoOneExample("Ex15-all");
						DoOneExample("Ex15-b");
						DoOneExample("Ex16-a");
						DoOneExample("Ex16-a2e");
						DoOneExample("Ex16-b");
						DoOneExample("Ex16-c");
						// Ex16-d and Ex16-y use the same reduced-precision switch as Ex25, so the
						// looser comparison applies only on NT version 5 systems.
						DoOneExampleEx("Ex16-d", IsXP());
						DoOneExample("Ex16-e");
						DoOneExample("Ex16-x");
						DoOneExampleEx("Ex16-y", IsXP());
						DoOneExample("Ex16-z");
						DoOneExample("Ex17");
						DoOneExample("Ex18-a");
						DoOneExample("Ex18-b");
						DoOneExample("Ex19");
						DoOneExample("Ex20-1");
						DoOneExample("Ex20-2");
						DoOneExample("Ex20-2r");
						// The preset user response is set for Ex20-ind alone and put back to
						// Unknown straight afterwards, so later examples run without a preset
						// answer.
						Pd.PresetUserResponse(UserResponseOptions.ryDefault);
						DoOneExample("Ex20-ind");
						Pd.PresetUserResponse(UserResponseOptions.Unknown);
						DoOneExample("Ex20-sat");
						DoOneExample("Ex21-adf");
						DoOneExample("Ex21-gls");
						DoOneExample("Ex21-ml");
						DoOneExample("Ex21-uls");
						DoOneExample("Nonrecursive");
						if (LocalIsRInstalled())
						{
							DoOneExample("Ex10-all-txt-rds");
							DoOneExample("Ex10-all-rdata");
							DoOneExample("Ex10-all-rdata-rds");
							DoOneExample("Ex10-all-rds");
							DoOneExample("Ex10-all-rds-rdata");
						}
						// These mixed rdata/xlsx examples need both checks to pass.
						if (LocalIsRInstalled() && Su.IsAccess2007Installed())
						{
							DoOneExample("Ex10-all-rdata-xlsx");
							DoOneExample("Ex10-all-xlsx-rdata");
						}

						//Tutorial files
						DoOneTutorialExampleEx("Getstart", IsXP());
						DoOneTutorialExample("Startsps");
						break;
					case "3":
						// Each name, with or without the " - NoMeans" suffix, is the base name of
						// an input .amw and of its baseline .amosoutput under the user-defined
						// root.
						DoOneUserDefinedTest("GetAllImpliedCorrelationsElement - NoMeans");
						DoOneUserDefinedTest("GetAllImpliedCorrelationsElement");
						DoOneUserDefinedTest("GetAllImpliedCorrelationsMatrix - NoMeans");
						DoOneUserDefinedTest("GetAllImpliedCorrelationsMatrix");

						DoOneUserDefinedTest("GetAllImpliedCovariancesElement - NoMeans");
						DoOneUserDefinedTest("GetAllImpliedCovariancesElement");
						DoOneUserDefinedTest("GetAllImpliedCovariancesMatrix - NoMeans");
						DoOneUserDefinedTest("GetAllImpliedCovariancesMatrix");

						DoOneUserDefinedTest("GetAllImpliedMeansElement");
						DoOneUserDefinedTest("GetAllImpliedMeansVector");

						DoOneUserDefinedTest("GetCorrelationList - NoMeans");
						DoOneUserDefinedTest("GetCorrelationList");

						DoOneUserDefinedTest("GetCovarianceList - NoMeans");
						DoOneUserDefinedTest("GetCovarianceList");

						DoOneUserDefinedTest("GetDirectEffectsElement - NoMeans");
						DoOneUserDefinedTest("GetDirectEffectsElement");
						DoOneUserDefinedTest("GetDirectEffectsMatrix - NoMeans");
						DoOneUserDefinedTest("GetDirectEffectsMatrix");

						DoOneUserDefinedTest("GetFactorScoreWeightsElement - NoMeans");
						DoOneUserDefinedTest("GetFactorScoreWeightsElement");
						DoOneUserDefinedTest("GetFactorScoreWeightsMatrix - NoMeans");
						DoOneUserDefinedTest("GetFactorScoreWeightsMatrix");

						DoOneUserDefinedTest("GetGroupName - NoMeans");
						DoOneUserDefinedTest("GetGroupName");

						DoOneUserDefinedTest("GetImpliedCorrelationsElement - NoMeans");
						DoOneUserDefinedTest("GetImpliedCorrelationsElement");
						DoOneUserDefinedTest("GetImpliedCorrelationsMatrix - NoMeans");
						DoOneUserDefinedTest("GetImpliedCorrelationsMatrix");

						DoOneUserDefinedTest("GetImpliedCovariancesElement - NoMeans");
						DoOneUserDefinedTest("GetImpliedCovariancesElement");
						DoOneUserDefinedTest("GetImpliedCovariancesMatrix - NoMeans");
						DoOneUserDefinedTest("GetImpliedCovariancesMatrix");

						DoOneUserDefinedTest("GetImpliedMeansElement");
						DoOneUserDefinedTest("GetImpliedMeansVector");

						DoOneUserDefinedTest("GetIndirectEffectsElement - NoMeans");
						DoOneUserDefinedTest("GetIndirectEffectsElement");
						DoOneUserDefinedTest("GetIndirectEffectsMatrix - NoMeans");
						DoOneUserDefinedTest("GetIndirectEffectsMatrix");

						DoOneUserDefinedTest("GetInterceptList - NoMeans");
						DoOneUserDefinedTest("GetInterceptList");

						DoOneUserDefinedTest("GetMeanList - NoMeans");
						DoOneUserDefinedTest("GetMeanList");
						break;
					case "4":
						// Pass 4 continues the user-defined estimand list that pass 3 began, so
						// both passes are needed to cover the whole set.
						DoOneUserDefinedTest("GetRegressionWeightList - NoMeans");
						DoOneUserDefinedTest("GetRegressionWeightList");
						DoOneUserDefinedTest("GetSampleCorrelationsElement - NoMeans");
						DoOneUserDefinedTest("GetSampleCorrelationsElement");
						DoOneUserDefinedTest("GetSampleCorrelationsMatrix - NoMeans");
						DoOneUserDefinedTest("GetSampleCorrelationsMatrix");

						DoOneUserDefinedTest("GetSampleCovariancesElement - NoMeans");
						DoOneUserDefinedTest("GetSampleCovariancesElement");
						DoOneUserDefinedTest("GetSampleCovariancesMatrix - NoMeans");
						DoOneUserDefinedTest("GetSampleCovariancesMatrix");

						DoOneUserDefinedTest("GetSampleMeansVector");
						DoOneUserDefinedTest("GetSmc - NoMeans");
						DoOneUserDefinedTest("GetSmc");
						DoOneUserDefinedTest("GetSmcList - NoMeans");
						DoOneUserDefinedTest("GetSmcList");

						DoOneUserDefinedTest("GetStandardizedDirectEffectsElement - NoMeans");
						DoOneUserDefinedTest("GetStandardizedDirectEffectsElement");
						DoOneUserDefinedTest("GetStandardizedDirectEffectsMatrix - NoMeans");
						DoOneUserDefinedTest("GetStandardizedDirectEffectsMatrix");
						DoOneUserDefinedTest("GetStandardizedIndirectEffectsElement - NoMeans");
						DoOneUserDefinedTest("GetStandardizedIndirectEffectsElement");
						DoOneUserDefinedTest("GetStandardizedIndirectEffectsMatrix - NoMeans");
						DoOneUserDefinedTest("GetStandardizedIndirectEffectsMatrix");

						DoOneUserDefinedTest("GetStandardizedRegressionWeightList - NoMeans");
						DoOneUserDefinedTest("GetStandardizedRegressionWeightList");
						DoOneUserDefinedTest("GetStandardizedTotalEffectsElement - NoMeans");
						DoOneUserDefinedTest("GetStandardizedTotalEffectsElement");
						DoOneUserDefinedTest("GetStandardizedTotalEffectsMatrix - NoMeans");
						DoOneUserDefinedTest("GetStandardizedTotalEffectsMatrix");

						DoOneUserDefinedTest("GetTotalEffectsElement - NoMeans");
						DoOneUserDefinedTest("GetTotalEffectsElement");
						DoOneUserDefinedTest("GetTotalEffectsMatrix - NoMeans");
						DoOneUserDefinedTest("GetTotalEffectsMatrix");
						DoOneUserDefinedTest("GetVarianceList - NoMeans");
						DoOneUserDefinedTest("GetVarianceList");
						DoOneUserDefinedTest("IsModelingMeansAndIntercepts - NoMeans");
						DoOneUserDefinedTest("IsModelingMeansAndIntercepts");
						DoOneUserDefinedTest("ListsOfVariables - NoMeans");
						DoOneUserDefinedTest("ListsOfVariables");
						DoOneUserDefinedTest("ParameterValue and GetRegressionWeightList - NoMeans");
						DoOneUserDefinedTest("ParameterValue and GetRegressionWeightList");
						DoOneUserDefinedTest("ParameterVector - NoMeans");
						DoOneUserDefinedTest("ParameterVector");
						break;
					case "5":
						//List the files in the baseline_output directory.
						if (! Directory.Exists(GetSimpleUserDefinedDirectory()))
						{
							Su.WinformsStandardMessageBox(
								"The directory " + GetSimpleUserDefinedDirectory() + 
								" does not exist. Simple user-defined estimands will not be tested.");
						}
						else
						{
							// The test list is taken from the baseline files rather than from a
							// fixed list. A baseline_output subfolder that does not exist makes
							// Directory.GetFiles throw even when the root exists, and each
							// baseline needs an input .amw of the same base name.
							foreach (string baselineFilePath in 
								Directory.GetFiles(GetSimpleUserDefinedDirectory() + "\\baseline_output", "*.AmosOutput"))
							{
								// Don't use "Amos Graphics." Just use the name without extension. (Don't get fancy.)
								DoOneSimpleUserDefinedTest(Path.GetFileNameWithoutExtension(baselineFilePath));
							}
						}
						break;

					default:
						// Also reached when the flag is empty because the argument count was not
						// exactly one.
						MessageBox.Show("Command line has invalid argument or wrong number of arguments.");
						break;
				}
			}
			// The summary is printed before FileExit, so it appears even though FileExit comes
			// last.
			if (gErrorCount > 0)
			{
				Console.WriteLine("<<<<<<<<<<<<<<< FINISHED TesterPlugin, Pass number {0} WITH {1} ERRORS >>>>>>>>>>>>>>>", theFlag, gErrorCount);
			}
			else
			{
				Console.WriteLine("FINISHED TesterPlugin, Pass number {0} WITHOUT ERRORS", theFlag);
			}

			Pd.FileExit();
		}

		static internal bool LocalIsRInstalled()
		{
			return true;
		}

		/// <summary>
		/// Expects the caller to have opened the model already. The across-group dialog is
		/// confirmed programmatically before estimates are computed, so the output file already
		/// reflects the across-group settings when it is compared.
		/// </summary>
		static internal void DoSelfTestMultipleGroups(string nameWithoutExtension, bool AllowReducedPrecision)
		{
			ModAcrossGroup.AcrossGroupMain(nameWithoutExtension);
			ModAcrossGroup.GetMultipleGroupMainForm().PerformOKClick();
			SetTestID("DoSelfTestMultipleGroups: " + nameWithoutExtension);
			Console.WriteLine("Testing " + gTestID);
			Pd.AnalyzeCalculateEstimates();
			ComClassZenraraOutputComparer theComparer = new ComClassZenraraOutputComparer();
			// The new output is expected next to the .amw in the examples folder, and the baseline
			// in the graphics baseline folder, both named nameWithoutExtension plus ".amosoutput".
			if (theComparer.FilesMatchEx(GetBaselineDirectory() + "\\" + nameWithoutExtension + ".amosoutput", GetExamplesDirectory() + "\\" + nameWithoutExtension + ".amosoutput", AllowReducedPrecision))
			{
				Console.WriteLine("TESTED SUCCESSFULLY " + gTestID);
			}
			else
			{
				Console.WriteLine(theComparer.GetMismatchDescription());
				if (Su.WinformsMessageBox(theComparer.GetMismatchDescription(), "Comparison failure: " + nameWithoutExtension, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
				{
					throw new Exception(theComparer.GetMismatchDescription());
				}
			}
			// Starts a new file and declines to save, so whatever the test changed in the model is
			// never written back to the example.
			Pd.FileNew(Pd.PDSaveChangesEnum.pyNo);
		}

		static internal void DoOneExample(string NameWithoutExtension)
		{
			DoOneExampleEx(NameWithoutExtension, false);
		}

		static internal void DoOneExampleEx(string NameWithoutExtension, bool AllowReducedPrecision)
		{
			Console.WriteLine("Testing Amos Graphics Example: " + NameWithoutExtension);
			Pd.FileOpen(GetExamplesDirectory() + "\\" + NameWithoutExtension + ".amw", Pd.PDSaveChangesEnum.pyNo);
			Pd.AnalyzeCalculateEstimates();
			ComClassZenraraOutputComparer theComparer = new ComClassZenraraOutputComparer();
			// The result is kept in a variable because it is needed twice: once for the dialog
			// branch and once for the final assertion.
			bool isMatch = theComparer.FilesMatchEx(GetBaselineDirectory() + "\\" + NameWithoutExtension + ".amosoutput", GetExamplesDirectory() + "\\" + NameWithoutExtension + ".amosoutput", AllowReducedPrecision);
			if (isMatch)
			{
				Console.WriteLine("TESTED SUCCESS " + NameWithoutExtension);
			}
			else
			{
				Console.WriteLine(theComparer.GetMismatchDescription());
				if (Su.WinformsMessageBox(theComparer.GetMismatchDescription(), "Comparison failure: " + NameWithoutExtension, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
				{
					throw new Exception(theComparer.GetMismatchDescription());
				}
			}
			// NUnit's Assert.IsTrue throws on false, so a mismatch that the user dismisses with OK
			// still ends this method with an assertion failure. The tutorial and user-defined
			// variants have no such assertion and simply continue.
			Assert.IsTrue(isMatch);
		}

		static internal void DoOneTutorialExample(string NameWithoutExtension)
		{
			DoOneTutorialExampleEx(NameWithoutExtension, false);
		}

		static internal void DoOneTutorialExampleEx(string NameWithoutExtension, bool AllowReducedPrecision)
		{
			Console.WriteLine("Amos Graphics Tutorial Example: " + NameWithoutExtension);
			Pd.FileOpen(GetTutorialDirectory() + "\\" + NameWithoutExtension + ".amw", Pd.PDSaveChangesEnum.pyNo);
			Pd.AnalyzeCalculateEstimates();
			ComClassZenraraOutputComparer theComparer = new ComClassZenraraOutputComparer();
			// Unlike DoOneExampleEx, nothing is printed on success; only a mismatch produces
			// output.
			if (! theComparer.FilesMatchEx(GetBaselineDirectory() + "\\" + NameWithoutExtension + ".amosoutput", GetTutorialDirectory() + "\\" + NameWithoutExtension + ".amosoutput", AllowReducedPrecision))
			{
				Console.WriteLine(theComparer.GetMismatchDescription());
				if (Su.WinformsMessageBox(theComparer.GetMismatchDescription(), "Comparison failure: " + NameWithoutExtension, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
				{
					throw new Exception(theComparer.GetMismatchDescription());
				}
			}
		}

		static internal void DoOneSimpleUserDefinedTest(string NameWithoutExtension)
		//Compare one simple user-defined estimand output file against its baseline.
		{
			DoOneSimpleUserDefinedTestEx(NameWithoutExtension, false);
		}

		private static void DoOneSimpleUserDefinedTestEx(string NameWithoutExtension, bool AllowReducedPrecision)
		//Compare one simple user-defined estimand output file against its baseline.
		{
			Console.WriteLine("Amos Graphics Simple User-defined Test: " + NameWithoutExtension);
			// The input .amw and its new output both live in the input subfolder, while the
			// baseline with the same base name sits in baseline_output.
			Pd.FileOpen(GetSimpleUserDefinedDirectory() + "\\input\\" + NameWithoutExtension + ".amw", Pd.PDSaveChangesEnum.pyNo);
			Pd.AnalyzeCalculateEstimates();
			ComClassZenraraOutputComparer theComparer = new ComClassZenraraOutputComparer();
			if (!theComparer.FilesMatchEx(
				GetSimpleUserDefinedDirectory() + "\\baseline_output\\" + NameWithoutExtension + ".amosoutput", 
				GetSimpleUserDefinedDirectory() + "\\input\\" + NameWithoutExtension + ".amosoutput", 
				AllowReducedPrecision))
			{
				Console.WriteLine(theComparer.GetMismatchDescription());
				if (Su.WinformsMessageBox(theComparer.GetMismatchDescription(), "Comparison failure: " + NameWithoutExtension, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
				{
					throw new Exception(theComparer.GetMismatchDescription());
				}
			}
		}

		static internal void DoOneUserDefinedTest(string NameWithoutExtension)
		//Compare one user-defined estimand output file against its baseline.
		{
			DoOneUserDefinedTestEx(NameWithoutExtension, false);
		}

		private static void DoOneUserDefinedTestEx(string NameWithoutExtension, bool AllowReducedPrecision)
		//Compare one user-defined estimand output file against its baseline.
		{
			Console.WriteLine("Amos Graphics User-defined Test: " + NameWithoutExtension);
			// The layout is the same as the simple variant, but under the user-defined root, and
			// callers pass the names explicitly instead of discovering them from the baseline
			// folder.
			Pd.FileOpen(GetUserDefinedDirectory() + "\\input\\" + NameWithoutExtension + ".amw", Pd.PDSaveChangesEnum.pyNo);
			Pd.AnalyzeCalculateEstimates();
			ComClassZenraraOutputComparer theComparer = new ComClassZenraraOutputComparer();
			if (! theComparer.FilesMatchEx(
				GetUserDefinedDirectory() + "\\baseline_output\\" + NameWithoutExtension + ".amosoutput", 
				GetUserDefinedDirectory() + "\\input\\" + NameWithoutExtension + ".amosoutput", AllowReducedPrecision))
			{
				Console.WriteLine(theComparer.GetMismatchDescription());
				if (Su.WinformsMessageBox(theComparer.GetMismatchDescription(), "Comparison failure: " + NameWithoutExtension, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
				{
					throw new Exception(theComparer.GetMismatchDescription());
				}
			}
		}
		
		static internal void OpenExampleAmwFile(string nameWithoutExtension)
		{
			Pd.FileOpen(GetExamplesDirectory() + "\\" + nameWithoutExtension + ".amw", Pd.PDSaveChangesEnum.pyNo);
		}

		static internal void NewFile()
		{
			Pd.FileNew(Pd.PDSaveChangesEnum.pyNo);
		}

		/// <summary>
		/// Exact integer comparison. A difference is reported through ModuleBayesian.ShowError and
		/// does not throw here, so the caller keeps running.
		/// </summary>
		static internal void MustEqual(int x, int baseLine, string title)
		{
			if (x != baseLine)
				ModuleBayesian.ShowError(title + "\r\nExpected " + baseLine + " and found " + x + ".");
		}

		static internal void MustEqualTable(string[,] rawData, int row, int column, int baseLine, string title)
		{
			// The row and column suffix is appended to the title, so for row 2, column 3 the
			// message title ends with " Table row 2, column 3".
			MustEqual(rawData[row, column], baseLine, title + RowColumnTitle(row, column));
		}

		static internal void MustEqual2(string x, string baseLine1, string baseLine2, string title)
		{
			// Passes when x equals either baseline. Comparison is exact and case-sensitive,
			// because string != is ordinal.
			if (x != baseLine1 && x != baseLine2)
				ModuleBayesian.ShowError(title + "\r\nExpected [" + baseLine1 + "] or [" + baseLine2 + "] and found [" + x + "].");
		}

		static internal void MustEqual(string x, string baseLine, string title)
		{
			if (x != baseLine)
				ModuleBayesian.ShowError(title + "\r\nExpected [" + baseLine + "] and found [" + x + "].");
		}
		static internal void MustEqualTable2(string[,] rawData, int row, int column, string baseLine1, string baseLine2, string title)
		{
			MustEqual2(rawData[row, column], baseLine1, baseLine2, title + RowColumnTitle(row, column));
		}

		static internal void MustEqualTable(string[,] rawData, int row, int column, string baseLine, string title)
		{
			MustEqual(rawData[row, column], baseLine, title + RowColumnTitle(row, column));
		}

		static internal void MustEqual(string x, double baseLine, string title = "")
		{
			// double.Parse uses the current culture and throws a FormatException on text that is
			// not a number, so a non-numeric cell fails with an exception rather than with a
			// reported mismatch.
			if (! SelfTestEqual(double.Parse(x), baseLine))
				ModuleBayesian.ShowError(title + "\r\nExpected [" + baseLine + "] and found [" + x + "].");
		}

		static internal void MustEqualTable(string[,] rawData, int row, int column, double baseLine, string title)
		{
			MustEqual(rawData[row, column], baseLine, title + RowColumnTitle(row, column));
		}

		static internal void MustEqual(string x, double baseLine, int decimalPlaces, string title = "")
		{
			// Both values are rounded to the same number of places and compared as text. For 3
			// places the format is "0.000", so "1.23456" and 1.2349 both give "1.235" and pass,
			// while 1.2344 would give "1.234" and fail.
			string format = GetFormat(decimalPlaces);

			string prettyX = double.Parse(x).ToString(format);
			string prettyBaseLine = baseLine.ToString(format);
			if (prettyX != prettyBaseLine)
				ModuleBayesian.ShowError(title + "\r\nExpected [" + baseLine + "] and found [" + x + "].\r\nRounded: [" + prettyX + "] and [" + prettyBaseLine + "]");
		}

		static internal void MustEqualTable(string[,] rawData, int row, int column, double baseLine, int decimalPlaces, string title)
		{
			MustEqual(rawData[row, column], baseLine, decimalPlaces, title + RowColumnTitle(row, column));
		}

		private static string GetFormat(int decimalPlaces)
		{
			// Zero places gives "0.", which formats numbers with no fractional digits.
			return "0." + new string('0', decimalPlaces);
		}

		static internal void SetTestID(string newTestID)
		{
			gTestID = newTestID;
			string message = "Starting test with testID = " + gTestID;
			Console.WriteLine(message);
			// The trace line is framed with arrows so that test boundaries stand out in the trace
			// output.
			System.Diagnostics.Trace.WriteLine("<-------------------- " + message + " -------------------->");
		}

		private static string RowColumnTitle(int row, int column)
		{
			return " Table row " + row + ", column " + column;
		}

		static internal bool IsForceEnglish()
		{
			// The file check runs once; later calls return the cached result, so creating or
			// deleting the file afterwards has no effect for the rest of the process.
			if (!IsForceEnglish_beenHere)
			{
				// If the environment variable is unset, GetEnvironmentVariable returns null and
				// the concatenation treats it as empty, leaving only the
				// "\status\force-english.txt" part as the path.
				IsForceEnglish_result = System.IO.File.Exists(Environment.GetEnvironmentVariable("AmosVersionsCurrent")
					+ @"\status\force-english.txt");
				IsForceEnglish_beenHere = true;
			}
			return IsForceEnglish_result;
		}
		static internal bool IsXP()
		{
			// True only on NT-family systems with major version 5; the callers use it to allow
			// reduced precision there.
			return Environment.OSVersion.Platform == PlatformID.Win32NT
				&& Environment.OSVersion.Version.Major == 5;
		}
		static internal void SetSeed(double theSeed, int theOption = 2)
		{
			string theConfigFile = Su.GetConfigFilesFolder() + "GlobalSeed.config2";
			string[] theConfigText = new string[] {
				"seed = " + theSeed,
				"seedoption = " + theOption,
				"keeplog = 1" } ;
			// WriteAllLines replaces any existing seed config completely. The seed is turned into
			// text by default double formatting, which follows the current culture.
			File.WriteAllLines(theConfigFile, theConfigText);
		}

		static internal bool SelfTestEqual(double x, double baseLine)
		{
			// A zero baseline cannot be used as a divisor, so it gets an absolute test: |x| must
			// be below 1E-12.
			if (baseLine == 0)
			{
				if (Math.Abs(x) < 1E-12)
					return true;
				else
					return false;
			}
			else if (Math.Abs((x - baseLine) / baseLine) < 1E-8)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Backing fields for the IsForceEnglish cache; beenHere starts false, so the first call
		/// does the file check.
		/// </summary>
		static bool IsForceEnglish_beenHere;
		static bool IsForceEnglish_result;
	} //End Module

	/// <summary>
	/// Adds nothing to Exception except a parameterless constructor, so its message is the default
	/// one and handlers can tell it apart only by its type.
	/// </summary>
	class ExceptionMessageAlreadyDisplayed : Exception
	{
		public ExceptionMessageAlreadyDisplayed()
		{
		}
	}
} // Namespace
