/*
 * NUnit tests for ClassLibrary1.CProbability. The density functions are checked against fixed
 * reference values within absolute tolerances. The deviate generators are driven by a
 * CZenraraRanGen seeded with 1, so their draws are reproducible. Each deviate test reuses one
 * generator across all its calls, so every expected value depends on the calls made before it.
 */
using NUnit.Framework;

namespace Tester
{
    [TestFixture()]
    public class TestCProbability
    {
        [SetUp()]
        public void Setup()
        {
        }

        [TearDown()]
        public void TearDown()
        {
        }

        [Test()]
        public void GammaDensity()
        {
            // Each tolerance is about half a unit in the last printed digit of its expected value,
            // e.g. 2.123912e-25 is checked to within 5e-32.
            Assert.AreEqual(.3678794, ClassLibrary1.CProbability.GammaDensity(1, 1), 5e-08);
            Assert.AreEqual(.01532831, ClassLibrary1.CProbability.GammaDensity(1, 5), 5e-09);
            Assert.AreEqual(.09022352, ClassLibrary1.CProbability.GammaDensity(2, 5), 5e-09);
            Assert.AreEqual(.02003131, ClassLibrary1.CProbability.GammaDensity(8.56, 4), 5e-09);
            Assert.AreEqual(2.123912e-25, ClassLibrary1.CProbability.GammaDensity(64.45, 3), 5e-32);
            Assert.AreEqual(9.092691e-100, ClassLibrary1.CProbability.GammaDensity(64.45, 300), 5e-107);
        }

        [Test()]
        public void GammaDeviate()
        {
            // The limit is widened by 10 and 100 for the larger results, because absolute rounding
            // error grows with magnitude (308.79 against 0.87).
            double Limit = 1E-14;
            var Random = new ZenraraRandom.CZenraraRanGen();
            // The six calls draw from this generator in order; inserting, removing or reordering
            // any call changes every later expected value.
            Random.Initialize(1);
            Assert.AreEqual(0.874616304528926, ClassLibrary1.CProbability.GammaDeviate(1, 1, Random), Limit);
            Assert.AreEqual(0.660997329467376, ClassLibrary1.CProbability.GammaDeviate(2, 1, Random), Limit);
            Assert.AreEqual(4.21104996014127, ClassLibrary1.CProbability.GammaDeviate(6, 1, Random), Limit);
            Assert.AreEqual(6.23075340383912, ClassLibrary1.CProbability.GammaDeviate(7, 1, Random), Limit);
            Assert.AreEqual(9.00651244689196, ClassLibrary1.CProbability.GammaDeviate(10, 1, Random), Limit * 10);
            Assert.AreEqual(308.793018541296, ClassLibrary1.CProbability.GammaDeviate(300, 1, Random), Limit * 100);
        }

        [Test()]
        public void DirichletDensity()
        {
            int K = 2;
            double[] P = new double[] { 0.3, 0.7 };
            double[] alpha = new double[] { 2.9, 3.7 };
            // K is the number of entries used from P and alpha; each P vector here sums to 1, e.g.
            // 0.3 + 0.7.
            Assert.AreEqual(1.7527175, ClassLibrary1.CProbability.DirichletDensity(K, P, alpha), 5e-09);
            K = 2;
            P = new double[K];
            alpha = new double[K];
            P[0] = 0.99;
            P[1] = 0.01;
            alpha[0] = 4.3;
            alpha[1] = 5.7;
            // For a density of about 2.18e-07 the tolerance drops to 5e-18, keeping roughly ten
            // significant digits.
            Assert.AreEqual(2.175956738e-07, ClassLibrary1.CProbability.DirichletDensity(K, P, alpha), 5e-18);
            K = 3;
            P = new double[K];
            alpha = new double[K];
            P[0] = 0.1;
            P[1] = 0.3;
            P[2] = 0.6;
            alpha[0] = 1.1;
            alpha[1] = 2.2;
            alpha[2] = 4.4;
            Assert.AreEqual(8.5980019, ClassLibrary1.CProbability.DirichletDensity(K, P, alpha), 5e-08);
            K = 3;
            P = new double[K];
            alpha = new double[K];
            P[0] = 0.1;
            P[1] = 0.3;
            P[2] = 0.6;
            alpha[0] = 4.4;
            alpha[1] = 2.2;
            alpha[2] = 1.1;
            // Same P as the previous case with alpha reversed: the density falls from 8.598 to
            // 0.02325, which checks that alpha[i] is paired with P[i].
            Assert.AreEqual(0.0232540398, ClassLibrary1.CProbability.DirichletDensity(K, P, alpha), 5e-10);
        }

        [Test()]
        public void DirichletDeviate()
        {
            double Limit = 1E-14;
            // Seeded with 1. Each assertion depends on all draws made before it, including the
            // repeated call that reuses the same Alpha.
            var Random = new ZenraraRandom.CZenraraRanGen();
            Random.Initialize(1);

            int Ndim = 2;
            // Z is filled in place by DirichletDeviate; each result sums to 1, e.g.
            // 0.193868564873954 + 0.806131435126046 = 1.
            var Z = new double[Ndim];
            var Alpha = new double[Ndim];
            Alpha[0] = 2;
            Alpha[1] = 5;
            ClassLibrary1.CProbability.DirichletDeviate(Ndim, Alpha, Z, Random);
            Assert.That(Z[0], Is.EqualTo(0.193868564873954).Within(Limit));
            Assert.That(Z[1], Is.EqualTo(0.806131435126046).Within(Limit));

            Ndim = 3;
            Z = new double[Ndim];
            Alpha = new double[Ndim];
            Alpha[0] = 6.5;
            Alpha[1] = 1.5;
            Alpha[2] = 3.5;
            ClassLibrary1.CProbability.DirichletDeviate(Ndim, Alpha, Z, Random);
            Assert.AreEqual(0.738412199948804, Z[0], Limit);
            Assert.AreEqual(0.0624806648751409, Z[1], Limit);
            Assert.AreEqual(0.199107135176055, Z[2], Limit);
            // Same Alpha and the same Z array, but the generator has advanced, so a different
            // vector is expected.
            ClassLibrary1.CProbability.DirichletDeviate(Ndim, Alpha, Z, Random);
            Assert.AreEqual(0.520979539825024, Z[0], Limit);
            Assert.AreEqual(0.117150363617974, Z[1], Limit);
            Assert.AreEqual(0.361870096557001, Z[2], Limit);

            Ndim = 3;
            Z = new double[Ndim];
            Alpha = new double[Ndim];
            Alpha[0] = .1;
            Alpha[1] = .2;
            Alpha[2] = .3;
            // With small alphas the draw puts most of its weight in one component, here 0.949 in
            // Z[2].
            ClassLibrary1.CProbability.DirichletDeviate(Ndim, Alpha, Z, Random);
            Assert.AreEqual(0.00698959623437389, Z[0], Limit);
            Assert.AreEqual(0.0435896811577176, Z[1], Limit);
            Assert.AreEqual(0.949420722607909, Z[2], Limit);
        }
    }
}
