/*
 * Describes the byte layouts of seven named shared memory maps. Each map gets a static reader
 * class that holds one SharedMap and a static copy of the last read. The SharedMap is created with
 * the struct type, so its size comes from Marshal.SizeOf. Callers must call openOrCreate and then
 * initialize before read, because initialize takes a view of the file that openOrCreate opened and
 * read copies through that view. Every read replaces data whole, and of these classes only
 * ButtonData writes back.
 */
using System.Runtime.InteropServices;

namespace MemoryMap
{
    // Each class below reads the shared memory map named after it: openOrCreate() opens the map,
    // initialize() takes its view and read() copies it into the public field data.

    [StructLayout(LayoutKind.Sequential)]
    public struct FlightValues
    {
        /// <summary>
        /// Sequential layout sets each field's byte offset by field order, with the pilot value
        /// first in each pair. The 18 doubles here span 144 bytes, and moving a field changes which
        /// bytes it reads.
        /// </summary>
        public double IndicatedAirspeedPilot, IndicatedAirspeedCopilot;
        public double MachPilot, MachCopilot;
        public double AltitudePilot, AltitudeCopilot;
        public double BarometerPilot, BarometerCopilot;
        public double PitchPilot, PitchCopilot;
        public double RollPilot, RollCopilot;
        public double AHARSHeadingPilot, AHARSHeadingCopilot;
        public double TurnRatePilot, TurnRateCopilot;
        public double VerticalSpeedPilot, VerticalSpeedCopilot;
    }

    public static class FlightData
    {
        /// <summary>
        /// Built when the class is first used, and the name must match the map the simulator
        /// writes. SimFeed finds each static SharedMap field like this one by reflection to feed
        /// it.
        /// </summary>
        private static readonly SharedMap map = new SharedMap("FlightData", typeof(FlightValues));
        public static FlightValues data;
        public static void openOrCreate() { map.OpenOrCreate(); }
        public static void initialize() { map.Initialize(); }
        /// <summary>
        /// Unboxes a fresh copy of the map's bytes, so callers keep a stable snapshot until the
        /// next read.
        /// </summary>
        public static void read() { data = (FlightValues)map.Read(); }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AutoPilotValues
    {
        public double FlightDirectorPitch, FlightDirectorRoll;
        /// <summary>
        /// The int sits at offset 16 and is padded to 24 so the next double is aligned: offsets 0,
        /// 8, 16, 24 and 32 make a 40-byte map.
        /// </summary>
        public int FlightDirectorMode;
        public double HeadingSelectedPilot, HeadingSelectedCopilot;
    }

    public static class AutoPilotData
    {
        private static readonly SharedMap map = new SharedMap("AutoPilotData", typeof(AutoPilotValues));
        public static AutoPilotValues data;
        public static void openOrCreate() { map.OpenOrCreate(); }
        public static void initialize() { map.Initialize(); }
        public static void read() { data = (AutoPilotValues)map.Read(); }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct HSIValues
    {
        public double TFPilot, TFCopilot;
        public double HDEFPilot, HDEFCopilot;
        public double GSPilot, GSCopilot;
        public double VDEFPilot, VDEFCopilot;
        public double CRSPilot, CRSCopilot;
        public double SRCPilot, SRCCopilot;
        public double DMEPilot, DMECopilot;
        public double SPDPilot, SPDCopilot;
        public double DISPilot, DISCopilot;
    }

    public static class HSIData
    {
        private static readonly SharedMap map = new SharedMap("HSIData", typeof(HSIValues));
        public static HSIValues data;
        public static void openOrCreate() { map.OpenOrCreate(); }
        public static void initialize() { map.Initialize(); }
        public static void read() { data = (HSIValues)map.Read(); }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct NavigationValues
    {
        /// <summary>
        /// Each ByValTStr field is held inline as 64 ANSI bytes, so this map is 128 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string N1ID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string N2ID;
    }

    public static class NavigationData
    {
        private static readonly SharedMap map = new SharedMap("NavigationData", typeof(NavigationValues));
        public static NavigationValues data;
        public static void openOrCreate() { map.OpenOrCreate(); }
        public static void initialize() { map.Initialize(); }
        public static void read() { data = (NavigationValues)map.Read(); }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct GPSValues
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string NAVID;
    }

    public static class GPSData
    {
        private static readonly SharedMap map = new SharedMap("GPSData", typeof(GPSValues));
        public static GPSValues data;
        public static void openOrCreate() { map.OpenOrCreate(); }
        public static void initialize() { map.Initialize(); }
        public static void read() { data = (GPSValues)map.Read(); }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct MiscValues
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string Simulator;
    }

    public static class MiscData
    {
        private static readonly SharedMap map = new SharedMap("MiscData", typeof(MiscValues));
        public static MiscValues data;
        public static void openOrCreate() { map.OpenOrCreate(); }
        public static void initialize() { map.Initialize(); }
        public static void read() { data = (MiscValues)map.Read(); }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct ButtonValues
    {
        /// <summary>
        /// An empty string here means no press is pending, which is what removeButtonPress leaves
        /// behind.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string ButtonPressed;
    }

    /// <summary>The cockpit button press that the simulator leaves pending for its readers.</summary>
    public static class ButtonData
    {
        private static readonly SharedMap map = new SharedMap("ButtonData", typeof(ButtonValues));
        public static ButtonValues data;
        public static void openOrCreate() { map.OpenOrCreate(); }
        public static void initialize() { map.Initialize(); }
        /// <summary>
        /// Reading does not clear the press, so repeated calls return the same press until
        /// removeButtonPress runs.
        /// </summary>
        public static void getButtonPress() { data = (ButtonValues)map.Read(); }

        /// <summary>Clears the pending press in the map once this reader has handled it.</summary>
        public static void removeButtonPress()
        {
            // This is the struct's only field, so writing data back blanks the whole map; the view
            // from initialize must already exist.
            data.ButtonPressed = string.Empty;
            map.Write(data);
        }
    }
}
