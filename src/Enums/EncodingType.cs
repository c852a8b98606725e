/*
 * Names of text encodings; only ISO_8859_15 carries a Description giving its hyphenated name.
 */
using System.ComponentModel;

namespace WPFCommon.Enums;

public enum EncodingType
{
    UTF8,
    UTF7,
    UTF32,
    GB2312,
    GBK,
    GB18030,
    Big5,
    Unicode,
    BigEndianUnicode,
    ASCII,
    [Description("ISO-8859-15")]
    ISO_8859_15
}
