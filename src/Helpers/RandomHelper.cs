/*
 * Generates random primitives, dates, strings, enum members and list elements, builds arrays of
 * them, and shuffles lists in place. Every method takes an optional Random and uses the shared
 * instance when given null, so passing one seeded Random through repeated calls reproduces the
 * same sequence. The array builders resolve the generator once and hand it to the single-value
 * method for each element. Types that fit in an int come from Random.Next, while long, uint and
 * ulong are assembled from random bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace WPFCommon.Helpers;

public static class RandomHelper
{
    /// <summary>
    /// Created once and used by every method whose random argument is null; pass a seeded Random
    /// instead for reproducible output.
    /// </summary>
    public static Random Shared { get; } = new Random();


    public static string GetRandomString(int length, Random random = null)
    {
        if (random == null)
            random = Shared;
        // Builds a string of random characters in the range '0' to 'Z', using the given Random or RandomHelper.Shared.
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < length; i++)
        {
            // Next's upper bound is exclusive, so codes 48 through 90 can occur: the ten digits,
            // seven punctuation characters, and the 26 uppercase letters, with no lowercase.
            char randomChar = (char)random.Next(48, 91);
            stringBuilder.Append(randomChar);
        }
        return stringBuilder.ToString();
    }

    #region Primitive

    // 整数类型
    public static int GetRandomInt(int minValue, int maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        // maxValue is exclusive: (1, 6) yields 1 to 5. Equal bounds return minValue, and a
        // minValue greater than maxValue makes Random.Next throw ArgumentOutOfRangeException.
        return random.Next(minValue, maxValue);
    }

    // 浮点类型
    public static double GetRandomDouble(double minValue, double maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        // Maps NextDouble's [0, 1) onto the range: with bounds 2 and 5, a draw of 0.5 gives 0.5 *
        // 3 + 2 = 3.5.
        return random.NextDouble() * (maxValue - minValue) + minValue;
    }

    // 浮点类型
    public static float GetRandomFloat(float minValue, float maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        return (float)(random.NextDouble() * (maxValue - minValue) + minValue);
    }

    // 布尔类型
    public static bool GetRandomBool(Random random = null)
    {
        if (random == null)
            random = Shared;

        return random.Next(2) == 1;
    }

    // 日期类型
    public static DateTime GetRandomDate(DateTime startDate, DateTime endDate, Random random = null)
    {
        if (random == null)
            random = Shared;

        // Days drops leftover hours, so bounds ten and a half days apart give range 10 and offsets
        // 0 through 9; endDate itself is never returned, and startDate's time of day is kept.
        // Equal dates return startDate, and an earlier endDate gives a negative range that
        // Random.Next rejects.
        int range = (endDate - startDate).Days;
        return startDate.AddDays(random.Next(range));
    }

    // byte 类型
    public static byte[] GetRandomBytes(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        byte[] bytes = new byte[length];
        random.NextBytes(bytes);
        return bytes;
    }

    // sbyte 类型
    public static sbyte GetRandomSByte(Random random = null)
    {
        if (random == null)
            random = Shared;

        // The + 1 is needed because Next excludes its upper bound; without it 127 could never
        // occur. The short and ushort versions below use the same step.
        return (sbyte)random.Next(sbyte.MinValue, sbyte.MaxValue + 1);
    }

    // short 类型
    public static short GetRandomShort(Random random = null)
    {
        if (random == null)
            random = Shared;

        return (short)random.Next(short.MinValue, short.MaxValue + 1);
    }

    // ushort 类型
    public static ushort GetRandomUShort(Random random = null)
    {
        if (random == null)
            random = Shared;

        return (ushort)random.Next(ushort.MinValue, ushort.MaxValue + 1);
    }

    // long 类型
    public static long GetRandomLong(Random random = null)
    {
        if (random == null)
            random = Shared;

        byte[] buffer = new byte[8];
        random.NextBytes(buffer);
        // Eight random bytes, reinterpreted, cover the whole long range including negatives, which
        // a single Next call cannot reach because it is limited to int.
        return BitConverter.ToInt64(buffer, 0);
    }

    // uint 类型
    public static uint GetRandomUInt(Random random = null)
    {
        if (random == null)
            random = Shared;

        byte[] buffer = new byte[4];
        random.NextBytes(buffer);
        // Four random bytes cover every uint, including values above int.MaxValue that Next cannot
        // return.
        return BitConverter.ToUInt32(buffer, 0);
    }

    // ulong 类型
    public static ulong GetRandomULong(Random random = null)
    {
        if (random == null)
            random = Shared;

        byte[] buffer = new byte[8];
        random.NextBytes(buffer);
        return BitConverter.ToUInt64(buffer, 0);
    }

    // decimal 类型
    public static decimal GetRandomDecimal(decimal minValue, decimal maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        // The arithmetic runs in double, so results have only double precision and not decimal's
        // full digits. Bounds 1.5m and 2.5m with a draw of 0.25 give 1.75.
        return (decimal)(random.NextDouble() * (double)(maxValue - minValue) + (double)minValue);
    }

    // char 类型
    public static char GetRandomChar(Random random = null)
    {
        if (random == null)
            random = Shared;

        // Codes 32 to 126 are the printable ASCII characters, space included, because 127 is
        // excluded.
        return (char)random.Next(32, 127);
    }

    // 自定义范围内的 char 类型
    public static char GetRandomChar(char minValue, char maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        // maxValue is exclusive here too: ('a', 'e') gives 'a' through 'd'. The chars convert to
        // their code values for Next.
        return (char)random.Next(minValue, maxValue);
    }

    // 从列表中随机选择一个元素
    public static T GetRandomElement<T>(IReadOnlyList<T> list, Random random = null)
    {
        // Both checks run before any random number is drawn, so an invalid list leaves the
        // generator's sequence untouched.
        if (list == null)
            throw new ArgumentNullException(nameof(list), "List cannot be null.");
        if (list.Count == 0)
            throw new ArgumentException("List cannot be empty.", nameof(list));

        if (random == null)
            random = Shared;

        // 确定随机索引范围
        int index = random.Next(list.Count);

        // 返回随机选择的元素
        return list[index];
    }

    // 随机选择一个枚举值
    public static TEnum GetRandomEnum<TEnum>(Random random = null) where TEnum : Enum
    {
        // The Enum constraint still admits System.Enum itself, whose IsEnum is false, so this
        // check is what rejects it.
        if (!typeof(TEnum).IsEnum)
            throw new ArgumentException("Type must be an enum.", nameof(TEnum));

        if (random == null)
            random = Shared;

        // 获取枚举类型的所有值
        Array values = Enum.GetValues(typeof(TEnum));

        // 返回随机选择的枚举值
        return (TEnum)values.GetValue(random.Next(values.Length));
    }

    // 洗牌操作，将列表中的元素随机排序
    public static void Shuffle<T>(IList<T> list, Random random = null)
    {
        if (list == null)
            throw new ArgumentNullException(nameof(list), "List cannot be null.");

        if (random == null)
            random = Shared;

        // Fisher–Yates from the back: each pass swaps position n with a random index from 0 to n
        // inclusive, so an element may stay where it is. Three items take two passes, with n = 2
        // and then n = 1; empty and single-element lists are left unchanged.
        int n = list.Count;
        while (n > 1)
        {
            n--;
            int k = random.Next(n + 1);
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    // 更多随机数生成器
    public static double[] GetRandomDoubleArray(int length, double minValue, double maxValue, Random random = null)
    {
        // Resolving the fallback once means every element is drawn from one generator. A length of
        // zero gives an empty array, and a negative length makes the allocation throw.
        if (random == null)
            random = Shared;

        double[] randomDoubles = new double[length];
        for (int i = 0; i < length; i++)
        {
            randomDoubles[i] = GetRandomDouble(minValue, maxValue, random);
        }
        return randomDoubles;
    }

    public static float[] GetRandomFloatArray(int length, float minValue, float maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        float[] randomFloats = new float[length];
        for (int i = 0; i < length; i++)
        {
            randomFloats[i] = GetRandomFloat(minValue, maxValue, random);
        }
        return randomFloats;
    }

    public static bool[] GetRandomBoolArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        bool[] randomBools = new bool[length];
        for (int i = 0; i < length; i++)
        {
            randomBools[i] = GetRandomBool(random);
        }
        return randomBools;
    }

    /// <summary>
    /// Each element obeys GetRandomInt's exclusive maxValue, so bounds (0, 10) fill the array with
    /// 0 through 9.
    /// </summary>
    public static int[] GetRandomIntArray(int length, int minValue, int maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        int[] randomInts = new int[length];
        for (int i = 0; i < length; i++)
        {
            randomInts[i] = GetRandomInt(minValue, maxValue, random);
        }
        return randomInts;
    }

    public static long[] GetRandomLongArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        long[] randomLongs = new long[length];
        for (int i = 0; i < length; i++)
        {
            randomLongs[i] = GetRandomLong(random);
        }
        return randomLongs;
    }

    public static uint[] GetRandomUIntArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        uint[] randomUInts = new uint[length];
        for (int i = 0; i < length; i++)
        {
            randomUInts[i] = GetRandomUInt(random);
        }
        return randomUInts;
    }

    public static ulong[] GetRandomULongArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        ulong[] randomULongs = new ulong[length];
        for (int i = 0; i < length; i++)
        {
            randomULongs[i] = GetRandomULong(random);
        }
        return randomULongs;
    }

    public static sbyte[] GetRandomSByteArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        sbyte[] randomSBytes = new sbyte[length];
        for (int i = 0; i < length; i++)
        {
            randomSBytes[i] = GetRandomSByte(random);
        }
        return randomSBytes;
    }

    public static short[] GetRandomShortArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        short[] randomShorts = new short[length];
        for (int i = 0; i < length; i++)
        {
            randomShorts[i] = GetRandomShort(random);
        }
        return randomShorts;
    }

    public static ushort[] GetRandomUShortArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        ushort[] randomUShorts = new ushort[length];
        for (int i = 0; i < length; i++)
        {
            randomUShorts[i] = GetRandomUShort(random);
        }
        return randomUShorts;
    }

    public static decimal[] GetRandomDecimalArray(int length, decimal minValue, decimal maxValue, Random random = null)
    {
        if (random == null)
            random = Shared;

        decimal[] randomDecimals = new decimal[length];
        for (int i = 0; i < length; i++)
        {
            randomDecimals[i] = GetRandomDecimal(minValue, maxValue, random);
        }
        return randomDecimals;
    }

    public static char[] GetRandomCharArray(int length, Random random = null)
    {
        if (random == null)
            random = Shared;

        char[] randomChars = new char[length];
        for (int i = 0; i < length; i++)
        {
            randomChars[i] = GetRandomChar(random);
        }
        return randomChars;
    }

    #endregion
}
