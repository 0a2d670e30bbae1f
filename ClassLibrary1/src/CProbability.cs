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
		/// A gamma deviate with the given shape and scale: -ln U for shape 1, Ahrens and Dieter's
		/// algorithm GS below 1, and Cheng's algorithm GB above 1, which takes its second uniform as
		/// 1 - U.
		/// </summary>
		public static double GammaDeviate(double shape, double scale, CZenraraRanGen random)
		{
			if (shape == 1)
			{
				return -scale * Math.Log(random.NextUniform());
			}
			if (shape < 1)
			{
				double b = (Math.E + shape) / Math.E;
				while (true)
				{
					double p = b * random.NextUniform();
					if (p <= 1)
					{
						double x = Math.Pow(p, 1 / shape);
						if (random.NextUniform() <= Math.Exp(-x))
						{
							return scale * x;
						}
					}
					else
					{
						double x = -Math.Log((b - p) / shape);
						if (random.NextUniform() <= Math.Pow(x, shape - 1))
						{
							return scale * x;
						}
					}
				}
			}
			double a = 1 / Math.Sqrt(2 * shape - 1);
			double bb = shape - Math.Log(4);
			double q = shape + 1 / a;
			const double theta = 4.5;
			double d = 1 + Math.Log(theta);
			while (true)
			{
				double u1 = random.NextUniform();
				double u2 = 1 - random.NextUniform();
				double v = a * Math.Log(u1 / (1 - u1));
				double y = shape * Math.Exp(v);
				double z = u1 * u1 * u2;
				double w = bb + q * v - y;
				if (w + d - theta * z >= 0 || w >= Math.Log(z))
				{
					return scale * y;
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
	}
}
