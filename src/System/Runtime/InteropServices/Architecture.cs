/*
 * Five processor architecture values, declared inside the System.Runtime.InteropServices
 * namespace.
 */
namespace System.Runtime.InteropServices
{
    public enum Architecture
    {
        X86,
        X64,
        Arm,
        Arm64,
        Unknown
    }
}
