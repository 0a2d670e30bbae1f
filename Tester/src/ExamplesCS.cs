/*
 * Runs C# sample programs as NUnit tests. Each test passes an example name, a folder (Tutorial or
 * Examples) and the tag cs to Support.GeneralRunVbCs.
 */
using NUnit.Framework;

namespace Tester
{
	[TestFixture]
	public class ExamplesCS
	{
		private void RunCSExample( string exampleName )
		{
			Support.GeneralRunVbCs( exampleName, "Examples", "cs" );

		}

		private void RunCSTutorialExample( string exampleName )
		{
			// ReSharper disable once StringLiteralTypo
			Support.GeneralRunVbCs( exampleName, "Tutorial","cs" );
		}

		[Test]
		public void Getstart()
		{
			RunCSTutorialExample( "Getstart" );
		}

		[Test]
		public void Startsps()
		{
			RunCSTutorialExample( "Startsps" );
		}

		[Test]
		public void Ex01()
		{
			RunCSExample( "Ex01" );
		}


	}
}
