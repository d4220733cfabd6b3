using System;
using System.IO;

namespace Utility
{
    public static class ApplicationSettings
    {
        /// <summary>The folder of the settings files: the program's own folder.</summary>
        public static string dataFilePath = Path.GetDirectoryName(typeof(ApplicationSettings).Assembly.Location);
        /// <summary>The instrument's settings file; set by the panel's constructor.</summary>
        public static string iniPathInstrument;
    }

    public static class InstrumentSettings
    {
        /// <summary>Animation steps from one read to the next. Never 0: the steps divide by it.</summary>
        public const int defaultStepping = 10;
        /// <summary>Read interval in ms: by default the glide of 10 steps of the 50 ms animation timer.</summary>
        public static int valueReadInterval = 500;
        public static string panelName;
        public static int instrumentNumber;
        public static bool lockInstrument;
        /// <summary>Nothing sets this: an unlicensed panel hides its display after 10 minutes.</summary>
        public static readonly bool instrumentLicensed = false;
    }

    public static class StartUp
    {
        /// <summary>
        /// The hosted start: args[0] is the program, then the panel name, the instrument number,
        /// the lock (True/False) and the read interval in ms. The host's other arguments are not read.
        /// </summary>
        public static void parseCommandLine(string[] args)
        {
            InstrumentSettings.panelName = args[1];
            InstrumentSettings.instrumentNumber = int.Parse(args[2]);
            InstrumentSettings.lockInstrument = bool.Parse(args[3]);
            InstrumentSettings.valueReadInterval = int.Parse(args[4]);
        }
    }

    public static class Conv
    {
        public static double KNOTStoMPH(double knots)
        {
            return knots * 1.150779;
        }

        public static double KNOTStoKPH(double knots)
        {
            return knots * 1.852;
        }
    }
}
