/*
 * Seedable 48-bit linear congruential generator that produces bounded ints and floats from the top
 * bits of each step.
 */
using System;

/// <summary>
/// 随机数
/// </summary>
public class CRandom
{
    private const long multiplier = 0x5DEECE66DL;
    private const long addend = 0xBL;
    private const long mask = (1L << 48) - 1;

    private long m_lSeed = 0;

    private double nextNextGaussian;
    private bool haveNextNextGaussian = false;

    public CRandom()
    {
        m_lSeed = DateTime.Now.Ticks;
    }

    public CRandom(long seed)
    {
        SetSeed(seed);
    }

    public void SetSeed(long seed)
    {
        // The seed is XORed with the multiplier and cut to 48 bits; the time-based constructor
        // stores raw ticks, which the mask in next trims on the first step.
        seed = (seed ^ multiplier) & ((1L << 48) - 1);
        m_lSeed = seed;
        haveNextNextGaussian = false;
    }

    protected int next(int bits)
    {
        long oldseed = m_lSeed;
        long nextseed = (oldseed * multiplier + addend) & mask;
        m_lSeed = nextseed;
        return (int)(nextseed >> (48 - bits));
    }

    public int nextInt(int n)
    {
        if (n <= 0)
        {
            return 0;
        }
        if ((n & -n) == n)
        {
            return (int)((n * (long)next(31)) >> 31);
        }
        int bits, val;
        do
        {
            // Draws from the uneven top of the 31-bit range are redrawn: the loop repeats while
            // bits - val + (n - 1) overflows negative.
            bits = next(31);
            val = bits % n;
        }
        while (bits - val + (n - 1) < 0);
        return val;
    }

    public float nextFloat()
    {
        return next(24) / ((float)(1 << 24));
    }
}
