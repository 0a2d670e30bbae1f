/*
 * Runs every simple user-defined check found on disk as one NUnit test, after starting the program
 * once for the fixture.
 */
using System;
using ClassLibrary1;
using Amos;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace Tester
{
    [TestFixture]
    [Apartment(ApartmentState.STA)]
    public class TP5
    {
        [OneTimeSetUp]
        public void OneTimeSetUp()
        {
            MainClass.Commence(new String[] { "" }, false);
        }

        [OneTimeTearDown]
        public void OneTimeTearDown()
        {
            Pd.FileExit();
        }

        [SetUp]
        public void Setup()
        {
        }


        [TearDown]
        public void TearDown()
        {
        }

        [Test]
        public void TheTest01()
        {
            // If the directory is absent, the test shows a message and returns without failing, so
            // NUnit reports it as passed.
            if (!Directory.Exists(Module1.GetSimpleUserDefinedDirectory()))
            {
                Su.WinformsStandardMessageBox("The directory " + Module1.GetSimpleUserDefinedDirectory() + " does not exist. Simple user-defined estimands will not be tested.");
                return;
            }

            // Only the baseline_output subfolder is scanned; if it is missing, Directory.GetFiles
            // throws and the test fails. When no files match, the loop is skipped and the test
            // passes.
            foreach (string AmosOutputFile in Directory.GetFiles(Module1.GetSimpleUserDefinedDirectory() + "\\baseline_output", "*.AmosOutput"))
            {
                // The name is passed without folder or extension, e.g.
                // ...\baseline_output\Ex1.AmosOutput gives "Ex1"; a throw here stops the remaining
                // files.
                Module1.DoOneSimpleUserDefinedTest(Path.GetFileNameWithoutExtension(AmosOutputFile));
            }
        }
    }
}
