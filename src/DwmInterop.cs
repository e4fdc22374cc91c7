using System.Runtime.InteropServices;

/// <summary>
/// Ordinal imports from dwmapi for reading and writing the frame colour settings. The struct layout
/// must match what those entry points expect.
/// </summary>
public sealed class DwmInterop
{
    [DllImport("dwmapi.dll", EntryPoint = "#127")]
    public static extern int QueryFrame(out ColorizationData dwAttrib);
    [DllImport("dwmapi.dll", EntryPoint = "#131")]
    public static extern int ApplyFrame(ref ColorizationData dwAttrib, bool toggle);

    public struct ColorizationData
    {
        public uint Component1;
        public uint Component2;
        public uint Component3;
        public uint Component4;
        public uint Component5;
        public uint Component6;
        public uint Component7;
    }
}
