/*
 * Tests ComClassZenraraOutputComparer on two temporary files that Write overwrites for each test:
 * identical files, a differing line, last-digit differences with and without reduced precision,
 * and a short or missing output file.
 */
using System.IO;
using NUnit.Framework;
using PZenraraOutputComparer;

namespace Tester
{
	[TestFixture]
	public class TestOutputComparer
	{
		/// <summary>
		/// One comparer serves every test; each FilesMatchEx call clears the description first, so
		/// no test sees another's message.
		/// </summary>
		private readonly ComClassZenraraOutputComparer comparer = new ComClassZenraraOutputComparer();
		private readonly string baseline = Path.Combine(Path.GetTempPath(), "baseline.ZenraraOutput");
		private readonly string output = Path.Combine(Path.GetTempPath(), "new.ZenraraOutput");

		private void Write(string baselineText, string outputText)
		{
			File.WriteAllText(baseline, baselineText);
			File.WriteAllText(output, outputText);
		}

		[Test]
		public void SameFilesMatch()
		{
			Write("Chi-square = 1.234\nDegrees of freedom = 2\n", "Chi-square = 1.234\nDegrees of freedom = 2\n");
			Assert.IsTrue(comparer.FilesMatch(baseline, output));
			Assert.AreEqual("", comparer.GetMismatchDescription());
		}

		[Test]
		public void MismatchIsDescribed()
		{
			Write("Chi-square = 1.234\nDegrees of freedom = 2\n", "Chi-square = 1.234\nDegrees of freedom = 3\n");
			Assert.IsFalse(comparer.FilesMatchEx(baseline, output, true));
			StringAssert.Contains("Line 2", comparer.GetMismatchDescription());
			StringAssert.Contains("Degrees of freedom = 3", comparer.GetMismatchDescription());
		}

		[Test]
		public void LastDigitDiffersOnlyUnderReducedPrecision()
		{
			// Each pair differs by one unit in its last place: 0.001 for 0.123, and 1e-5 for
			// -4.50e-3, whose Decimals is 2 + 3 = 5.
			Write("Estimate 0.123 -4.50e-3\n", "Estimate 0.124 -4.51e-3\n");
			Assert.IsFalse(comparer.FilesMatch(baseline, output));
			Assert.IsTrue(comparer.FilesMatchEx(baseline, output, true));
			// A difference of 0.002 exceeds the unit of 0.001 even with reduced precision.
			Write("Estimate 0.123\n", "Estimate 0.125\n");
			Assert.IsFalse(comparer.FilesMatchEx(baseline, output, true));
		}

		[Test]
		public void MissingOrShorterFileIsAMismatch()
		{
			Write("a\nb\n", "a\n");
			Assert.IsFalse(comparer.FilesMatch(baseline, output));
			// The missing line of the shorter file is shown as "(end of file)".
			StringAssert.Contains("end of file", comparer.GetMismatchDescription());
			File.Delete(output);
			Assert.IsFalse(comparer.FilesMatch(baseline, output));
			// A missing file's description names its path.
			StringAssert.Contains(output, comparer.GetMismatchDescription());
		}
	}
}
