using System;

namespace Bayes2
{
	public static class Bayes2Class
	{
		/// <summary>
		/// Standard error of the mean of x[0..n-1] by batch means: the first batches * m
		/// observations form batches of m = n / batches each (batches is at most n), and the
		/// result is sqrt(m * s^2 / n), s^2 being the variance of the batch means.
		/// </summary>
		public static double BatchMeans(int n, double[] x, int batches)
		{
			batches = Math.Min(batches, n);
			int m = n / batches;
			double[] means = new double[batches];
			double mean = 0;
			for (int b = 0; b < batches; b++)
			{
				for (int i = b * m; i < (b + 1) * m; i++)
				{
					means[b] += x[i];
				}
				means[b] /= m;
				mean += means[b] / batches;
			}
			double ss = 0;
			foreach (double batchMean in means)
			{
				ss += (batchMean - mean) * (batchMean - mean);
			}
			return Math.Sqrt(m * ss / (batches - 1) / n);
		}
	}

	public static class ModBayesDLL
	{
		/// <summary>
		/// The central interval of probability p, and the median, of column col (counted from 1) of
		/// r over rows firstRow to lastRow.
		/// </summary>
		public static void CredibleInterval(int col, int firstRow, int lastRow, float[,] r, double p,
			ref double lower, ref double upper, ref double median)
		{
			int n = lastRow - firstRow + 1;
			float[] x = new float[n];
			for (int i = 0; i < n; i++)
			{
				x[i] = r[firstRow + i, col - 1];
			}
			Array.Sort(x);
			lower = XFromProportion(n, x, (1 - p) / 2);
			upper = XFromProportion(n, x, (1 + p) / 2);
			median = XFromProportion(n, x, 0.5);
		}

		/// <summary>
		/// The p quantile of the sorted x[0..n-1], the i-th value standing at proportion
		/// (i + 0.5) / n, linear in between and clamped to the ends outside.
		/// </summary>
		public static float XFromProportion(int n, float[] x, double p)
		{
			double position = p * n - 0.5;
			if (position <= 0)
			{
				return x[0];
			}
			if (position >= n - 1)
			{
				return x[n - 1];
			}
			int i = (int)Math.Floor(position);
			return (float)(x[i] + (position - i) * (x[i + 1] - x[i]));
		}
	}
}
