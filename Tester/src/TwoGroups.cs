/*
 * Tests how the fitting engine names the rows and columns of the amStation estimate matrix for a
 * two-group model. Setup builds a fresh engine for every test: group 1 reads attg_old.sav with a
 * path between two recall variables, and group 2 reads fels_fem.sav with four observed variables
 * on one factor. Setup fails the test if FitAllModels returns nonzero. Each test then reads names
 * through RowNames and ColumnNames or through GetEstimatesEx into a matrix object, and TearDown
 * disposes the engine.
 */
using AmosDebug;
using ZenraraEngineLib;
using NUnit.Framework;
using System.IO;
using Su = ClassLibrary1.Su;
using MRegional = ClassLibrary1.MRegional;
using System.Management;
using System.Linq.Expressions;


namespace Tester
{
	[TestFixture]
	public class TwoGroups
	{
		private string nameRecall1;
		private string nameRecall2;


		private ZenraraEngine sem;

		[SetUp]
		public void Setup()
		{
			// LCID % 256 keeps the low byte of the culture id, and a value of 17 selects the
			// Japanese names. For example, ja-JP has LCID 1041, and 1041 % 256 = 17. ForceEnglish
			// overrides this check, so the English names are used.
			if ( !Utility.ForceEnglish()
				&& System.Globalization.CultureInfo.CurrentCulture.LCID % 256 == 17 )
			{
				nameRecall1 = "記憶1";
				nameRecall2 = "記憶2";
			}
			else
			{
				nameRecall1 = "recall1";
				nameRecall2 = "recall2";
			}

			sem = new ZenraraEngine();

			// This request is made before any group is defined and before fitting. Every test
			// reads this same matrix id afterwards.
			sem.NeedEstimates( ZenraraEngine.TMatrixID.amStation );

			sem.BeginGroup( Utility.CreateFileInWriteable( "attg_old.sav") );
			// The tests expect the first name here as the only row name of group 1 and the second
			// as its only column name.
			sem.Path( nameRecall1, nameRecall2 );
			sem.Path( nameRecall1, "error", 1.0 );

			sem.BeginGroup( Utility.CreateFileInWriteable( "fels_fem.sav") );
			// The paths are declared academic, attract, gpa, rating, yet the tests expect the row
			// names in the reverse order: rating, gpa, attract, academic.
			sem.Path( "academic", "factor", 1.0 );
			sem.Path( "attract", "factor" );
			sem.Path( "gpa", "factor" );
			sem.Path( "rating", "factor" );
			sem.Path( "academic", "error1", 1.0 );
			sem.Path( "attract", "error2", 1.0 );
			sem.Path( "gpa", "error3", 1.0 );
			sem.Path( "rating", "error4", 1.0 );

			// An assertion failing in SetUp stops the test body, so a failed fit ends each test
			// before any name check runs.
			Assert.AreEqual(0, sem.FitAllModels(), "FitAllModels returned error");
		}


		[TearDown]
		public void TearDown()
		{
			// SetUp and TearDown run around every test, so no engine state carries from one test
			// to the next.
			sem.Dispose();
			sem = null;
		}

		[Test]
		public void RowAndColumnNames1()
		{
			string[] rnGroup1 = null;
			sem.RowNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup1, 1 );
			// The count is GetUpperBound(0) + 1, which assumes a zero-based array; for group 2, an
			// upper bound of 3 gives 4 names.
			int badNamesUBound = rnGroup1.GetUpperBound( 0 );
			int numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 1, numberOfNames, "number of names in group 1" );
			Assert.AreEqual( nameRecall1, rnGroup1[ 0 ], "name 1 in group 1" );

			// The same array variable is passed again by ref and replaced with the column names of
			// the same group.
			sem.ColumnNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup1, 1 );
			badNamesUBound = rnGroup1.GetUpperBound( 0 );
			numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 1, numberOfNames, "number of names in group 1" );
			Assert.AreEqual( nameRecall2, rnGroup1[ 0 ], "name 1 in group 1" );

			string[] rnGroup2 = null;
			sem.RowNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup2, 2 );
			badNamesUBound = rnGroup2.GetUpperBound( 0 );
			numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 4, numberOfNames, "number of names in group 2" );
			Assert.AreEqual( "rating", rnGroup2[ 0 ], "name 1 in group 2" );
			Assert.AreEqual( "gpa", rnGroup2[ 1 ], "name 2 in group 2" );
			Assert.AreEqual( "attract", rnGroup2[ 2 ], "name 3 in group 2" );
			Assert.AreEqual( "academic", rnGroup2[ 3 ], "name 4 in group 2" );

			sem.ColumnNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup2, 2 );
			badNamesUBound = rnGroup2.GetUpperBound( 0 );
			numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 1, numberOfNames, "number of names in group 1" );
			Assert.AreEqual( "factor", rnGroup2[ 0 ], "name 1 in group 1" );
		}


		[Test]
		public void RowAndColumnNames2()
		{
			string[] rnGroup2 = null;
			// Repeats the checks of RowAndColumnNames1 in the opposite order, columns before rows
			// and group 2 before group 1. Names that depended on which query ran first would fail
			// here.
			sem.ColumnNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup2, 2 );
			var badNamesUBound = rnGroup2.GetUpperBound( 0 );
			var numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 1, numberOfNames, "number of names in group 1" );
			Assert.AreEqual( "factor", rnGroup2[ 0 ], "name 1 in group 1" );

			sem.RowNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup2, 2 );
			badNamesUBound = rnGroup2.GetUpperBound( 0 );
			numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 4, numberOfNames, "number of names in group 2" );
			Assert.AreEqual( "rating", rnGroup2[ 0 ], "name 1 in group 2" );
			Assert.AreEqual( "gpa", rnGroup2[ 1 ], "name 2 in group 2" );
			Assert.AreEqual( "attract", rnGroup2[ 2 ], "name 3 in group 2" );
			Assert.AreEqual( "academic", rnGroup2[ 3 ], "name 4 in group 2" );

			string[] rnGroup1 = null;
			sem.ColumnNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup1, 1 );
			badNamesUBound = rnGroup1.GetUpperBound( 0 );
			numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 1, numberOfNames, "number of names in group 1" );
			Assert.AreEqual( nameRecall2, rnGroup1[ 0 ], "name 1 in group 1" );

			sem.RowNames( ZenraraEngine.TMatrixID.amStation, ref rnGroup1, 1 );
			badNamesUBound = rnGroup1.GetUpperBound( 0 );
			numberOfNames = badNamesUBound + 1;
			Assert.AreEqual( 1, numberOfNames, "number of names in group 1" );
			Assert.AreEqual( nameRecall1, rnGroup1[ 0 ], "name 1 in group 1" );
		}



		[Test]
		public void RowAndColumnNames3()
		{
			AmosMatrix matrix = new AmosMatrix();
			AmosDebug.AmosDebug debug = new AmosDebug.AmosDebug();
			// Fills the matrix with group 2's estimates. PrintX writes the matrix out before any
			// check runs.
			sem.GetEstimatesEx( ZenraraEngine.TMatrixID.amStation, matrix, 2 );
			debug.PrintX( matrix );

			Assert.AreEqual( matrix.NColumns, 1 );
			Assert.AreEqual( matrix.NRows, 4 );

			// ReSharper disable StringLiteralTypo
			Assert.AreEqual( matrix.RowName( 0 ), "rating" );
			Assert.AreEqual( matrix.RowName( 1 ), "gpa" );
			Assert.AreEqual( matrix.RowName( 2 ), "attract" );
			Assert.AreEqual( matrix.RowName( 3 ), "academic" );
			Assert.AreEqual( matrix.ColumnName( 0 ), "factor" );

			// RowName and ColumnName take zero-based positions, while RowNumber and ColumnNumber
			// return different values: rows 0 to 3 give 2 to 5, and column 0 gives 1.
			Assert.AreEqual( matrix.ColumnNumber( 0 ), 1 );
			Assert.AreEqual( matrix.RowNumber( 0 ), 2 );
			Assert.AreEqual( matrix.RowNumber( 1 ), 3 );
			Assert.AreEqual( matrix.RowNumber( 2 ), 4 );
			Assert.AreEqual( matrix.RowNumber( 3 ), 5 );


			// The same matrix object is reused for group 1, and the checks below expect its size
			// to change to 1 by 1.
			sem.GetEstimatesEx( ZenraraEngine.TMatrixID.amStation, matrix, 1 );

			Assert.AreEqual( matrix.NColumns, 1 );
			Assert.AreEqual( matrix.NRows, 1 );

			Assert.AreEqual( nameRecall2, matrix.ColumnName( 0 ) );
			Assert.AreEqual( nameRecall1, matrix.RowName( 0 ) );
		}
	}
}
