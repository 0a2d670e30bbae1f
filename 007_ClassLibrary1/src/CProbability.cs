using System;
using ZenraraRandom;

namespace ClassLibrary1
{
	public static class CProbability
	{
		/// <summary>
		/// Density at x of the gamma distribution with the given shape and scale 1.
		/// </summary>
		public static double GammaDensity(double x, double shape)
		{
			return Math.Exp((shape - 1) * Math.Log(x) - x - MathLib.LogGamma(shape));
		}

		/// <summary>
		/// A gamma deviate with the given shape and scale: an exponential deviate for shape 1,
		/// Marsaglia and Tsang's method above 1, and below 1 a deviate of shape + 1 times U^(1/shape).
		/// </summary>
		public static double GammaDeviate(double shape, double scale, CZenraraRanGen random)
		{
			if (shape == 1)
			{
				return -scale * Math.Log(NonZeroUniform(random));
			}
			if (shape < 1)
			{
				return GammaDeviate(shape + 1, scale, random) * Math.Pow(NonZeroUniform(random), 1 / shape);
			}
			double d = shape - 1.0 / 3;
			double c = 1 / Math.Sqrt(9 * d);
			while (true)
			{
				double x;
				double v;
				do
				{
					x = NormalDeviate(random);
					v = 1 + c * x;
				} while (v <= 0);
				v = v * v * v;
				double u = NonZeroUniform(random);
				if (u < 1 - 0.0331 * x * x * x * x || Math.Log(u) < 0.5 * x * x + d * (1 - v + Math.Log(v)))
				{
					return scale * d * v;
				}
			}
		}

		/// <summary>
		/// Density at p of the Dirichlet distribution with parameters alpha, over k components.
		/// </summary>
		public static double DirichletDensity(int k, double[] p, double[] alpha)
		{
			double sum = 0;
			double logDensity = 0;
			for (int i = 0; i < k; i++)
			{
				sum += alpha[i];
				logDensity += (alpha[i] - 1) * Math.Log(p[i]) - MathLib.LogGamma(alpha[i]);
			}
			return Math.Exp(logDensity + MathLib.LogGamma(sum));
		}

		/// <summary>
		/// Fills z with a Dirichlet deviate: gamma deviates of shapes alpha, divided by their sum.
		/// </summary>
		public static void DirichletDeviate(int n, double[] alpha, double[] z, CZenraraRanGen random)
		{
			double sum = 0;
			for (int i = 0; i < n; i++)
			{
				z[i] = GammaDeviate(alpha[i], 1, random);
				sum += z[i];
			}
			for (int i = 0; i < n; i++)
			{
				z[i] /= sum;
			}
		}

		/// <summary>
		/// A standard normal deviate by the polar method.
		/// </summary>
		private static double NormalDeviate(CZenraraRanGen random)
		{
			double v1;
			double v2;
			double s;
			do
			{
				v1 = 2 * random.NextUniform() - 1;
				v2 = 2 * random.NextUniform() - 1;
				s = v1 * v1 + v2 * v2;
			} while (s >= 1 || s == 0);
			return v1 * Math.Sqrt(-2 * Math.Log(s) / s);
		}

		private static double NonZeroUniform(CZenraraRanGen random)
		{
			double u;
			do
			{
				u = random.NextUniform();
			} while (u == 0);
			return u;
		}
	}
}
