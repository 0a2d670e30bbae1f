/*
 * Checks conversions between absolute and relative paths against a fixed base directory whose
 * folder names contain spaces. Setup creates that directory before each test. The field
 * initializer sets TestPath when the fixture is constructed, so it is ready before Setup runs even
 * though it is declared last.
 */
using ClassLibrary1;
using NUnit.Framework;

namespace Tester
{
    [TestFixture]
    public class TestPaths
    {
        [SetUp]
        public void Setup()
        {
            Su.MakeDirectory(TestPath);
        }

        [TearDown]
        public void TearDown()
        {
        }

        [Test]
        public void AbsolutePath()
        {
            Assert.AreEqual(TestPath + "\\xx", Su.AbsolutePath("xx", TestPath));
            Assert.AreEqual(TestPath + "\\xx.txt", Su.AbsolutePath("xx.txt", TestPath));
            // An already absolute path is expected back unchanged. An empty name gives the base
            // directory with a trailing backslash.
            Assert.AreEqual("c:\\aaa\\bbb\\xx.txt", Su.AbsolutePath(@"c:\aaa\bbb\xx.txt", TestPath));
            Assert.AreEqual(TestPath + "\\", Su.AbsolutePath("", TestPath));
        }
        [Test]
        public void RelativePath()
        {
            // Spaces, % and + in file names are expected back literally, not escaped.
            Assert.AreEqual("a bc.txt", Su.RelativePath(TestPath + "\\a bc.txt", TestPath));
            Assert.AreEqual("abc.txt", Su.RelativePath(TestPath + "\\abc.txt", TestPath));
            Assert.AreEqual("a%c.txt", Su.RelativePath(TestPath + "\\a%c.txt", TestPath));
            Assert.AreEqual("a+c.txt", Su.RelativePath(TestPath + "\\a+c.txt", TestPath));
        }
        [Test]
        public void RelativeOrAbsolutePath()
        {
            Assert.AreEqual("abc.txt", Su.RelativeOrAbsolutePath(System.IO.Directory.GetCurrentDirectory() + "\\abc.txt"));
            Assert.AreEqual(@"uvw\abc.txt", Su.RelativeOrAbsolutePath(System.IO.Directory.GetCurrentDirectory() + @"\uvw\abc.txt"));
        }
        private readonly string TestPath = "c:\\testpath\\a a\\b b";
    }
}
