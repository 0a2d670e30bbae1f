/*
 * Runs a second set of named checks with its own start-up and exit: OneTimeSetUp calls
 * MainClass.Commence once for this fixture and OneTimeTearDown calls Pd.FileExit once, separately
 * from any other fixture. Each test passes one fixed name to Module1.DoOneUserDefinedTest and
 * fails when that call throws. The names cover sample correlations and covariances, GetSmc,
 * standardized and total effects, regression weight and variance lists, and parameter queries,
 * mostly as pairs with and without a " - NoMeans" suffix.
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
    /// Apartment(STA) applies per fixture, so it must stay on this class too; dropping it here
    /// would run these tests on NUnit's default thread even though TP3 keeps it.
    /// </summary>
    [TestFixture]
    [Apartment(ApartmentState.STA)]
    public class TP4
    {


        /// <summary>
        /// Starting the program here rather than in Setup means its cost is paid once for all tests
        /// below; a throw from Commence makes NUnit fail the whole fixture without running them.
        /// </summary>
        [OneTimeSetUp]
        public void OneTimeSetUp()
        {
            MainClass.Commence(new String[] { "" }, false);
        }

        /// <summary>
        /// Called once after all tests here finish, regardless of their outcome, matching the one
        /// Commence call of this fixture.
        /// </summary>
        [OneTimeTearDown]
        public void OneTimeTearDown()
        {
            Pd.FileExit();
        }

        /// <summary>
        /// Empty per-test hook: nothing is restored between tests, so each one sees whatever state
        /// earlier tests leave.
        /// </summary>
        [SetUp]
        public void Setup()
        {
        }


        /// <summary>
        /// Empty; no cleanup runs after individual tests.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
        }

        [Test]
        public void TheTest01()
        {
            // Up to TheTest10 the suffixed form has the odd number; after the unpaired TheTest11,
            // the suffixed form takes the even number, e.g. TheTest12 is "GetSmc - NoMeans" and
            // TheTest13 is "GetSmc".
            Module1.DoOneUserDefinedTest("GetRegressionWeightList - NoMeans");
        }

        [Test]
        public void TheTest02()
        {
            Module1.DoOneUserDefinedTest("GetRegressionWeightList");
        }

        [Test]
        public void TheTest03()
        {
            Module1.DoOneUserDefinedTest("GetSampleCorrelationsElement - NoMeans");
        }

        [Test]
        public void TheTest04()
        {
            Module1.DoOneUserDefinedTest("GetSampleCorrelationsElement");
        }

        [Test]
        public void TheTest05()
        {
            Module1.DoOneUserDefinedTest("GetSampleCorrelationsMatrix - NoMeans");
        }

        [Test]
        public void TheTest06()
        {
            Module1.DoOneUserDefinedTest("GetSampleCorrelationsMatrix");
        }

        [Test]
        public void TheTest07()
        {
            Module1.DoOneUserDefinedTest("GetSampleCovariancesElement - NoMeans");
        }

        [Test]
        public void TheTest08()
        {
            Module1.DoOneUserDefinedTest("GetSampleCovariancesElement");
        }

        [Test]
        public void TheTest09()
        {
            Module1.DoOneUserDefinedTest("GetSampleCovariancesMatrix - NoMeans");
        }

        [Test]
        public void TheTest10()
        {
            Module1.DoOneUserDefinedTest("GetSampleCovariancesMatrix");
        }

        [Test]
        public void TheTest11()
        {
            // GetSampleMeansVector is the only name in this fixture with no " - NoMeans"
            // counterpart, which shifts the numbering of every later pair by one.
            Module1.DoOneUserDefinedTest("GetSampleMeansVector");
        }

        [Test]
        public void TheTest12()
        {
            Module1.DoOneUserDefinedTest("GetSmc - NoMeans");
        }

        [Test]
        public void TheTest13()
        {
            Module1.DoOneUserDefinedTest("GetSmc");
        }

        [Test]
        public void TheTest14()
        {
            Module1.DoOneUserDefinedTest("GetSmcList - NoMeans");
        }

        [Test]
        public void TheTest15()
        {
            Module1.DoOneUserDefinedTest("GetSmcList");
        }

        [Test]
        public void TheTest16()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedDirectEffectsElement - NoMeans");
        }

        [Test]
        public void TheTest17()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedDirectEffectsElement");
        }

        [Test]
        public void TheTest18()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedDirectEffectsMatrix - NoMeans");
        }

        [Test]
        public void TheTest19()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedDirectEffectsMatrix");
        }

        [Test]
        public void TheTest20()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedIndirectEffectsElement - NoMeans");
        }

        [Test]
        public void TheTest21()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedIndirectEffectsElement");
        }

        [Test]
        public void TheTest22()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedIndirectEffectsMatrix - NoMeans");
        }

        [Test]
        public void TheTest23()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedIndirectEffectsMatrix");
        }

        [Test]
        public void TheTest24()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedRegressionWeightList - NoMeans");
        }

        [Test]
        public void TheTest25()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedRegressionWeightList");
        }

        [Test]
        public void TheTest26()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedTotalEffectsElement - NoMeans");
        }

        [Test]
        public void TheTest27()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedTotalEffectsElement");
        }

        [Test]
        public void TheTest28()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedTotalEffectsMatrix - NoMeans");
        }

        [Test]
        public void TheTest29()
        {
            Module1.DoOneUserDefinedTest("GetStandardizedTotalEffectsMatrix");
        }

        [Test]
        public void TheTest30()
        {
            Module1.DoOneUserDefinedTest("GetTotalEffectsElement - NoMeans");
        }

        [Test]
        public void TheTest31()
        {
            Module1.DoOneUserDefinedTest("GetTotalEffectsElement");
        }

        [Test]
        public void TheTest32()
        {
            Module1.DoOneUserDefinedTest("GetTotalEffectsMatrix - NoMeans");
        }

        [Test]
        public void TheTest33()
        {
            Module1.DoOneUserDefinedTest("GetTotalEffectsMatrix");
        }

        [Test]
        public void TheTest34()
        {
            Module1.DoOneUserDefinedTest("GetVarianceList - NoMeans");
        }

        [Test]
        public void TheTest35()
        {
            Module1.DoOneUserDefinedTest("GetVarianceList");
        }

        [Test]
        public void TheTest36()
        {
            Module1.DoOneUserDefinedTest("IsModelingMeansAndIntercepts - NoMeans");
        }

        [Test]
        public void TheTest37()
        {
            Module1.DoOneUserDefinedTest("IsModelingMeansAndIntercepts");
        }

        [Test]
        public void TheTest38()
        {
            Module1.DoOneUserDefinedTest("ListsOfVariables - NoMeans");
        }

        [Test]
        public void TheTest39()
        {
            Module1.DoOneUserDefinedTest("ListsOfVariables");
        }

        [Test]
        public void TheTest40()
        {
            // The string names both ParameterValue and GetRegressionWeightList, but it is still
            // passed as one argument, so it makes a single test.
            Module1.DoOneUserDefinedTest("ParameterValue and GetRegressionWeightList - NoMeans");
        }

        [Test]
        public void TheTest41()
        {
            Module1.DoOneUserDefinedTest("ParameterValue and GetRegressionWeightList");
        }

        [Test]
        public void TheTest42()
        {
            Module1.DoOneUserDefinedTest("ParameterVector - NoMeans");
        }

        [Test]
        public void TheTest43()
        {
            // Last in source order; OneTimeTearDown runs after whichever test NUnit runs last.
            Module1.DoOneUserDefinedTest("ParameterVector");
        }
    }
}
