using System;

namespace ClassLibrary1
{
	public static class MathLib
	{
		private static readonly double[] Lanczos = {
			0.99999999999980993, 676.5203681218851, -1259.1392167224028,
			771.32342877765313, -176.61502916214059, 12.507343278686905,
			-0.13857109526572012, 9.9843695780195716e-6, 1.5056327351493116e-7 };

		/// <summary>
		/// ln Gamma(x) by the Lanczos approximation (g = 7), with the reflection formula below 1/2.
		/// </summary>
		public static double LogGamma(double x)
		{
			if (x < 0.5)
			{
				return Math.Log(Math.PI / Math.Abs(Math.Sin(Math.PI * x))) - LogGamma(1 - x);
			}
			x -= 1;
			double a = Lanczos[0];
			for (int i = 1; i < Lanczos.Length; i++)
			{
				a += Lanczos[i] / (x + i);
			}
			double t = x + 7.5;
			return 0.5 * Math.Log(2 * Math.PI) + (x + 0.5) * Math.Log(t) - t + Math.Log(a);
		}

		/// <summary>
		/// Upper-tail probability of the chi-square distribution with df degrees of freedom; 1 for
		/// x &lt;= 0.
		/// </summary>
		public static double ChiSquare(double x, int df)
		{
			if (x <= 0)
			{
				return 1;
			}
			return GammaQ(df / 2.0, x / 2.0);
		}

		/// <summary>
		/// The regularized upper incomplete gamma function Q(a, x): a series below a + 1, a continued
		/// fraction above.
		/// </summary>
		private static double GammaQ(double a, double x)
		{
			double front = Math.Exp(-x + a * Math.Log(x) - LogGamma(a));
			if (x < a + 1)
			{
				double term = 1 / a;
				double sum = term;
				for (double ap = a + 1; Math.Abs(term) > Math.Abs(sum) * 1E-16; ap++)
				{
					term *= x / ap;
					sum += term;
				}
				return 1 - sum * front;
			}
			const double tiny = 1E-300;
			double b = x + 1 - a;
			double c = 1 / tiny;
			double d = 1 / b;
			double h = d;
			for (int i = 1; i < 10000; i++)
			{
				double an = -i * (i - a);
				b += 2;
				d = an * d + b;
				if (Math.Abs(d) < tiny) d = tiny;
				c = b + an / c;
				if (Math.Abs(c) < tiny) c = tiny;
				d = 1 / d;
				double delta = d * c;
				h *= delta;
				if (Math.Abs(delta - 1) < 1E-16) break;
			}
			return front * h;
		}
	}
}
