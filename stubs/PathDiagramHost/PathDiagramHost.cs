// STAND-IN for the path-diagram host program that TesterPlugin's tests drive; not rebuilt here.
// It holds only the types and members that TesterPlugin calls, so that it builds and starts: the
// calls do nothing, the forms are empty, and queries come back empty.
using System.Windows.Forms;
using ZenraraEngineLib;

namespace Amos
{
	public enum UserResponseOptions { ryDefault, Unknown, POpenFileInput, PNone }

	/// <summary>An element (variable or path) of the diagram.</summary>
	public class PDElement
	{
		public string Value2 { get; set; } = "";
	}

	public static class MainClass
	{
		public static void Commence(string[] args, bool visible) { }
	}

	public static class Pd
	{
		public enum PDSaveChangesEnum { pyNo, pdDontSaveChanges }

		public static void FileOpen(string path, PDSaveChangesEnum saveChanges) { }
		public static void FileNew(PDSaveChangesEnum saveChanges) { }
		public static void FileExit() { }
		public static void AnalyzeCalculateEstimates() { }
		public static void PresetUserResponse(UserResponseOptions response) { }
		/// <summary>
		/// Each call builds a new PDElement that is tied to no diagram, so a Value2 set through it
		/// is lost, and a later PDE call with the same name or names starts again from an empty
		/// string. The host program's PDE looks the element up in the open diagram instead.
		/// </summary>
		public static PDElement PDE(string name) { return new PDElement(); }
		public static PDElement PDE(string from, string to) { return new PDElement(); }
		public static void EnableUserInteraction(bool enable, bool showWindow) { }
		/// <summary>
		/// The stub always sets xml to an empty string, whatever diagram was opened. The host
		/// program fills it with the current diagram's XML.
		/// </summary>
		public static void GetXML(ref string xml) { xml = ""; }
		public static TextBox GetTextBox(string formName, string controlName) { return new TextBox(); }
	}
}

namespace Amos.NSMultipleGroups
{
	public class FrmMultipleGroupMain : Form
	{
		public void PerformOKClick() { }
	}

	public static class ModAcrossGroup
	{
		private static readonly FrmMultipleGroupMain mainForm = new FrmMultipleGroupMain();

		public static void AcrossGroupMain(string name) { }
		public static FrmMultipleGroupMain GetMultipleGroupMainForm() { return mainForm; }
	}
}

namespace Amos.NSBayes
{
	public class FrmFitSummary : Form
	{
		public void TestCloseButton() { }
		public string TestGetPPP() { return ""; }
		public string TestGetDic() { return ""; }
		public string TestGetEffectiveNumberOfParameters() { return ""; }
	}

	public class FrmMain : Form
	{
		public FrmFitSummary theFrmFitSummary = new FrmFitSummary();
		public TabControl TabControl1 = new TabControl();
		public object TestGetGridEntry(int row, int col) { return ""; }
		public void TestToolBarClick(string key) { }
	}

	public class CAmosBayes
	{
		private readonly FrmMain mainForm = new FrmMain();
		private readonly ZenraraEngine engine = new ZenraraEngine();

		public void Init(string xml) { }
		public FrmMain GetFormMain() { return mainForm; }
		public bool RunSampler0(int burnIn, bool noDialogs, bool suppressOutput) { return false; }
		public void UnInit(bool runningIsContinued) { }
		public ZenraraEngine GetAmosEngine() { return engine; }
		public string TestGetPosteriorPredictiveGridEntry(int row, int col) { return ""; }
	}
}

namespace Amos.NSImputation
{
	public class FrmDataImputation : Form
	{
		public RadioButton OptionMethod_MultipleBayesian = new RadioButton();
		public RadioButton OptionMethod_Regression = new RadioButton();
		public RadioButton OptionNumberOfFiles_OneFile = new RadioButton();
		public RadioButton OptionNumberOfFiles_MultipleFiles = new RadioButton();
		public TextBox TextBoxNImputations = new TextBox();
		public ListView ListView1 = new ListView();
		public Button cmdImpute = new Button();
		public void SetOutputFileName(int group, string path) { }
		public void PublicPerformImputation() { }
	}

	public class FrmDataImputationOptions : Form
	{
		public void SetOptions(int numberOfSamples, double a, double b) { }
	}

	public static class PublicDataImputationModule
	{
		private static readonly FrmDataImputation mainForm = new FrmDataImputation();
		private static readonly FrmDataImputationOptions optionsForm = new FrmDataImputationOptions();

		public static void PublicImputationMain(string testId) { }
		public static FrmDataImputation GetMainForm() { return mainForm; }
		public static FrmDataImputationOptions GetOptionsForm() { return optionsForm; }
	}
}

namespace Amos.NSSpecSearch
{
	public class CSpecSearch
	{
		public void OnArrow(PDElement arrow) { }
	}

	public class FrmSpecSearch : Form
	{
		public void TestToolBarClick(string key) { }
		public int TestGetGridNumberOfRows() { return 0; }
		public int TestGetGridNumberOfColumns() { return 0; }
		public string TestGetGridEntry(int row, int col) { return ""; }
		public double TestGetGridEntryDouble(int row, int col) { return double.NaN; }
	}

	public class FrmOptions : Form
	{
		public TabControl TabControl1 = new TabControl();
		public RadioButton _OptionAlgorithm_forward = new RadioButton();
		public RadioButton _OptionAlgorithm_backward = new RadioButton();
		public RadioButton _OptionAlgorithm_stepwise = new RadioButton();
		public Button cmdReset = new Button();
		public CheckedListBox List1 = new CheckedListBox();
	}

	public class CPlugin
	{
		private readonly FrmSpecSearch mainForm = new FrmSpecSearch();
		private readonly CSpecSearch specSearch = new CSpecSearch();
		private readonly FrmOptions optionsForm = new FrmOptions();

		public void SelfTest(string testId) { }
		public FrmSpecSearch GetFormMain() { return mainForm; }
		public CSpecSearch GetSpecSearch() { return specSearch; }
		public FrmOptions GetFormOptions() { return optionsForm; }
	}
}
