/*
 * Checks Su.IsZero against strings that must count as zero and strings that must not. Two helpers
 * turn each result into an assertion whose message carries the tested string. Decimal forms are
 * checked only with the separator that Utility.decimalPeriod selects, so each run exercises either
 * the period cases or the comma cases.
 */
using AmosDebug;
using NUnit.Framework;
using Su = ClassLibrary1.Su;
using MRegional = ClassLibrary1.MRegional;
using System.Management;
using System.Linq.Expressions;


namespace Tester
{
	[TestFixture]
	public class TestSu
	{
		[SetUp]
		public void Setup() { }


		[TearDown]
		public void TearDown() { }

		[Test]
		public void IsZero()
		{
			// An empty string is expected not to count as zero, and neither is text with letters
			// before or after digits.
			AssertIsNotZero( "" );
			AssertIsNotZero( "abc " );
			AssertIsNotZero( " abc" );
			AssertIsNotZero( "abc" );
			AssertIsNotZero( "a0.0" );
			AssertIsNotZero( "a0,0" );

			AssertIsZero( "0" );
			AssertIsZero( "0e+1" );
			AssertIsZero( "0e-1" );
			AssertIsZero( "0e1" );
			if ( Utility.decimalPeriod )
			{
				AssertIsZero( "0.0" );
				AssertIsZero( "0." );
				AssertIsZero( ".0" );
				AssertIsZero( "0.0e+1" );
			}
			else
			{
				AssertIsZero( "0,0" );
				AssertIsZero( "0," );
				AssertIsZero( ",0" );
				AssertIsZero( "0,0e+1" );

			}
		}

		private void AssertIsZero( string s )
		{
			Assert.True( Su.IsZero( s ),
				"The string [" + s + "] should be recognized as zero, but it isn't recognized as zero." );
		}

		private void AssertIsNotZero( string s )
		{
			Assert.False( Su.IsZero( s ),
				"The string [" + s + "] should not be recognized as xero, but it is recognized as zero." );
		}

	}
}
