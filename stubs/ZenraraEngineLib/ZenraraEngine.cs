// STAND-IN for the statistics engine (ZenraraEngineLib), which is not rebuilt here.
// It takes every call that Tester makes and estimates nothing: a fit reports failure (non-zero),
// estimates are NaN, and name and count queries come back empty.
using System;

namespace ZenraraEngineLib
{
	public class ZenraraEngine : IDisposable
	{
		public enum TMatrixID { RegressionWeights, IndirectEffects, ImpliedMoments, amStation }

		public void Dispose() { }
		public void BeginGroup(string dataFile) { }
		public void GroupName(string name) { }
		public void AStructure(string equation) { }
		public void Model(string name, params string[] constraints) { }
		public void Crit1(double value) { }
		public void Crit2(double value) { }
		public void NeedEstimates(TMatrixID matrix) { }
		public void Path(string dependent, string independent) { }
		public void Path(string dependent, string independent, double value) { }
		public void PutSampleCovariances(double[,] covariances) { }
		public void PutSampleCovariancesPacked(double[] covariances) { }

		/// <summary>Fails: the stand-in does not estimate.</summary>
		public int FitModel(int model = 1) { return 1; }
		public int FitAllModels() { return 1; }

		public double GetEstimate(TMatrixID matrix, int row, int col, int group = 1) { return double.NaN; }
		public double GetEstimate(TMatrixID matrix, string row, string col, int group = 1) { return double.NaN; }
		public void GetEstimates(TMatrixID matrix, ref double[,] result) { result = new double[0, 0]; }
		public void GetEstimatesEx(TMatrixID matrix, AmosMatrix result, int group) { result.Clear(); }
		public int NumberOfRows(TMatrixID matrix) { return 0; }
		public int NumberOfColumns(TMatrixID matrix) { return 0; }
		public void RowNames(TMatrixID matrix, ref string[] names, int group) { names = new string[0]; }
		public void ColumnNames(TMatrixID matrix, ref string[] names, int group) { names = new string[0]; }
		public string GetGroupName(int group = 1) { return ""; }
		public int NumberOfVariables() { return 0; }
		public string VariableName(int index) { return ""; }
	}

	/// <summary>A matrix of estimates with its row and column names; empty from the stand-in.</summary>
	public class AmosMatrix
	{
		private string[] rowNames = new string[0];
		private string[] columnNames = new string[0];

		public int NRows { get { return rowNames.Length; } }
		public int NColumns { get { return columnNames.Length; } }
		public string RowName(int row) { return rowNames[row]; }
		public string ColumnName(int col) { return columnNames[col]; }
		public int RowNumber(int row) { return 0; }
		public int ColumnNumber(int col) { return 0; }

		internal void Clear()
		{
			rowNames = new string[0];
			columnNames = new string[0];
		}
	}
}

namespace AmosDebug
{
	public class AmosDebug
	{
		/// <summary>Prints the matrix's size and names to the console.</summary>
		public void PrintX(ZenraraEngineLib.AmosMatrix matrix)
		{
			Console.WriteLine("Matrix " + matrix.NRows + " by " + matrix.NColumns);
			for (int i = 0; i < matrix.NRows; i++)
			{
				Console.WriteLine("row " + i + ": " + matrix.RowName(i));
			}
			for (int i = 0; i < matrix.NColumns; i++)
			{
				Console.WriteLine("column " + i + ": " + matrix.ColumnName(i));
			}
		}
	}
}
