/*
 * Lists four item alignment choices, from Start through Stretch.
 */
namespace WPFCommon.Enums;

public enum ItemAlignment
{
    Start,
    Center,
    End,
    Stretch
}
