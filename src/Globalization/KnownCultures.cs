/*
 * Supplies shared CultureInfo values: Invariant, Current and CurrentUI are read from the platform
 * on every access, while every named culture is a static readonly field built once, when the class
 * is first used, and then shared by all callers. Constructing a culture by name throws if the
 * platform does not know that name, and here that would happen during type initialization.
 */
using System.Globalization;

namespace WPFCommon.Globalization
{
    /// <summary>
    /// Some frequently used cultures
    /// </summary>
    public static class KnownCultures
    {
        /// <summary>
        /// Properties rather than fields, so each read returns the culture in effect on the calling
        /// thread at that moment.
        /// </summary>
        public static CultureInfo Invariant => CultureInfo.InvariantCulture;
        public static CultureInfo Current => CultureInfo.CurrentCulture;
        public static CultureInfo CurrentUI => CultureInfo.CurrentUICulture;

        /// <summary>
        /// Neutral cultures name a language only, with no region.
        /// </summary>
        public static readonly CultureInfo EnglishNeutral = new("en");
        public static readonly CultureInfo ChineseNeutral = new("zh");
        public static readonly CultureInfo SpanishNeutral = new("es");
        public static readonly CultureInfo FrenchNeutral = new("fr");
        public static readonly CultureInfo GermanNeutral = new("de");

        /// <summary>
        /// Specific cultures pair a language with a region.
        /// </summary>
        public static readonly CultureInfo EnglishUnitedStates = new("en-US");
        public static readonly CultureInfo EnglishUnitedKingdom = new("en-GB");
        public static readonly CultureInfo EnglishAustralia = new("en-AU");

        public static readonly CultureInfo ChineseChina = new("zh-CN");
        public static readonly CultureInfo ChineseHongKong = new("zh-HK");
        public static readonly CultureInfo ChineseTaiwan = new("zh-TW");

        public static readonly CultureInfo JapaneseJapan = new("ja-JP");
        public static readonly CultureInfo KoreanKorea = new("ko-KR");

        public static readonly CultureInfo GermanGermany = new("de-DE");
        public static readonly CultureInfo FrenchFrance = new("fr-FR");
        public static readonly CultureInfo SpanishSpain = new("es-ES");

        public static readonly CultureInfo RussianRussia = new("ru-RU");
        public static readonly CultureInfo PortugueseBrazil = new("pt-BR");
    }
}
