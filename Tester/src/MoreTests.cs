/*
 * Checks that a one-equation model fitted to covariances supplied in memory returns implied
 * moments equal to those covariances. This is done once with a full 2 by 2 matrix and once with
 * packed values. Setup picks the two variable names by culture and builds a new engine, and
 * SpecifyModel declares the group and both paths. Each PutSampleCovariances call supplies the data
 * for the next FitModel, and the second fit is expected to reproduce the packed values rather than
 * the first matrix.
 */
using System.Globalization;
using ZenraraEngineLib;
using NUnit.Framework;
namespace Tester
{
    [TestFixture]
    public class MoreTests
    {
        private string nameRecall1;
        private string nameRecall2;
        private ZenraraEngine sem;
        [SetUp]
        public void Setup()
        {
            // The low 8 bits of LCID hold the primary language identifier. Only when it equals 17
            // and ForceEnglish() returns false are the non-English names used.
            if (Utility.ForceEnglish() || (System.Globalization.CultureInfo.CurrentCulture.LCID & 255) != 17)
            {
                nameRecall1 = "recall1";
                nameRecall2 = "recall2";
            }
            else
            {
                nameRecall1 = "記憶1";
                nameRecall2 = "記憶2";
            }
            this.sem = new ZenraraEngine();
        }
        [TearDown]
        public void TearDown()
        {
            this.sem.Dispose();
            this.sem = null;
        }
        public void SpecifyModel()
        {
            this.sem.BeginGroup(Utility.CreateFileInWriteable("attg_old.sav"));
            this.sem.Path(nameRecall1, nameRecall2);
            this.sem.Path(nameRecall1, "error", 1.0);
        }
        [Test]
        public void ImpliedMomentsEqualSampleCovariances()
        {
            this.sem.Crit1(1E-06);
            this.sem.Crit2(1E-06);
            this.sem.NeedEstimates(ZenraraEngine.TMatrixID.ImpliedMoments);
            this.SpecifyModel();
            double[,] covariances = new double[,]
            {
                {
                    2.0,
                    1.0
                },
                {
                    1.0,
                    5.0
                }
            };
            this.sem.PutSampleCovariances(covariances);
            this.sem.FitModel();
            double[,] implied = null;
            // GetEstimates fills implied through the ref parameter. The later call passes the
            // already filled array back in.
            this.sem.GetEstimates(ZenraraEngine.TMatrixID.ImpliedMoments, ref implied);
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    Assert.AreEqual(covariances[i, j], implied[i, j], 1E-05);
                }
            }
            double[] packed = new double[]
            {
                21.0,
                11.0,
                22.0
            };
            // Packed order is element (0,0), then the shared off-diagonal (0,1) = (1,0), then
            // (1,1). So 21, 11 and 22 are expected back at those positions.
            this.sem.PutSampleCovariancesPacked(packed);
            this.sem.FitModel();
            this.sem.GetEstimates(ZenraraEngine.TMatrixID.ImpliedMoments, ref implied);
            Assert.AreEqual(packed[0], implied[0, 0], 1E-05);
            Assert.AreEqual(packed[1], implied[0, 1], 1E-05);
            Assert.AreEqual(packed[1], implied[1, 0], 1E-05);
            Assert.AreEqual(packed[2], implied[1, 1], 1E-05);
        }
    }
}
