/*
 * Runs Visual Basic sample programs as NUnit tests, covering the same example names as the Python
 * fixture. Every test calls one of two helpers, which pass the name, a folder (Tutorial or
 * Examples) and the tag vb to Support.GeneralRunVbCs; the C# fixture uses that same routine with
 * cs. Test names mirror example names with hyphens changed to underscores, because hyphens are not
 * legal in C# identifiers.
 */
using NUnit.Framework;

namespace Tester
{
	[TestFixture]
	public class ExamplesVB
	{
		/// <summary>
		/// Only TutorialGetStart and TutorialStartsps call this helper. The folder argument
		/// Tutorial is what separates them from the numbered examples.
		/// </summary>
		private void RunVBTutorialExample( string ExampleName )
		{
			// ReSharper disable once StringLiteralTypo
			Support.GeneralRunVbCs( ExampleName, "Tutorial", "vb" );
		}

		/// <summary>
		/// This helper holds no assertion. A test fails only if GeneralRunVbCs fails for this name
		/// in the Examples folder with the vb tag.
		/// </summary>
		private void RunVBExample( string ExampleName )
		{
			// ReSharper disable once StringLiteralTypo
			Support.GeneralRunVbCs( ExampleName, "Examples", "vb" );
		}

		/// <summary>
		/// The method is named TutorialGetStart, but the string passed is Getstart, the same as in
		/// the other fixtures. Support receives the string, not the method name.
		/// </summary>
		[Test]
		public void TutorialGetStart()
		{
			RunVBTutorialExample( "Getstart" );
		}


		[Test]
		public void TutorialStartsps()
		{
			RunVBTutorialExample( "Startsps" );
		}


		[Test]
		public void Ex01()
		{
			RunVBExample( "Ex01" );
		}

		[Test]
		public void Ex01_a()
		{
			RunVBExample( "Ex01-a" );
		}

		[Test]
		public void Ex02()
		{
			RunVBExample( "Ex02" );
		}

		[Test]
		public void Ex03()
		{
			RunVBExample( "Ex03" );
		}


		[Test]
		public void Ex04()
		{
			RunVBExample( "Ex04" );
		}

		[Test]
		public void Ex04_eq()
		{
			RunVBExample( "Ex04-eq" );
		}


		[Test]
		public void Ex05_a()
		{
			RunVBExample( "Ex05-a" );
		}


		[Test]
		public void Ex05_b()
		{
			RunVBExample( "Ex05-b" );
		}

		[Test]
		public void Ex06_a()
		{
			RunVBExample( "Ex06-a" );
		}

		[Test]
		public void Ex06_b()
		{
			RunVBExample( "Ex06-b" );
		}

		[Test]
		public void Ex06_c()
		{
			RunVBExample( "Ex06-c" );
		}

		/// <summary>
		/// Ex06-all is its own example string, so its result does not depend on whether the
		/// lettered Ex06 tests pass.
		/// </summary>
		[Test]
		public void Ex06_all()
		{
			RunVBExample( "Ex06-all" );
		}


		[Test]
		public void Ex07()
		{
			RunVBExample( "Ex07" );
		}

		[Test]
		public void Ex08()
		{
			RunVBExample( "Ex08" );
		}

		[Test]
		public void Ex09_a()
		{
			RunVBExample( "Ex09-a" );
		}

		[Test]
		public void Ex09_b()
		{
			RunVBExample( "Ex09-b" );
		}

		[Test]
		public void Ex09_c()
		{
			RunVBExample( "Ex09-c" );
		}

		[Test]
		public void Ex09_all()
		{
			RunVBExample( "Ex09-all" );
		}

		[Test]
		public void Ex10_a()
		{
			RunVBExample( "Ex10-a" );
		}

		[Test]
		public void Ex10_b()
		{
			RunVBExample( "Ex10-b" );
		}

		[Test]
		public void Ex10_all()
		{
			RunVBExample( "Ex10-all" );
		}

		[Test]
		public void Ex11_a()
		{
			RunVBExample( "Ex11-a" );
		}

		[Test]
		public void Ex11_b()
		{
			RunVBExample( "Ex11-b" );
		}

		[Test]
		public void Ex11_c()
		{
			RunVBExample( "Ex11-c" );
		}

		/// <summary>
		/// Ex11-ab is passed verbatim, as a separate example beside Ex11-a and Ex11-b.
		/// </summary>
		[Test]
		public void Ex11_ab()
		{
			RunVBExample( "Ex11-ab" );
		}


		[Test]
		public void Ex12_a()
		{
			RunVBExample( "Ex12-a" );
		}

		[Test]
		public void Ex12_b()
		{
			RunVBExample( "Ex12-b" );
		}


		[Test]
		public void Ex13_a()
		{
			RunVBExample( "Ex13-a" );
		}

		[Test]
		public void Ex13_b()
		{
			RunVBExample( "Ex13-b" );
		}
		[Test]
		public void Ex13_all()
		{
			RunVBExample( "Ex13-all" );
		}


		[Test]
		public void Ex14()
		{
			RunVBExample( "Ex14" );
		}


		[Test]
		public void Ex15_a()
		{
			RunVBExample( "Ex15-a" );
		}

		[Test]
		public void Ex15_b()
		{
			RunVBExample( "Ex15-b" );
		}

		[Test]
		public void Ex15_all()
		{
			RunVBExample( "Ex15-all" );
		}


		/// <summary>
		/// Ex16-a2e is declared first among the Ex16 tests, but NUnit does not run tests in
		/// declaration order by default. These tests must stay independent of one another.
		/// </summary>
		[Test]
		public void Ex16_a2e()
		{
			RunVBExample( "Ex16-a2e" );
		}

		[Test]
		public void Ex16_a()
		{
			RunVBExample( "Ex16-a" );
		}

		[Test]
		public void Ex16_b()
		{
			RunVBExample( "Ex16-b" );
		}

		[Test]
		public void Ex16_c()
		{
			RunVBExample( "Ex16-c" );
		}

		[Test]
		public void Ex16_d()
		{
			RunVBExample( "Ex16-d" );
		}

		[Test]
		public void Ex16_e()
		{
			RunVBExample( "Ex16-e" );
		}


		[Test]
		public void Ex16_x()
		{
			RunVBExample( "Ex16-x" );
		}

		[Test]
		public void Ex16_y()
		{
			RunVBExample( "Ex16-y" );
		}

		[Test]
		public void Ex16_z()
		{
			RunVBExample( "Ex16-z" );
		}


		[Test]
		public void Ex17_a()
		{
			RunVBExample( "Ex17-a" );
		}

		[Test]
		public void Ex17_b()
		{
			RunVBExample( "Ex17-b" );
		}


		[Test]
		public void Ex18_a()
		{
			RunVBExample( "Ex18-a" );
		}

		[Test]
		public void Ex18_b()
		{
			RunVBExample( "Ex18-b" );
		}

		[Test]
		public void Ex19()
		{
			RunVBExample( "Ex19" );
		}


		/// <summary>
		/// Suffixes like 1, 2r, ind and sat stay inside the example string. Only the hyphen changes
		/// in the method name.
		/// </summary>
		[Test]
		public void Ex20_1()
		{
			RunVBExample( "Ex20-1" );
		}

		[Test]
		public void Ex20_2()
		{
			RunVBExample( "Ex20-2" );
		}

		[Test]
		public void Ex20_2r()
		{
			RunVBExample( "Ex20-2r" );
		}

		[Test]
		public void Ex20_ind()
		{
			RunVBExample( "Ex20-ind" );
		}

		[Test]
		public void Ex20_sat()
		{
			RunVBExample( "Ex20-sat" );
		}


		/// <summary>
		/// The Ex21 variants follow the same pattern: one test per name, each run independently.
		/// </summary>
		[Test]
		public void Ex21_adf()
		{
			RunVBExample( "Ex21-adf" );
		}

		[Test]
		public void Ex21_gls()
		{
			RunVBExample( "Ex21-gls" );
		}

		[Test]
		public void Ex21_ml()
		{
			RunVBExample( "Ex21-ml" );
		}

		[Test]
		public void Ex21_uls()
		{
			RunVBExample( "Ex21-uls" );
		}
	}
}
