/*
 * Imports two dwmapi.dll exports by ordinal, not by name: one fills a ColorizationData, the other
 * takes one by reference with a flag, and both return the native int result.
 */
using System.Runtime.InteropServices;

public sealed class DwmInterop
{
    [DllImport("dwmapi.dll", EntryPoint = "#127")]
    public static extern int QueryFrame(out ColorizationData colorization);
    [DllImport("dwmapi.dll", EntryPoint = "#131")]
    public static extern int ApplyFrame(ref ColorizationData colorization, bool toggle);

    public struct ColorizationData
    {
        public uint ColorizationColor;
        public uint AfterglowColor;
        public uint AfterglowBalance;
        public uint BlurBalance;
        public uint GlassReflectionIntensity;
        public uint ColorPrevalence;
        public uint GlassEffect;
    }
}
