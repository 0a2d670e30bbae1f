/*
 * Runs Python sample programs as NUnit tests. Every test calls one of two helpers, and each helper
 * hands the example name and a folder, Examples or Tutorial, to Support.GeneralRunPython. Unlike
 * the C# and VB fixtures, no language tag is passed. Test method names follow the example names
 * with hyphens turned into underscores, because a hyphen cannot appear in a C# identifier;
 * Ex16_a2e, for instance, runs Ex16-a2e.
 */
using NUnit.Framework;

namespace Tester
{
	[TestFixture]
	public class ExamplesPython
	{
		/// <summary>
		/// Nothing is asserted here, so a test fails only through an assertion or exception raised
		/// inside GeneralRunPython for the named sample in the Examples folder.
		/// </summary>
		private void RunPythonExample( string exampleName )
		{
			Support.GeneralRunPython( exampleName, "Examples" );

		}

		/// <summary>
		/// Only Getstart and Startsps go through this helper. They use the same tutorial names as
		/// the C# and VB fixtures.
		/// </summary>
		private void RunPythonTutorialExample( string exampleName )
		{
			// ReSharper disable once StringLiteralTypo
			Support.GeneralRunPython( exampleName, "Tutorial" );
		}

		[Test]
		public void Getstart()
		{
			RunPythonTutorialExample( "Getstart" );
		}

		[Test]
		public void Startsps()
		{
			RunPythonTutorialExample( "Startsps" );
		}

		/// <summary>
		/// Ex01 and Ex01-a are separate names passed verbatim, so each one is run and reported as
		/// its own test.
		/// </summary>
		[Test]
		public void Ex01()
		{
			RunPythonExample( "Ex01" );
		}

		[Test]
		public void Ex01_a()
		{
			RunPythonExample( "Ex01-a" );
		}

		[Test]
		public void Ex02()
		{
			RunPythonExample( "Ex02" );
		}

		[Test]
		public void Ex03()
		{
			RunPythonExample( "Ex03" );
		}


		[Test]
		public void Ex04()
		{
			RunPythonExample( "Ex04" );
		}

		[Test]
		public void Ex04_eq()
		{
			RunPythonExample( "Ex04-eq" );
		}


		[Test]
		public void Ex05_a()
		{
			RunPythonExample( "Ex05-a" );
		}


		[Test]
		public void Ex05_b()
		{
			RunPythonExample( "Ex05-b" );
		}

		[Test]
		public void Ex06_a()
		{
			RunPythonExample( "Ex06-a" );
		}

		[Test]
		public void Ex06_b()
		{
			RunPythonExample( "Ex06-b" );
		}

		[Test]
		public void Ex06_c()
		{
			RunPythonExample( "Ex06-c" );
		}

		/// <summary>
		/// The -all name is a separate example string passed as written, not a loop over the
		/// lettered tests. If Ex06_a fails, this test can still pass, and the reverse also holds.
		/// </summary>
		[Test]
		public void Ex06_all()
		{
			RunPythonExample( "Ex06-all" );
		}


		[Test]
		public void Ex07()
		{
			RunPythonExample( "Ex07" );
		}

		[Test]
		public void Ex08()
		{
			RunPythonExample( "Ex08" );
		}

		[Test]
		public void Ex09_a()
		{
			RunPythonExample( "Ex09-a" );
		}

		[Test]
		public void Ex09_b()
		{
			RunPythonExample( "Ex09-b" );
		}

		[Test]
		public void Ex09_c()
		{
			RunPythonExample( "Ex09-c" );
		}

		[Test]
		public void Ex09_all()
		{
			RunPythonExample( "Ex09-all" );
		}

		[Test]
		public void Ex10_a()
		{
			RunPythonExample( "Ex10-a" );
		}

		[Test]
		public void Ex10_b()
		{
			RunPythonExample( "Ex10-b" );
		}

		[Test]
		public void Ex10_all()
		{
			RunPythonExample( "Ex10-all" );
		}

		[Test]
		public void Ex11_a()
		{
			RunPythonExample( "Ex11-a" );
		}

		[Test]
		public void Ex11_b()
		{
			RunPythonExample( "Ex11-b" );
		}

		[Test]
		public void Ex11_c()
		{
			RunPythonExample( "Ex11-c" );
		}

		/// <summary>
		/// Ex11-ab is passed exactly as written, like every other suffix here; this fixture does no
		/// parsing of suffixes.
		/// </summary>
		[Test]
		public void Ex11_ab()
		{
			RunPythonExample( "Ex11-ab" );
		}


		[Test]
		public void Ex12_a()
		{
			RunPythonExample( "Ex12-a" );
		}

		[Test]
		public void Ex12_b()
		{
			RunPythonExample( "Ex12-b" );
		}


		[Test]
		public void Ex13_a()
		{
			RunPythonExample( "Ex13-a" );
		}

		[Test]
		public void Ex13_b()
		{
			RunPythonExample( "Ex13-b" );
		}
		[Test]
		public void Ex13_all()
		{
			RunPythonExample( "Ex13-all" );
		}


		[Test]
		public void Ex14()
		{
			RunPythonExample( "Ex14" );
		}


		[Test]
		public void Ex15_a()
		{
			RunPythonExample( "Ex15-a" );
		}

		[Test]
		public void Ex15_b()
		{
			RunPythonExample( "Ex15-b" );
		}

		[Test]
		public void Ex15_all()
		{
			RunPythonExample( "Ex15-all" );
		}


		/// <summary>
		/// Ex16-a2e is declared before Ex16-a, but NUnit does not promise declaration order. No
		/// test in this fixture should rely on another test having run first.
		/// </summary>
		[Test]
		public void Ex16_a2e()
		{
			RunPythonExample( "Ex16-a2e" );
		}

		[Test]
		public void Ex16_a()
		{
			RunPythonExample( "Ex16-a" );
		}

		[Test]
		public void Ex16_b()
		{
			RunPythonExample( "Ex16-b" );
		}

		[Test]
		public void Ex16_c()
		{
			RunPythonExample( "Ex16-c" );
		}

		[Test]
		public void Ex16_d()
		{
			RunPythonExample( "Ex16-d" );
		}

		[Test]
		public void Ex16_e()
		{
			RunPythonExample( "Ex16-e" );
		}


		[Test]
		public void Ex16_x()
		{
			RunPythonExample( "Ex16-x" );
		}

		[Test]
		public void Ex16_y()
		{
			RunPythonExample( "Ex16-y" );
		}

		[Test]
		public void Ex16_z()
		{
			RunPythonExample( "Ex16-z" );
		}


		[Test]
		public void Ex17_a()
		{
			RunPythonExample( "Ex17-a" );
		}

		[Test]
		public void Ex17_b()
		{
			RunPythonExample( "Ex17-b" );
		}


		[Test]
		public void Ex18_a()
		{
			RunPythonExample( "Ex18-a" );
		}

		[Test]
		public void Ex18_b()
		{
			RunPythonExample( "Ex18-b" );
		}

		[Test]
		public void Ex19()
		{
			RunPythonExample( "Ex19" );
		}


		/// <summary>
		/// Suffixes such as 1, 2r, ind and sat are part of the example string, and the test names
		/// copy them with an underscore in place of the hyphen.
		/// </summary>
		[Test]
		public void Ex20_1()
		{
			RunPythonExample( "Ex20-1" );
		}

		[Test]
		public void Ex20_2()
		{
			RunPythonExample( "Ex20-2" );
		}

		[Test]
		public void Ex20_2r()
		{
			RunPythonExample( "Ex20-2r" );
		}

		[Test]
		public void Ex20_ind()
		{
			RunPythonExample( "Ex20-ind" );
		}

		[Test]
		public void Ex20_sat()
		{
			RunPythonExample( "Ex20-sat" );
		}


		/// <summary>
		/// The last group of examples uses the same helper. Each name is one more sample in the
		/// Examples folder, reported on its own.
		/// </summary>
		[Test]
		public void Ex21_adf()
		{
			RunPythonExample( "Ex21-adf" );
		}

		[Test]
		public void Ex21_gls()
		{
			RunPythonExample( "Ex21-gls" );
		}

		[Test]
		public void Ex21_ml()
		{
			RunPythonExample( "Ex21-ml" );
		}

		[Test]
		public void Ex21_uls()
		{
			RunPythonExample( "Ex21-uls" );
		}
	}
}
