/*
 * Smoke test for ZenraraEngine. Setup picks culture-dependent variable names, and the test opens a
 * copied data file, declares two paths and disposes the engine. The final assertion always holds,
 * so the test fails only if an engine call throws.
 */
using ZenraraRandom;
using ClassLibrary1;

using NUnit.Framework;
using ZenraraEngineLib;

using PZenraraOutputComparer;

using System.IO;
using System.Globalization;

namespace Tester
{
	[TestFixture()]
	public class TestZenraraEngine
	{
		private string nameRecall1;
		private string nameRecall2;

		[SetUp()]
		public void Setup()
		{
			// Masks the culture LCID down to its low byte and compares it with 0x11; when
			// ForceEnglish is set, the English names are used in every culture.
			if (!Utility.ForceEnglish() && (CultureInfo.CurrentCulture.LCID & 255) == 0x11)
			{
				nameRecall1 = "記憶1";
				nameRecall2 = "記憶2";
			}
			else
			{
				nameRecall1 = "recall1";
				nameRecall2 = "recall2";
			}
		}

		[TearDown()]
		public void TearDown()
		{
		}

		[Test()]
		public void SmallProblem()
		{
			ZenraraEngine engn = new ZenraraEngine();
			// CreateFileInWriteable copies the data file from the Examples folder only when no
			// copy exists yet.
			engn.BeginGroup(Utility.CreateFileInWriteable("attg_old.sav"));
			engn.Path(nameRecall1, nameRecall2);
			engn.Path(nameRecall1, "error", 1);
			engn.Dispose();
			Assert.IsTrue(true, "charlie");
		}


	}
}
