using System.Runtime.InteropServices;
using MemoryMap;

namespace Utility
{
    /// <summary>The simulator's EFIS power map: whether each side's EFIS is switched on.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EFISPower
    {
        public bool PilotOn, CopilotOn;
    }

    public static class EFISUtils
    {
        internal static readonly SharedMap map = new SharedMap("EFISData", typeof(EFISPower));

        public static void initialize()
        {
            map.OpenOrCreate();
            map.Initialize();
        }
    }

    public static class PowerUtils
    {
        /// <summary>True when a side the instrument is powered from has its EFIS switched on.</summary>
        public static bool IsSwitchedOn(bool pilotPower, bool copilotPower)
        {
            var power = (EFISPower)EFISUtils.map.Read();
            return (pilotPower && power.PilotOn) || (copilotPower && power.CopilotOn);
        }
    }
}
