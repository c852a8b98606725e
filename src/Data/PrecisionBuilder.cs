/*
 * Turns a double into display text under a fixed set of options. The first constructor builds a
 * mantissa format such as "0.000E0" and a fixed format such as "0.000" from PrecisionLength, and
 * the second takes both strings ready-made. GetResultString uses scientific notation when the
 * integer digit count or the decimal place count reaches the trigger length. Otherwise it uses
 * round-trip text, whole numbers or fixed decimals. A final pass then removes trailing zeros
 * outside any exponent.
 */
using System;
using System.Globalization;
using System.Text;
using WPFCommon.Helpers;

namespace WPFCommon.Data
{
    [Serializable]
    public class PrecisionBuilder
    {
        public PrecisionBuilder(int precisionLength, bool useScientificNotation, int scientificNatationTriggerLength, bool removeTrailingZeros)
        {
            PrecisionLength = precisionLength;
            UseScientificNotation = useScientificNotation;
            ScientificNatationTriggerLength = scientificNatationTriggerLength;
            RemoveTrailingZeros = removeTrailingZeros;

            // For PrecisionLength 3 this yields "0.000E0", which formats 1500 as "1.500E3". With
            // zero or a negative length the loop adds no digits.
            StringBuilder sciSb = new("0.");
            for (int i = 0; i < PrecisionLength; i++)
            {
                sciSb.Append("0");
            }
            sciSb.Append("E0");
            ScientificNotationString = sciSb.ToString();

            // For PrecisionLength 3 this yields "0.000". GetResultString reads it only when
            // PrecisionLength is above zero.
            StringBuilder autoSb = new("0.");
            for (int i = 0; i < PrecisionLength; i++)
            {
                autoSb.Append("0");
            }
            AutoString = autoSb.ToString();
        }
        /// <summary>
        /// Keeps both format strings exactly as passed, and nothing ties them to PrecisionLength.
        /// </summary>
        public PrecisionBuilder(int precisionLength, bool useScientificNotation, int scientificNatationTriggerLength, bool removeTrailingZeros, string scientificNotationString, string autoString)
        {
            PrecisionLength = precisionLength;
            UseScientificNotation = useScientificNotation;
            ScientificNatationTriggerLength = scientificNatationTriggerLength;
            RemoveTrailingZeros = removeTrailingZeros;

            ScientificNotationString = scientificNotationString;
            AutoString = autoString;
        }

        public int PrecisionLength { get; init; }
        public bool UseScientificNotation { get; init; }
        public int ScientificNatationTriggerLength { get; init; }
        public bool RemoveTrailingZeros { get; init; }

        /// <summary>
        /// These are set only by the constructors and are read by GetResultString.
        /// </summary>
        private string ScientificNotationString { get; init; }
        private string AutoString { get; init; }

        public string GetResultString(double d)
        {
            // This round-trip text is the default result, so a PrecisionLength below -1 leaves the
            // value in this form.
            string val = d.ToString("R", CultureInfo.InvariantCulture);
            if (UseScientificNotation)
            {
                bool useSci;
                // A trigger of 1 or less sends every value, zero included, to scientific notation.
                if (ScientificNatationTriggerLength <= 1)
                {
                    useSci = true;
                }
                else
                {
                    // Counts the integer digits, so 1234.5 gives Log10 about 3.09 and a length of
                    // 4. For 0.05, Log10 is about -1.3, which truncates to -1 and gives 0.
                    int numLength = d == 0 ? 1 : (int)Math.Log10(Math.Abs(d)) + 1;
                    // This reads the decimal scale byte, i.e. the number of decimal places, e.g.
                    // 1.25 gives 2. It is read only when the integer digits do not already trigger
                    // scientific notation and the value fits a decimal, so NaN, infinity and values
                    // such as 1e30 never reach the cast.
                    int decLength = numLength >= ScientificNatationTriggerLength || !(Math.Abs(d) < (double)decimal.MaxValue) ? 0 : BitConverter.GetBytes(decimal.GetBits((decimal)d)[3])[2];

                    // With a trigger of 4, 1234.5 switches on its 4 integer digits, and 0.12345
                    // switches on its 5 decimal places.
                    useSci = numLength >= ScientificNatationTriggerLength || decLength >= ScientificNatationTriggerLength;
                }
                if (useSci)
                {
                    val = d.ToString(ScientificNotationString, CultureInfo.InvariantCulture);

                    // Only the mantissa before "E" is trimmed, so the zeros of an exponent such as
                    // "E10" stay. For example "1.500E3" becomes "1.5E3" and "2.000E3" becomes
                    // "2E3".
                    if (RemoveTrailingZeros)
                    {
                        int idxOfE = val.IndexOf("E");
                        if (idxOfE != -1)
                        {
                            string first = val.Substring(0, idxOfE);
                            string second = val.Substring(idxOfE);

                            // Trims only when a decimal point is present, so a mantissa such as
                            // "10" keeps its zero.
                            if (first.Contains('.'))
                            {
                                first = first.TrimEnd('0');
                            }
                            if (first.IsBlank())
                            {
                                first = "0";
                            }
                            if (first.EndsWith("."))
                            {
                                first = first.TrimEnd('.');
                            }

                            val = first + second;
                        }
                    }
                }
                else
                {
                    // PrecisionLength -1 gives round-trip text, 0 gives a whole number and a
                    // positive value gives that many fixed decimals. The "0" format is the only
                    // one here that uses the current culture.
                    if (PrecisionLength == -1)
                    {
                        val = d.ToString("R", CultureInfo.InvariantCulture);
                    }
                    else if (PrecisionLength == 0)
                    {
                        val = d.ToString("0");
                    }
                    else if (PrecisionLength > 0)
                    {
                        val = d.ToString(AutoString, CultureInfo.InvariantCulture);
                    }
                }
            }
            else
            {
                // This is the same three-way choice as the non-scientific branch above, reached
                // when scientific notation is turned off.
                if (PrecisionLength == -1)
                {
                    val = d.ToString("R", CultureInfo.InvariantCulture);
                }
                else if (PrecisionLength == 0)
                {
                    val = d.ToString("0");
                }
                else if (PrecisionLength > 0)
                {
                    val = d.ToString(AutoString, CultureInfo.InvariantCulture);
                }
            }

            // Text containing "E" is skipped, so already-trimmed scientific results and round-trip
            // output such as "1E+20" keep their exponent digits. Trimming needs a '.', so "100" is
            // left as it is, while "2.500" becomes "2.5" and "3.000" becomes "3." and then "3".
            if (RemoveTrailingZeros)
            {
                if (!val.Contains("E") && val.Contains('.'))
                {
                    val = val.TrimEnd('0');
                }
                if (val.IsBlank())
                {
                    val = "0";
                }
                if (val.EndsWith("."))
                {
                    val = val.TrimEnd('.');
                }
            }

            return val;
        }

    }
}
