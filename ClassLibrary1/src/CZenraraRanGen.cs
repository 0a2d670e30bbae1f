/*
 * Generates 32-bit pseudo-random integers from a 624-word state. Initialize fills the state,
 * NextInt32 regenerates every word once per 624 draws and tempers one word per call, and
 * NextUniform scales that word into a double.
 */
namespace ZenraraRandom
{
	/// <summary>
	/// The 32-bit Mersenne Twister (MT19937), seeded by one integer or by a key array.
	/// </summary>
	public class CZenraraRanGen
	{
		private const int N = 624;
		private const int M = 397;
		private readonly uint[] mt = new uint[N];
		/// <summary>
		/// Index of the next state word to hand out; N means the state must be regenerated first.
		/// Both Initialize overloads leave it at N, so the first draw after seeding regenerates.
		/// </summary>
		private int mti;

		public CZenraraRanGen()
		{
			// A fixed seed, so every instance built this way yields the same sequence.
			Initialize(5489);
		}

		public void Initialize(int seed)
		{
			Initialize((uint)seed);
		}

		private void Initialize(uint seed)
		{
			mt[0] = seed;
			for (mti = 1; mti < N; mti++)
			{
				mt[mti] = 1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
			}
		}

		public void Initialize(uint[] keys)
		{
			Initialize(19650218u);
			int i = 1;
			int j = 0;
			// Runs max(N, keys.Length) steps, so every key is mixed in at least once and short key
			// arrays are cycled again.
			for (int k = N > keys.Length ? N : keys.Length; k > 0; k--)
			{
				mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1664525u)) + keys[j] + (uint)j;
				i++;
				j++;
				if (i >= N) { mt[0] = mt[N - 1]; i = 1; }
				if (j >= keys.Length) j = 0;
			}
			for (int k = N - 1; k > 0; k--)
			{
				mt[i] = (mt[i] ^ ((mt[i - 1] ^ (mt[i - 1] >> 30)) * 1566083941u)) - (uint)i;
				i++;
				if (i >= N) { mt[0] = mt[N - 1]; i = 1; }
			}
			// Setting the top bit keeps the state nonzero whatever the keys were.
			mt[0] = 0x80000000u;
		}

		public uint NextInt32()
		{
			if (mti >= N)
			{
				for (int k = 0; k < N; k++)
				{
					// The top bit of word k joined to the low 31 bits of the next; the % N wrap
					// makes the last words read words already regenerated this pass.
					uint y = (mt[k] & 0x80000000u) | (mt[(k + 1) % N] & 0x7fffffffu);
					mt[k] = mt[(k + M) % N] ^ (y >> 1) ^ ((y & 1) != 0 ? 0x9908b0dfu : 0u);
				}
				mti = 0;
			}
			uint r = mt[mti++];
			r ^= r >> 11;
			r ^= (r << 7) & 0x9d2c5680u;
			r ^= (r << 15) & 0xefc60000u;
			r ^= r >> 18;
			return r;
		}

		/// <summary>
		/// Uniform on [0, 1): NextInt32() / 2^32.
		/// </summary>
		public double NextUniform()
		{
			return NextInt32() / 4294967296.0;
		}
	}
}
