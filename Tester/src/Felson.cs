/*
 * Fits a two-group structural equation model to two data files and checks the regression weights,
 * indirect effects, matrix sizes and group names that the engine returns. Setup creates a fresh
 * engine for each test and TearDown disposes it, so no fitted state carries over between tests.
 * The test sets the convergence criteria and requests both estimate matrices before SpecifyModel
 * declares the groups and models. Each GetEstimate reads from the most recent FitModel, which is
 * why the test refits before each block of reads. Index-based and name-based lookups are checked
 * against the same expected values.
 */
using ZenraraEngineLib;
using NUnit.Framework;
namespace Tester
{
    [TestFixture]
    public class Felson
    {
        private ZenraraEngine sem;
        [SetUp]
        public void Setup()
        {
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
            // Each group's lines follow its own BeginGroup call. The parenthesised labels name
            // parameters: g1–g6 for girls and b1–b6 for boys. (1) fixes an error weight at one,
            // and error2 <--> error1 lets the two equation errors covary.
            this.sem.BeginGroup(Utility.CreateFileInWriteable("Fels_fem.sav"));
            this.sem.GroupName("girls");
            this.sem.AStructure("academic = (g1) GPA + (g2) attract + (1) error1");
            this.sem.AStructure("attract  = (g3) height + (g4) weight + (g5) rating + (g6) academic + (1) error2");
            this.sem.AStructure("error2 <--> error1");
            this.sem.BeginGroup(Utility.CreateFileInWriteable("Fels_mal.sav"));
            this.sem.GroupName("boys");
            this.sem.AStructure("academic = (b1) GPA + (b2) attract + (1) error1");
            this.sem.AStructure("attract  = (b3) height + (b4) weight + (b5) rating + (b6) academic + (1) error2");
            this.sem.AStructure("error2 <--> error1");
            // Model_A adds no constraints. Model_B sets each girls' label equal to its boys'
            // counterpart, so all six weights are shared across the groups.
            this.sem.Model("Model_A");
            this.sem.Model("Model_B", new string[]
            {
                "g1=b1",
                "g2=b2",
                "g3=b3",
                "g4=b4",
                "g5=b5",
                "g6=b6"
            });
        }
        [Test]
        public void TwoGroupEstimatesAndNames()
        {
            // The criteria and the matrices to report are set before SpecifyModel and FitModel.
            // Every expected value below assumes fits made under these 1E-06 criteria.
            this.sem.Crit1(1E-06);
            this.sem.Crit2(1E-06);
            this.sem.NeedEstimates(ZenraraEngine.TMatrixID.RegressionWeights);
            this.sem.NeedEstimates(ZenraraEngine.TMatrixID.IndirectEffects);
            this.SpecifyModel();
            this.sem.FitModel(1);
            // Row 0, column 3 read with no group argument is expected to equal the same cell read
            // with group 1 in the next call. So an omitted group reads the first group.
            double estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, 0, 3);
            Assert.AreEqual(0.03613389144600, estimate, 1.0E-12);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, 0, 3, 1);
            Assert.AreEqual(0.03613389144600, estimate, 1.0E-12);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, 1, 5, 2);
            Assert.AreEqual(0.09519297293700, estimate, 1.0E-12);
            // Reads after FitModel(2) come from that fit. The test calls FitModel(1) again before
            // the indirect-effect checks so that they read the first fit.
            this.sem.FitModel(2);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, 1, 0, 2);
            Assert.AreEqual(0.00275297231300, estimate, 1.0E-12);
            this.sem.FitModel(1);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.IndirectEffects, 4, 2, 1);
            Assert.AreEqual(-0.04986759363900, estimate, 1.0E-12);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.IndirectEffects, 2, 4);
            Assert.AreEqual(-0.04986759363900, estimate, 1.0E-12);
            this.sem.FitModel(1);
            // These name lookups repeat the index lookups above and expect the same values.
            // Lowercase "gpa" is expected to find the variable declared as GPA.
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, "attract", "gpa");
            Assert.AreEqual(0.03613389144600, estimate, 1.0E-12);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, "attract", "gpa", 1);
            Assert.AreEqual(0.03613389144600, estimate, 1.0E-12);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, "academic", "academic", 2);
            Assert.AreEqual(0.09519297293700, estimate, 1.0E-12);
            this.sem.FitModel(2);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.RegressionWeights, "academic", "rating", 2);
            Assert.AreEqual(0.00275297231300, estimate, 1.0E-12);
            this.sem.FitModel(1);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.IndirectEffects, "attract", "height", 1);
            Assert.AreEqual(-0.04986759363900, estimate, 1.0E-12);
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.IndirectEffects, "height", "attract");
            Assert.AreEqual(-0.04986759363900, estimate, 1.0E-12);
            // A name that matches no variable is expected to yield NaN rather than throw. Callers
            // must therefore check double.IsNaN.
            estimate = this.sem.GetEstimate(ZenraraEngine.TMatrixID.IndirectEffects, "height", "attractx");
            Assert.IsTrue(double.IsNaN(estimate));
            this.sem.FitModel(2);
            // The expected 2 rows of regression weights match the two equations declared per
            // group.
            int count = this.sem.NumberOfRows(ZenraraEngine.TMatrixID.RegressionWeights);
            Assert.AreEqual(2, count);
            count = this.sem.NumberOfColumns(ZenraraEngine.TMatrixID.RegressionWeights);
            Assert.AreEqual(6, count);
            count = this.sem.NumberOfRows(ZenraraEngine.TMatrixID.IndirectEffects);
            Assert.AreEqual(6, count);
            count = this.sem.NumberOfColumns(ZenraraEngine.TMatrixID.IndirectEffects);
            Assert.AreEqual(6, count);
            // The group index follows BeginGroup order starting at 1: girls was declared first and
            // boys second. With no argument, GetGroupName returns the first group's name.
            Assert.AreEqual(this.sem.GetGroupName(1), "girls");
            Assert.AreEqual(this.sem.GetGroupName(2), "boys");
            Assert.AreEqual(this.sem.GetGroupName(), "girls");
        }
    }
}
