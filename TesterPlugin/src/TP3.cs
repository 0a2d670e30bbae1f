/*
 * Runs a batch of named checks through the host program under NUnit, one test method per name.
 * MainClass.Commence is called once before any test in this fixture and Pd.FileExit once after all
 * of them, so every test shares whatever state that start-up leaves behind. Each test hands one
 * fixed string to Module1.DoOneUserDefinedTest, and NUnit marks the test failed when that call
 * throws. The names mostly come in pairs, one with a " - NoMeans" suffix and one without, covering
 * implied, direct, indirect and factor-score results plus several lists.
 */
using System;
using ClassLibrary1;
using Amos;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace Tester
{
    /// <summary>
    /// Apartment(STA) makes NUnit run this fixture's tests on a single-threaded apartment thread,
    /// the threading model Windows Forms expects; removing it would put them on NUnit's default
    /// thread.
    /// </summary>
    [TestFixture]
    [Apartment(ApartmentState.STA)]
    public class TP3
    {


        /// <summary>
        /// Runs once before the first test of this fixture, so the program is started a single time
        /// and not per test; if Commence throws, NUnit fails every test in the fixture without
        /// running them.
        /// </summary>
        [OneTimeSetUp]
        public void OneTimeSetUp()
        {
            MainClass.Commence(new String[] { "" }, false);
        }

        /// <summary>
        /// Runs once after the last test of this fixture, whether those tests passed or failed, and
        /// is paired with the single Commence call above.
        /// </summary>
        [OneTimeTearDown]
        public void OneTimeTearDown()
        {
            Pd.FileExit();
        }

        /// <summary>
        /// Runs before each test and does nothing, so no per-test reset happens: a test sees the
        /// state left by earlier tests in this fixture.
        /// </summary>
        [SetUp]
        public void Setup()
        {
        }


        /// <summary>
        /// Runs after each test and likewise does nothing.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
        }

        [Test]
        public void TheTest01()
        {
            // The name is passed verbatim, including the space, hyphen and space before the
            // suffix, so any change to the text changes which check the call is asked to run.
            Module1.DoOneUserDefinedTest("GetAllImpliedCorrelationsElement - NoMeans");
        }

        [Test]
        public void TheTest02()
        {
            // Same name without the " - NoMeans" suffix; in this file each pair gives the suffixed
            // form the odd test number and the plain form the even one.
            Module1.DoOneUserDefinedTest("GetAllImpliedCorrelationsElement");
        }

        [Test]
        public void TheTest03()
        {
            Module1.DoOneUserDefinedTest("GetAllImpliedCorrelationsMatrix - NoMeans");
        }

        [Test]
        public void TheTest04()
        {
            Module1.DoOneUserDefinedTest("GetAllImpliedCorrelationsMatrix");
        }

        [Test]
        public void TheTest05()
        {
            Module1.DoOneUserDefinedTest("GetAllImpliedCovariancesElement - NoMeans");
        }

        [Test]
        public void TheTest06()
        {
            Module1.DoOneUserDefinedTest("GetAllImpliedCovariancesElement");
        }

        [Test]
        public void TheTest07()
        {
            Module1.DoOneUserDefinedTest("GetAllImpliedCovariancesMatrix - NoMeans");
        }

        [Test]
        public void TheTest08()
        {
            Module1.DoOneUserDefinedTest("GetAllImpliedCovariancesMatrix");
        }

        [Test]
        public void TheTest10()
        {
            // The means checks here and in TheTest12, TheTest36 and TheTest38 have no " - NoMeans"
            // counterpart in this fixture, so each is a single even-numbered test.
            Module1.DoOneUserDefinedTest("GetAllImpliedMeansElement");
        }

        [Test]
        public void TheTest12()
        {
            Module1.DoOneUserDefinedTest("GetAllImpliedMeansVector");
        }

        [Test]
        public void TheTest13()
        {
            Module1.DoOneUserDefinedTest("GetCorrelationList - NoMeans");
        }

        [Test]
        public void TheTest14()
        {
            Module1.DoOneUserDefinedTest("GetCorrelationList");
        }

        [Test]
        public void TheTest15()
        {
            Module1.DoOneUserDefinedTest("GetCovarianceList - NoMeans");
        }

        [Test]
        public void TheTest16()
        {
            Module1.DoOneUserDefinedTest("GetCovarianceList");
        }

        [Test]
        public void TheTest17()
        {
            Module1.DoOneUserDefinedTest("GetDirectEffectsElement - NoMeans");
        }

        [Test]
        public void TheTest18()
        {
            Module1.DoOneUserDefinedTest("GetDirectEffectsElement");
        }

        [Test]
        public void TheTest19()
        {
            Module1.DoOneUserDefinedTest("GetDirectEffectsMatrix - NoMeans");
        }

        [Test]
        public void TheTest20()
        {
            Module1.DoOneUserDefinedTest("GetDirectEffectsMatrix");
        }

        [Test]
        public void TheTest21()
        {
            Module1.DoOneUserDefinedTest("GetFactorScoreWeightsElement - NoMeans");
        }

        [Test]
        public void TheTest22()
        {
            Module1.DoOneUserDefinedTest("GetFactorScoreWeightsElement");
        }

        [Test]
        public void TheTest23()
        {
            Module1.DoOneUserDefinedTest("GetFactorScoreWeightsMatrix - NoMeans");
        }

        [Test]
        public void TheTest24()
        {
            Module1.DoOneUserDefinedTest("GetFactorScoreWeightsMatrix");
        }

        [Test]
        public void TheTest25()
        {
            Module1.DoOneUserDefinedTest("GetGroupName - NoMeans");
        }

        [Test]
        public void TheTest26()
        {
            Module1.DoOneUserDefinedTest("GetGroupName");
        }

        [Test]
        public void TheTest27()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCorrelationsElement - NoMeans");
        }

        [Test]
        public void TheTest28()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCorrelationsElement");
        }

        [Test]
        public void TheTest29()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCorrelationsMatrix - NoMeans");
        }

        [Test]
        public void TheTest30()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCorrelationsMatrix");
        }

        [Test]
        public void TheTest31()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCovariancesElement - NoMeans");
        }

        [Test]
        public void TheTest32()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCovariancesElement");
        }

        [Test]
        public void TheTest33()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCovariancesMatrix - NoMeans");
        }

        [Test]
        public void TheTest34()
        {
            Module1.DoOneUserDefinedTest("GetImpliedCovariancesMatrix");
        }

        [Test]
        public void TheTest36()
        {
            Module1.DoOneUserDefinedTest("GetImpliedMeansElement");
        }

        [Test]
        public void TheTest38()
        {
            Module1.DoOneUserDefinedTest("GetImpliedMeansVector");
        }

        [Test]
        public void TheTest39()
        {
            Module1.DoOneUserDefinedTest("GetIndirectEffectsElement - NoMeans");
        }

        [Test]
        public void TheTest40()
        {
            Module1.DoOneUserDefinedTest("GetIndirectEffectsElement");
        }

        [Test]
        public void TheTest41()
        {
            Module1.DoOneUserDefinedTest("GetIndirectEffectsMatrix - NoMeans");
        }

        [Test]
        public void TheTest42()
        {
            Module1.DoOneUserDefinedTest("GetIndirectEffectsMatrix");
        }

        [Test]
        public void TheTest43()
        {
            Module1.DoOneUserDefinedTest("GetInterceptList - NoMeans");
        }

        [Test]
        public void TheTest44()
        {
            Module1.DoOneUserDefinedTest("GetInterceptList");
        }

        [Test]
        public void TheTest45()
        {
            Module1.DoOneUserDefinedTest("GetMeanList - NoMeans");
        }

        [Test]
        public void TheTest46()
        {
            // Last in source order, but OneTimeTearDown follows whichever test NUnit actually runs
            // last.
            Module1.DoOneUserDefinedTest("GetMeanList");
        }
    }
}
