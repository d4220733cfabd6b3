/*
 * Drives the panel end to end through the shared maps. Each test opens a Panel with
 * section/key=value settings strings, writes a struct into a named map, calls Update, and checks
 * an element found by name. The cases pin seat choice, unit conversion, gliding, glideslope
 * inversion, source selection, the distance cap, the to/from flags, the flight director and the
 * EFIS-powered lines.
 */
using MemoryMap;
using PerpetuumSoft.Instrumentation.Model;
using Utility;
using Xunit;

public class LiveDataTests
{
    [Theory]
    [InlineData("IN", "PILOT", 200)]
    [InlineData("MPH", "PILOT", 200 * 1.150779)]
    [InlineData("KPH", "COPILOT", 100 * 1.852)]
    public void AirspeedGlidesToTheSeatsValueInItsUnit(string unit, string seat, double shown)
    {
        // IN keeps 200 knots, MPH gives 200 × 1.150779 = 230.1558, and KPH on the copilot seat
        // gives 100 × 1.852 = 185.2. One step of the 10-step glide from 0 shows a tenth (23.01558
        // or 18.52), and the further ticks settle on the full value.
        using (var panel = new Panel("InstrPanelDataMDPHUD/Airspeed=" + unit, "P@HUD Config/PILOT=" + seat)) {
            Panel.Write("FlightData", new FlightValues { IndicatedAirspeedPilot = 200, IndicatedAirspeedCopilot = 100 });
            var airspeed = panel.Get<Slider>("Airspeed");
            panel.Update(1);
            Assert.Equal(shown / 10, airspeed.Value, 6);
            panel.Tick(InstrumentSettings.defaultStepping);
            Assert.Equal(shown, airspeed.Value, 6);
        }
    }

    [Fact]
    public void CopilotSeatReadsTheCopilotsValues()
    {
        using (var panel = new Panel("P@HUD Config/PILOT=COPILOT")) {
            // Pilot values differ from the copilot's so that reading the wrong seat fails. With
            // SRCPilot 2 the pilot side would show DME 1 instead of the copilot's 7, and the
            // copilot's TF of 2 raises the track flag.
            Panel.Write("FlightData", new FlightValues { AltitudePilot = 1000, AltitudeCopilot = 2000, MachCopilot = 0.5 });
            Panel.Write("HSIData", new HSIValues { SRCPilot = 2, SRCCopilot = 0, DMEPilot = 5, DMECopilot = 7, TFCopilot = 2 });
            panel.Update();
            Assert.Equal(2000, panel.Get<Slider>("Altimeter").Value, 6);
            Assert.Equal(0.5, panel.Get<Slider>("Machmeter").Value);
            Assert.Equal(7, panel.Get<Slider>("DME").Value);
            Assert.True(panel.Get<Needle>("FlagTrk").Visible);
        }
    }

    [Theory]
    [InlineData("DCS", 0, 1)]
    [InlineData("DCS", 1, 0)]
    [InlineData("XP", 0.5, 0.5)]
    public void GlideslopeIsInvertedWithDcsOnly(string simulator, double raw, double shown)
    {
        using (var panel = new Panel()) {
            // With DCS the shown glideslope is 1 - raw, so 0 shows as 1 and 1 shows as 0.
            Panel.Write("MiscData", new MiscValues { Simulator = simulator });
            Panel.Write("HSIData", new HSIValues { GSPilot = raw });
            panel.Update();
            Assert.Equal(shown, panel.Get<Slider>("GS").Value);
        }
    }

    [Theory]
    [InlineData(0, 42, 42, "NAV1")]
    [InlineData(1, 42, 42, "NAV2")]
    [InlineData(2, 42, 1, "GPS1")]
    public void SourceSelectsTheCourseLabelAndDme(double source, double dme, double shownDme, string label)
    {
        using (var panel = new Panel()) {
            // Sources 0 and 1 label the course with the NAV1 and NAV2 idents. Source 2 takes the
            // GPS ident and shows DME 1 in place of the written 42.
            Panel.Write("NavigationData", new NavigationValues { N1ID = "NAV1", N2ID = "NAV2" });
            Panel.Write("GPSData", new GPSValues { NAVID = "GPS1" });
            Panel.Write("HSIData", new HSIValues { SRCPilot = source, DMEPilot = dme });
            panel.Update();
            Assert.Equal(label, panel.Get<Label>("CrsLabel").Text);
            Assert.Equal(shownDme, panel.Get<Slider>("DME").Value);
        }
    }

    [Theory]
    [InlineData(120, 240, 120, 30)]
    [InlineData(1200, 240, 999.9, 250)]
    [InlineData(999, 1, 999, 999.9)]
    [InlineData(120, 0, 120, 0)]
    public void DistanceIsCappedAndEteComesFromTheShownDistance(double distance, double speed, double shownDistance, double ete)
    {
        using (var panel = new Panel()) {
            // ETE is shown distance over speed in minutes: 120 / 240 × 60 = 30. A distance of 1200
            // is capped to 999.9, giving 999.9 / 240 × 60 = 249.975, asserted as 250. 999 at 1
            // knot would be 59940 minutes and is capped at 999.9. A speed of 0 gives 0.
            Panel.Write("HSIData", new HSIValues { DISPilot = distance, SPDPilot = speed });
            panel.Update();
            Assert.Equal(shownDistance, panel.Get<Slider>("DIS").Value);
            Assert.Equal(ete, panel.Get<Slider>("ETE").Value);
        }
    }

    [Theory]
    [InlineData(0, 0, false, false)]
    [InlineData(1, 1, true, false)]
    [InlineData(2, 1, false, true)]
    public void ToFromValueSetsTheFlags(double tf, double marker, bool toFrom, bool track)
    {
        using (var panel = new Panel()) {
            // Reading TF 1 first puts the flags in the to/from state, so the second read must also
            // clear them. TF 0 hides both flags with marker 0, TF 1 shows FlagTF, and TF 2 shows
            // FlagTrk with the marker still 1.
            Panel.Write("HSIData", new HSIValues { TFPilot = 1 });
            panel.Update();
            Panel.Write("HSIData", new HSIValues { TFPilot = tf });
            panel.Update();
            Assert.Equal(marker, panel.Get<Slider>("NavAidSelected").Value);
            Assert.Equal(toFrom, panel.Get<Needle>("FlagTF").Visible);
            Assert.Equal(track, panel.Get<Needle>("FlagTrk").Visible);
        }
    }

    [Theory]
    [InlineData("DCS", 2, "True", true)]
    [InlineData("XP", 2, "True", false)]
    [InlineData("XP", 1, "True", true)]
    [InlineData("DCS", 1, "False", false)]
    public void FlightDirectorShowsForItsModesWhileTheCircleIsOn(string simulator, int mode, string circle, bool shown)
    {
        using (var panel = new Panel("InstrPanelDataMDPHUD/CircleMDP=" + circle)) {
            Panel.Write("MiscData", new MiscValues { Simulator = simulator });
            // The group shows for DCS with mode 2 and XP with mode 1, but not for XP with mode 2.
            // With the circle setting False it stays hidden.
            Panel.Write("AutoPilotData", new AutoPilotValues { FlightDirectorMode = mode });
            panel.Update();
            Assert.Equal(shown, panel.Get<Group>("FlightDirector").Visible);
        }
    }

    [Fact]
    public void FlightDirectorBarsSettleOnTheNegatedTarget()
    {
        using (var panel = new Panel()) {
            Panel.Write("FlightData", new FlightValues { PitchPilot = 5, RollPilot = -15 });
            Panel.Write("AutoPilotData", new AutoPilotValues { FlightDirectorPitch = 3, FlightDirectorRoll = -8, FlightDirectorMode = 1 });
            var vertical = panel.Get<Slider>("FlightDirectorVertical");
            var horizontal = panel.Get<Slider>("FlightDirectorHorizontal");
            // The first read offsets by the attitude at rest, the later ones by the settled attitude.
            panel.Update();
            Assert.Equal(-3, vertical.Value, 6);
            Assert.Equal(8, horizontal.Value, 6);
            // Vertical shows -(3 - 0) = -3 at first, then -(3 - 5) = 2. Horizontal shows -(-8 - 0)
            // = 8, then -(-8 - (-15)) = -7. Two more reads must hold these values.
            for (int i = 0; i < 2; i++) {
                panel.Update();
                Assert.Equal(-(-5 + 3), vertical.Value, 6);
                Assert.Equal(-(15 - 8), horizontal.Value, 6);
            }
        }
    }

    [Fact]
    public void SeatsOwnDayNightPressTogglesTheLinesAndIsRemoved()
    {
        using (var panel = new Panel()) {
            Panel.Write("EFISData", new EFISPower { PilotOn = true });
            var lines = panel.Get<Group>("Rect1143");
            panel.Update();
            Assert.True(lines.Visible);

            // A press for the other seat (_CP) neither toggles the lines nor is cleared, so it
            // stays in the map.
            Panel.Write("ButtonData", new ButtonValues { ButtonPressed = "ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_CP" });
            panel.Update();
            Assert.True(lines.Visible);
            ButtonData.getButtonPress();
            Assert.Equal("ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_CP", ButtonData.data.ButtonPressed);

            // The pilot seat's own press (_P) toggles the lines off and is removed, so the map
            // reads back as empty.
            Panel.Write("ButtonData", new ButtonValues { ButtonPressed = "ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_P" });
            panel.Update();
            Assert.False(lines.Visible);
            ButtonData.getButtonPress();
            Assert.Equal("", ButtonData.data.ButtonPressed);
        }
    }

    [Theory]
    [InlineData("True", "False", false, true, false)]
    [InlineData("True", "True", false, true, true)]
    [InlineData("False", "True", true, false, false)]
    public void LinesShowOnlyWhenAPoweringSideHasItsEfisOn(string pilotPower, string copilotPower, bool pilotOn, bool copilotOn, bool shown)
    {
        // Lines show when (PilotPower and PilotOn) or (CopilotPower and CopilotOn), as
        // PowerUtils.IsSwitchedOn computes. In the third row only the pilot's EFIS is on, and the
        // pilot side is not powering, so the lines stay hidden.
        using (var panel = new Panel("InstrPanelDataMDPHUD/PilotPower=" + pilotPower, "InstrPanelDataMDPHUD/CopilotPower=" + copilotPower)) {
            Panel.Write("EFISData", new EFISPower { PilotOn = pilotOn, CopilotOn = copilotOn });
            panel.Update();
            Assert.Equal(shown, panel.Get<Group>("Rect1143").Visible);
        }
    }
}
