using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace PZenraraOutputComparer
{
	/// <summary>
	/// Compares a baseline output file with a new one, line by line. The text between numbers must
	/// be the same; the numbers must be written the same, or, with reduced precision allowed, numbers
	/// with a decimal point may differ by one unit in their last decimal place. Example: "0.123" and
	/// "0.124" match only with reduced precision; "2" and "3" never match.
	/// </summary>
	public class ComClassZenraraOutputComparer
	{
		private static readonly Regex Number = new Regex(@"[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
		private string mismatchDescription = "";

		public bool FilesMatch(string baseline, string newFile)
		{
			return FilesMatchEx(baseline, newFile, false);
		}

		public bool FilesMatchEx(string baseline, string newFile, bool allowReducedPrecision)
		{
			mismatchDescription = "";
			foreach (string path in new[] { baseline, newFile })
			{
				if (!File.Exists(path))
				{
					mismatchDescription = "The file, " + path + ", does not exist.";
					return false;
				}
			}
			string[] expected = File.ReadAllLines(baseline);
			string[] actual = File.ReadAllLines(newFile);
			for (int i = 0; i < Math.Max(expected.Length, actual.Length); i++)
			{
				string e = i < expected.Length ? expected[i] : null;
				string a = i < actual.Length ? actual[i] : null;
				if (e == null || a == null || !LinesMatch(e, a, allowReducedPrecision))
				{
					mismatchDescription = "Line " + (i + 1) + " differs.\r\nBaseline: " + (e ?? "(end of file)")
						+ "\r\nOutput:   " + (a ?? "(end of file)");
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Where and how the last comparison differed; empty after a match.
		/// </summary>
		public string GetMismatchDescription()
		{
			return mismatchDescription;
		}

		private static bool LinesMatch(string expected, string actual, bool allowReducedPrecision)
		{
			if (expected == actual)
			{
				return true;
			}
			MatchCollection e = Number.Matches(expected);
			MatchCollection a = Number.Matches(actual);
			if (!allowReducedPrecision || e.Count != a.Count
				|| Number.Replace(expected, "#") != Number.Replace(actual, "#"))
			{
				return false;
			}
			for (int i = 0; i < e.Count; i++)
			{
				double x = double.Parse(e[i].Value, CultureInfo.InvariantCulture);
				double y = double.Parse(a[i].Value, CultureInfo.InvariantCulture);
				double unit = e[i].Value.Contains(".") && a[i].Value.Contains(".")
					? Math.Pow(10, -Math.Max(Decimals(e[i].Value), Decimals(a[i].Value))) : 0;
				if (Math.Abs(x - y) > unit * 1.000001)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The power of ten of the last written digit, negated. Example: 4 for "1.2345", 2 for "1.2e-1".
		/// </summary>
		private static int Decimals(string number)
		{
			Match m = Regex.Match(number, @"^[^.eE]*(\.(\d*))?([eE]([-+]?\d+))?$");
			return m.Groups[2].Value.Length - (m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0);
		}
	}
}
