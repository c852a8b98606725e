/*
 * Contract for a control that exposes a settable progress value and an indeterminate flag.
 */
namespace WPFCommon.Interfaces;

public interface IProgressControl
{
    double Value { get; set; }
    bool IsIndeterminate { get; set; }
}
