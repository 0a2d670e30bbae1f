/*
 * Checks three numerical routines on small data whose results can be traced by hand. BatchMeans
 * runs on a short series, CredibleInterval on one column of a float matrix, and XFromProportion on
 * a sorted array. The credible-interval expectations agree with the interpolation checked in
 * TestXFromProportion. For coverage c, the bounds equal XFromProportion at (1 − c)/2 and (1 + c)/2
 * on the sorted column, and the median equals it at 0.5. Setup and TearDown do nothing, so each
 * test builds its own inputs.
 */
using NUnit.Framework;
using System;
using ClassLibrary1;
using Bayes2;

namespace Tester
{
    [TestFixture]
    public class TestBatchMeans
    {
        [SetUp]
        public void Setup()
        {
        }

        [TearDown]
        public void TearDown()
        {
        }

        [Test]
        public void BatchMeansProblem()
        {
            double [] x;
            double result;
            x = new double[] {1,3,5,7,9,15,-5};
            result = Bayes2Class.BatchMeans(7, x, 3);
            Assert.AreEqual(2.690370837, result, 1.0E-08, "Failed with 7 observations and 3 batches.");
            // Six values in three batches of two give batch means 2, 6 and 12, whose mean is 20/3.
            // Their squared deviations sum to 50.67, and dividing by 2 gives 25.33. √25.33 / √3 ≈
            // 2.9059, the expected value.
            x = new double[] {1,3,5,7,9,15};
            result = Bayes2Class.BatchMeans(6, x, batches:3);
            Assert.AreEqual(2.905932629, result, 1.0E-08, "Failed with 6 observations and 3 batches.");
            // Column 1 holds the same seven values as x, so the same result is expected from it.
            // Column 0 is the constant 99, has no spread, and is expected to give 0.
            var xx = new float[,] {
                {99,1}
                ,{99,3}
                ,{99,5}
                ,{99,7}
                ,{99,9}
                ,{99,15}
                ,{99,-5}
            };
            result = Bayes2Class.BatchMeans(7, Su.ExtractVector(xx, 0, 1), 3);
            Assert.AreEqual(2.690370837, result, 1.0E-08, "rectangular 7 by 2");
            result = Bayes2Class.BatchMeans(7, Su.ExtractVector(xx, 0, 0), 3);
            Assert.AreEqual(0, result, 1.0E-08);
            // These are the same values with two extra zero columns. Column 1 is expected to give
            // the unchanged result, and the all-zero column 2 is expected to give 0.
            var a = new float[,] {
                {99,1,0,0}
                ,{99,3,0,0}
                ,{99,5,0,0}
                ,{99,7,0,0}
                ,{99,9,0,0}
                ,{99,15,0,0}
                ,{99,-5,0,0}
            };
            result = Bayes2Class.BatchMeans(7, Su.ExtractVector(a, 0, 1), 3);
            Assert.AreEqual(2.690370837, result, 1.0E-08);
            result = Bayes2Class.BatchMeans(7, Su.ExtractVector(a, 0, 2), 3);
            Assert.AreEqual(0, result, 1.0E-08);
            result = Bayes2Class.BatchMeans(7, Su.ExtractVector(a, 0, 1), 6);
            Assert.AreEqual(1.877181271, result, 1.0E-08);
            // With one observation per batch, the result equals the sample standard deviation
            // divided by √n. The mean of 1, 3, 5, 7, 9, 15, -5 is 5, and the squared deviations
            // sum to 240. 240/6 = 40, and √40 / √7 ≈ 2.3905. Asking for 999 batches is expected to
            // give the same result as 7, so a batch count above n behaves like n.
            result = Bayes2Class.BatchMeans(7, Su.ExtractVector(a, 0, 1), 7);
            Assert.AreEqual(2.390457219, result, 1.0E-08);
            result = Bayes2Class.BatchMeans(7, Su.ExtractVector(a, 0, 1), 999);
            Assert.AreEqual(2.390457219, result, 1.0E-08);
        }

        [Test]
        public void TestCredibleInterval()
        {
            // Rows 2 to 6 of column 1 hold 90, 70, 20, 10, 70, which sort to 10, 20, 70, 70, 90.
            // Columns 0 and 2 hold those values times 10 and divided by 10. Rows 0, 1 and 7 are
            // zero.
            float[,] r = {
                {0, 0, 0},
                {0, 0, 0},
                {900, 90, 9},
                {700, 70, 7},
                {200, 20, 2},
                {100, 10, 1},
                {700, 70, 7},
                {0, 0, 0}
             };
            double upper = 0;
            double lower = 0;
            double median = 0;
            // With first argument 2 over rows 2 through 6, the expected results come from column
            // 1. For c = 0.90 the proportions are 0.05 and 0.95, which lie outside 0.1..0.9, so
            // they clamp to the minimum 10 and the maximum 90.
            ModBayesDLL.CredibleInterval(2, 2, 6, r, 0.90, ref lower, ref upper, ref median);
            Assert.AreEqual(10, lower);
            Assert.AreEqual(90, upper);
            Assert.AreEqual(70, median);

            ModBayesDLL.CredibleInterval(2, 2, 6, r, 0.80, ref lower, ref upper, ref median);
            Assert.AreEqual(10, lower);
            Assert.AreEqual(90, upper);
            Assert.AreEqual(70, median);

            // For c = 0.70 the lower proportion 0.15 lies between the points 0.1 (10) and 0.3
            // (20), giving 12.5. The upper proportion 0.85 lies between 0.7 (70) and 0.9 (90),
            // giving 85.
            ModBayesDLL.CredibleInterval(2, 2, 6, r, 0.70, ref lower, ref upper, ref median);
            Assert.AreEqual(12.5, lower);
            Assert.AreEqual(85, upper);
            Assert.AreEqual(70, median);

            ModBayesDLL.CredibleInterval(2, 2, 6, r, 0.68, ref lower, ref upper, ref median);
            Assert.AreEqual(13, lower, 2E-15);
            Assert.AreEqual(84, upper);
            Assert.AreEqual(70, median);

            ModBayesDLL.CredibleInterval(2, 2, 6, r, 0.60, ref lower, ref upper, ref median);
            Assert.AreEqual(15, lower);
            Assert.AreEqual(80, upper);
            Assert.AreEqual(70, median);

            ModBayesDLL.CredibleInterval(2, 2, 6, r, 0.50, ref lower, ref upper, ref median);
            Assert.AreEqual(17.5, lower);
            Assert.AreEqual(75, upper);
            Assert.AreEqual(70, median);

            // First argument 3 selects the column holding the values divided by 10. So every
            // expected result is a tenth of the 0.50 results above.
            ModBayesDLL.CredibleInterval(3, 2, 6, r, 0.50, ref lower, ref upper, ref median);
            Assert.AreEqual(1.75, lower);
            Assert.AreEqual(7.5, upper);
            Assert.AreEqual(7, median);

        }

        [Test]
        public void TestXFromProportion()
        {
            float[] x = { 90, 70, 20, 10, 70 };
            int n = x.Length;
            // Every expected value below is computed on the ascending array 10, 20, 70, 70, 90.
            Array.Sort(x);
            float r =ModBayesDLL.XFromProportion(n, x, -1.0);
            Assert.AreEqual(10, r);

            Assert.AreEqual(10, ModBayesDLL.XFromProportion(n, x, 0.0));
            Assert.AreEqual(10, ModBayesDLL.XFromProportion(n, x, 0.01));
            Assert.AreEqual(10, ModBayesDLL.XFromProportion(n, x, 0.09));
            Assert.AreEqual(10, ModBayesDLL.XFromProportion(n, x, 0.1));
            // The expectations follow linear interpolation between the sorted values placed at
            // proportions (i − 0.5)/n, which for n = 5 are 0.1, 0.3, 0.5, 0.7 and 0.9. Proportions
            // below 0.1, such as -1.0, clamp to 10. For example, 0.11 gives 10 + (0.01/0.2)·10 =
            // 10.5.
            Assert.AreEqual(10.5, ModBayesDLL.XFromProportion(n, x, 0.11));
            Assert.AreEqual(14.5, ModBayesDLL.XFromProportion(n, x, 0.19));
            Assert.AreEqual(15, ModBayesDLL.XFromProportion(n, x, 0.20));
            Assert.AreEqual(15.5, ModBayesDLL.XFromProportion(n, x, 0.21));
            Assert.AreEqual(19.5, ModBayesDLL.XFromProportion(n, x, 0.29));
            Assert.AreEqual(20, ModBayesDLL.XFromProportion(n, x, 0.30));

            // Between 0.3 (20) and 0.5 (70) the slope is 250 per unit of proportion, so 0.31 gives
            // 22.5.
            Assert.AreEqual(22.5, ModBayesDLL.XFromProportion(n, x, 0.31), 1E-14);
            Assert.AreEqual(42.5, ModBayesDLL.XFromProportion(n, x, 0.39), 1E-14);
            Assert.AreEqual(45, ModBayesDLL.XFromProportion(n, x, 0.40), 1E-14);
            Assert.AreEqual(47.5, ModBayesDLL.XFromProportion(n, x, 0.41));
            Assert.AreEqual(67.5, ModBayesDLL.XFromProportion(n, x, 0.49));
            Assert.AreEqual(70, ModBayesDLL.XFromProportion(n, x, 0.50));

            // The two 70s sit at 0.5 and 0.7, so every proportion between them gives 70.
            Assert.AreEqual(70, ModBayesDLL.XFromProportion(n, x, 0.51));
            Assert.AreEqual(70, ModBayesDLL.XFromProportion(n, x, 0.59));
            Assert.AreEqual(70, ModBayesDLL.XFromProportion(n, x, 0.60));
            Assert.AreEqual(70, ModBayesDLL.XFromProportion(n, x, 0.61));
            Assert.AreEqual(70, ModBayesDLL.XFromProportion(n, x, 0.69));
            Assert.AreEqual(70, ModBayesDLL.XFromProportion(n, x, 0.70));
            Assert.AreEqual(71, ModBayesDLL.XFromProportion(n, x, 0.71));
            Assert.AreEqual(79, ModBayesDLL.XFromProportion(n, x, 0.79));
            Assert.AreEqual(80, ModBayesDLL.XFromProportion(n, x, 0.80));
            Assert.AreEqual(81, ModBayesDLL.XFromProportion(n, x, 0.81));
            Assert.AreEqual(89, ModBayesDLL.XFromProportion(n, x, 0.89));
            Assert.AreEqual(90, ModBayesDLL.XFromProportion(n, x, 0.90));
            // Proportions above 0.9, up to 20.0, clamp to the largest value, 90.
            Assert.AreEqual(90, ModBayesDLL.XFromProportion(n, x, 0.91));
            Assert.AreEqual(90, ModBayesDLL.XFromProportion(n, x, 0.99));
            Assert.AreEqual(90, ModBayesDLL.XFromProportion(n, x, 1.0));
            Assert.AreEqual(90, ModBayesDLL.XFromProportion(n, x, 20.0));

        }
    }
}
