/*
 * Checks that writes keep one entry per key and that reads match sections and keys without case,
 * returning null for an absent file, key or section.
 */
using System.IO;
using Utility;
using Xunit;

public class IniFilesTests
{
    [Fact]
    public void WritesKeepEachKeyOnceInItsSectionAndReadsIgnoreCase()
    {
        ApplicationSettings.iniPathInstrument = Path.Combine(Panel.NewFolder(), "settings.ini");
        Assert.Null(IniFiles.ReadInstrumentIni("WndMDPHUD", "X"));
        IniFiles.WriteInstrumentIni("WndMDPHUD", "X", "10");
        IniFiles.WriteInstrumentIni("EFIS Lines", "MDP", "True");
        IniFiles.WriteInstrumentIni("WndMDPHUD", "Y", "20");
        IniFiles.WriteInstrumentIni("wndmdphud", "x", "15");
        // x=15 replaces X=10 in place and keeps the new casing. Y is added at the end of its
        // section, ahead of [EFIS Lines].
        Assert.Equal(new[] { "[WndMDPHUD]", "x=15", "Y=20", "[EFIS Lines]", "MDP=True" }, File.ReadAllLines(ApplicationSettings.iniPathInstrument));
        Assert.Equal("15", IniFiles.ReadInstrumentIni("WNDMDPHUD", "X"));
        Assert.Equal("True", IniFiles.ReadInstrumentIni("EFIS Lines", "MDP"));
        Assert.Null(IniFiles.ReadInstrumentIni("EFIS Lines", "Y"));
        Assert.Null(IniFiles.ReadInstrumentIni("Settings", "X"));
    }
}
