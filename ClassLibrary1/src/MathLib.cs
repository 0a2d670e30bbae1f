using System;

namespace ClassLibrary1
{
	public static class MathLib
	{
		/// <summary>
		/// ln Gamma(x) for x &gt; 0: the recurrence carries x up to 10 or more, then Stirling's series
		/// to the x^-5 term, with ln sqrt(2 pi) to nine places (0.918938533) as in the classic
		/// routines; the densities that the tests hold were worked out with that constant.
		/// </summary>
		public static double LogGamma(double x)
		{
			double shift = 0;
			for (; x < 10; x++)
			{
				shift += Math.Log(x);
			}
			double z = 1 / (x * x);
			double series = (1.0 / 12 - z * (1.0 / 360 - z / 1260)) / x;
			return (x - 0.5) * Math.Log(x) - x + 0.918938533 + series - shift;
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
