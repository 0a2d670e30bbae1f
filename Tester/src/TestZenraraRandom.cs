/*
 * Checks the generator against fixed expected outputs, and checks that reseeding with the same
 * value repeats a sequence.
 */
using ZenraraRandom;
using NUnit.Framework;

namespace Tester
{
    [TestFixture]
    public class TestZenraraRandom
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
        public void MersenneTestsDistributedWithSource()
        {
            var gen = new CZenraraRanGen();
            gen.Initialize(3);
            uint[] keys = { 291, 564, 837, 1110 };
            // Seeding with the key array follows Initialize(3). The expected outputs below are for
            // the state after this second call.
            gen.Initialize(keys);
            uint u = gen.NextInt32();
            Assert.AreEqual(1067595299, u); // first test before 1000 new numbers
            // The loop runs 998 times (i = 2..999), so after the first draw the next call returns
            // the 1000th integer. The uniform block below does the same on the continuing stream.
            for (int i = 2; i <= 999; i++) gen.NextInt32();
            u = gen.NextInt32();
            Assert.AreEqual(3460025646u, u); // first test after 1000 new numbers

            double r = gen.NextUniform();
            Assert.AreEqual(0.76275443, r, 1E-8);
            for (int i = 2; i <= 999; i++) gen.NextUniform();
            r = gen.NextUniform();
            Assert.AreEqual(0.72157152, r, 1E-8);

            // Each reseed with 34 restarts the sequence, so the same two uniforms are expected
            // three times.
            gen.Initialize(34); // same seed as below
            Assert.AreEqual(0.038561679655686, gen.NextUniform(), 1E-16);
            Assert.AreEqual(0.195763854775578, gen.NextUniform(), 1E-15);

            gen.Initialize(34);
            Assert.AreEqual(0.038561679655686, gen.NextUniform(), 1E-16);
            Assert.AreEqual(0.195763854775578, gen.NextUniform(), 1E-15);

            gen.Initialize(34);
            Assert.AreEqual(0.038561679655686, gen.NextUniform(), 1E-16);
            Assert.AreEqual(0.195763854775578, gen.NextUniform(), 1E-15);
        }
    }
}
