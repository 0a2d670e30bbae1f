/*
 * Tests MathLib.LogGamma and MathLib.ChiSquare against known values. It checks factorials through
 * the gamma function, upper-tail chi-square probabilities at standard critical values, and the
 * limits at zero, negative and very large statistics.
 */
using System;
using NUnit.Framework;
using ClassLibrary1;

namespace Tester
{
	[TestFixture()]
	public class TestChiSquare
	{

		[SetUp()]
		public void Setup()
		{
		}

		[TearDown()]
		public void TearDown()
		{
		}

		/// <summary>
		/// Recovers the gamma function by exponentiating LogGamma; Gamma(n) equals (n-1)!, so
		/// Gamma(5) is 24.
		/// </summary>
		private double Gamma(double x)
		{
			return Math.Exp(MathLib.LogGamma(x));
		}

		[Test()]
		public void SmallProblem()
		{
			double tolerance = .000001;
			Assert.AreEqual(1, Gamma(2), tolerance);
			Assert.AreEqual(2, Gamma(3), tolerance);
			Assert.AreEqual(6, Gamma(4), tolerance);
			Assert.AreEqual(24, Gamma(5), tolerance);
			Assert.AreEqual(120, Gamma(6), tolerance);
			Assert.AreEqual(720, Gamma(7), tolerance);

			tolerance = .000000001;
			Assert.AreEqual(Math.Log(1), MathLib.LogGamma(2), tolerance);
			Assert.AreEqual(Math.Log(2), MathLib.LogGamma(3), tolerance);
			Assert.AreEqual(Math.Log(6), MathLib.LogGamma(4), tolerance);
			Assert.AreEqual(Math.Log(24), MathLib.LogGamma(5), tolerance);
			Assert.AreEqual(Math.Log(120), MathLib.LogGamma(6), tolerance);
			Assert.AreEqual(Math.Log(720), MathLib.LogGamma(7), tolerance);

			tolerance = .000001;
			// The results are upper-tail probabilities: 3.84146 with 1 degree of freedom gives
			// .05, and 124.342 with 100 gives .05.
			Assert.AreEqual(.05, MathLib.ChiSquare(3.84146, 1), tolerance);
			Assert.AreEqual(.90, MathLib.ChiSquare(.21072, 2), tolerance);
			Assert.AreEqual(.05, MathLib.ChiSquare(5.99147, 2), tolerance);
			Assert.AreEqual(.05, MathLib.ChiSquare(124.342, 100), tolerance);

			// A statistic of zero or below returns probability 1, and a very large one returns 0
			// for both 1 and 100 degrees of freedom.
			Assert.AreEqual(1, MathLib.ChiSquare(-1, 1), tolerance);
			Assert.AreEqual(1, MathLib.ChiSquare(0, 1), tolerance);
			Assert.AreEqual(0, MathLib.ChiSquare(100000, 1), tolerance);
			Assert.AreEqual(0, MathLib.ChiSquare(100000, 100), tolerance);

		}

	}
}
