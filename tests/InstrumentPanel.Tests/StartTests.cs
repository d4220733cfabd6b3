/*
 * Checks that ini entries written before load reach both the form's private fields and the
 * visibility, values and ranges of the model's named parts.
 */
using PerpetuumSoft.Instrumentation.Model;
using Xunit;

public class StartTests
{
    [Fact]
    public void SettingsInTheIniReachTheModelWhenThePanelLoads()
    {
        // Each string is "Section/Key=Value" and is written to the ini before the form loads.
        using (var panel = new Panel("P@HUD Config/PILOT=COPILOT", "InstrPanelDataMDPHUD/LineGndMDP=False",
            "InstrPanelDataMDPHUD/Line1DegPitch=False", "InstrPanelDataMDPHUD/CircleMDP=True", "InstrPanelDataMDPHUD/Inverted=True",
            "InstrPanelDataMDPHUD/Airspeed=KPH", "InstrPanelDataMDPHUD/Altimeter=hPa", "InstrPanelDataMDPHUD/FPAMax=1500")) {
            Assert.Equal("COPILOT", panel.Field("seat"));
            Assert.False(panel.Get<Group>("Rect1138").Visible);
            Assert.True(panel.Get<Group>("Rect1144").Visible);
            // The circle and the inverted line need the 1-degree group, which is off.
            Assert.False((bool)panel.Field("circleVisible"));
            Assert.False(panel.Get<Group>("FIFLine").Visible);
            Assert.Equal(2, panel.Get<Slider>("Pilots_PFD_Stb_Roll").Value);
            Assert.Equal(1, panel.Get<Slider>("1016665587").Value);
            // FPAMax=1500 is expected to give a range symmetric about zero, from -1500 to 1500.
            Assert.Equal(-1500, panel.Get<Scale>("AircraftModel").Minimum);
            Assert.Equal(1500, panel.Get<Scale>("AircraftModel").Maximum);
        }
    }
}
