/*
 * Checks the variable list the engine builds from a one-group model with two paths. Setup picks
 * the culture-dependent names, creates the engine, opens the data file and adds the paths. Each
 * test therefore starts from the same specified but unfitted model, and TearDown disposes it.
 */
using System.Globalization;
using ZenraraEngineLib;
using NUnit.Framework;
namespace Tester
{
    [TestFixture]
    public class TestVariableName
    {
        private ZenraraEngine sem;
        private string nameRecall1;
        private string nameRecall2;
        [SetUp]
        public void Setup()
        {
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
            this.sem.BeginGroup(Utility.CreateFileInWriteable("attg_old.sav"));
            this.sem.Path(nameRecall1, nameRecall2);
            this.sem.Path(nameRecall1, "error", 1.0);

        }
        [TearDown]
        public void TearDown()
        {
            this.sem.Dispose();
            this.sem = null;
        }
        [Test]
        public void SmallProblem()
        {
            // Three variables are expected at positions 1 to 3 in the order recall2, recall1,
            // error, which differs from the order the names appear in the Path calls. Positions 0
            // and 4 fall outside that range and are expected to return an empty string.
            Assert.AreEqual(3, this.sem.NumberOfVariables());
            Assert.AreEqual("", this.sem.VariableName(0));
            Assert.AreEqual(nameRecall2, this.sem.VariableName(1));
            Assert.AreEqual(nameRecall1, this.sem.VariableName(2));
            Assert.AreEqual("error", this.sem.VariableName(3));
            Assert.AreEqual("", this.sem.VariableName(4));
        }
        [Test]
        public void AnotherSmallProblem()
        {
            Assert.AreEqual(3, this.sem.NumberOfVariables());
            Assert.AreEqual("", this.sem.VariableName(0));
            Assert.AreEqual(nameRecall2, this.sem.VariableName(1));
            Assert.AreEqual(nameRecall1, this.sem.VariableName(2));
            Assert.AreEqual("error", this.sem.VariableName(3));
            Assert.AreEqual("", this.sem.VariableName(4));

        }

    }
}
