namespace WPFCommon.Utilities;

/// <summary>
/// Library-wide defaults for the controls and attached properties.
/// </summary>
public static class ControlConfig
{
    /// <summary>
    /// Default of the DirectParameter properties registered by AttachedCommandRegister: false
    /// passes CommandEventArgs to the command, true passes only the Parameter value.
    /// </summary>
    public static bool DefaultDirectParameter { get; set; }
}
