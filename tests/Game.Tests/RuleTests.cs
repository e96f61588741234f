using Xunit;

namespace Game.Tests
{
    /// <summary>Rules of the game's own classes that the battles rest on: CRandom repeats java.util.Random.</summary>
    public class RuleTests
    {
        [Fact]
        public void CRandomGivesJavaRandomSequence()
        {
            // java.util.Random(20131108): nextInt(100) x5, nextInt(64), nextInt(1000000), nextFloat()
            CRandom r = new CRandom(20131108L);
            int[] expected = { 48, 84, 67, 74, 56 };
            foreach (int e in expected)
                Assert.Equal(e, r.nextInt(100));
            Assert.Equal(17, r.nextInt(64));
            Assert.Equal(882198, r.nextInt(1000000));
            Assert.Equal(0.029950619f, r.nextFloat());
            Assert.Equal(0, r.nextInt(0));
        }
    }
}
