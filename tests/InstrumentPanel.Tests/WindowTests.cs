/*
 * Drives the panel's window behaviour (zoom, lock, saving and restoring position, exit and
 * licence) by raising protected events and clicking context menu items. Results are checked on the
 * form and in the ini the panel writes. Some tests change static settings or reopen an earlier
 * panel's folder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PerpetuumSoft.Instrumentation.Model;
using Utility;
using Xunit;

public class WindowTests
{
    /// <summary>
    /// A delta of 120 is one wheel notch upward.
    /// </summary>
    static readonly MouseEventArgs WheelNotch = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120);

    [Fact]
    public void WheelAndKeysZoomFromTheBaseSizeAndSaveTheZoom()
    {
        using (var panel = new Panel()) {
            Panel.Raise(panel.Widget, "OnMouseWheel", WheelNotch);
            // One notch adds 0.0075 to the zoom from the 800x700 base: 800 × 1.0075 = 806 and 700
            // × 1.0075 = 705.25, giving 806x705.
            Assert.Equal(new Size(806, 705), panel.Form.Size);
            Assert.Equal(1.0075, double.Parse(IniFiles.ReadInstrumentIni("InstrDataMDPHUD", "ZoomScale")), 6);
            Panel.Raise(panel.Widget, "OnKeyDown", new KeyEventArgs(Keys.Add));
            // The Add key steps the same way, so a zoom of 1.015 gives 812x711, 710.5 having
            // rounded up.
            Assert.Equal(new Size(812, 711), panel.Form.Size);
            Panel.Raise(panel.Widget, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
            Panel.Raise(panel.Widget, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
            // Two Subtract steps return the zoom to exactly 1, so the size is computed from the
            // base size again rather than shrunk from the current one.
            Assert.Equal(new Size(800, 700), panel.Form.Size);
            Assert.Equal(1, double.Parse(IniFiles.ReadInstrumentIni("InstrDataMDPHUD", "ZoomScale")), 6);
            Panel.Raise(panel.Widget, "OnMouseWheel", WheelNotch);
            // Reset after a notch restores both the base size and a zoom of 1.
            panel.Menu("mnuReset").PerformClick();
            Assert.Equal(new Size(800, 700), panel.Form.Size);
            Assert.Equal(1, panel.Widget.ZoomScale);
        }
    }

    [Fact]
    public void LockIsSavedAtOnceAndStopsTheWheelResetAndDrag()
    {
        using (var panel = new Panel()) {
            // The lock reaches the ini at once, with no deactivate needed to save it.
            panel.Menu("mnuLock").PerformClick();
            Assert.Equal("True", IniFiles.ReadInstrumentIni("WndMDPHUD", "Lock"));
            Assert.False(panel.Menu("mnuReset").Enabled);
            Panel.Raise(panel.Widget, "OnMouseWheel", WheelNotch);
            Assert.Equal(new Size(800, 700), panel.Form.Size);
            // A left press on a locked panel shows the No cursor instead of starting a drag.
            Panel.Raise(panel.Widget, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
            Assert.Equal(Cursors.No, Cursor.Current);
            panel.Menu("mnuLock").PerformClick();
            Assert.Equal("False", IniFiles.ReadInstrumentIni("WndMDPHUD", "Lock"));
            Assert.True(panel.Menu("mnuReset").Enabled);
        }
    }

    [Fact]
    public void HostLockRemovesTheMenuAndWinsOverASavedUnlock()
    {
        // The lock and the 100 interval asserted below come from these arguments, not from the
        // ini, which saves Lock as False.
        StartUp.parseCommandLine(new[] { "InstrumentPanel.exe", "Panel", "2", "True", "100" });
        try {
            using (var panel = new Panel("WndMDPHUD/X=0", "WndMDPHUD/Y=0", "WndMDPHUD/Lock=False")) {
                Assert.Null(panel.Widget.ContextMenuStrip);
                Assert.True(panel.Menu("mnuLock").Checked);
                Assert.Equal(100, ((Timer)panel.Field("updateTimer")).Interval);
            }
        } finally {
            // parseCommandLine leaves these statics set, so they are restored here so that later
            // panels start unlocked with a 500 interval.
            InstrumentSettings.lockInstrument = false;
            InstrumentSettings.valueReadInterval = 500;
        }
    }

    [Fact]
    public void DeactivateSavesTheWindowAndTheNextStartRestoresIt()
    {
        string folder;
        using (var panel = new Panel()) {
            // The constructor set the static path to this panel's folder, and it is kept so later
            // panels can reopen it.
            folder = ApplicationSettings.dataFilePath;
            panel.Form.Location = new Point(40, 30);
            Panel.Raise(panel.Widget, "OnKeyDown", new KeyEventArgs(Keys.Add));
            panel.Menu("mnuLock").PerformClick();
            Panel.Write("EFISData", new EFISPower { PilotOn = true });
            Panel.Write("ButtonData", new MemoryMap.ButtonValues { ButtonPressed = "ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_P" });
            // Passing 0 gives one map read and no ticks, so the button press is handled before the
            // window is saved.
            panel.Update(0);
            Panel.Raise(panel.Form, "OnDeactivate", EventArgs.Empty);
        }
        // The new panel resets the maps, so anything restored here must come from the saved ini,
        // not from the earlier map values.
        using (var panel = Panel.InFolder(folder)) {
            Assert.Equal(new Point(40, 30), panel.Form.Location);
            Assert.Equal(new Size(806, 705), panel.Form.Size);
            Assert.True(panel.Menu("mnuLock").Checked);
            panel.Update(0);
            Assert.False(panel.Get<Group>("Rect1143").Visible);
        }
        // With MonitorNo set to the screen count, the saved location is expected as an offset from
        // the first screen's bounds.
        using (var panel = Panel.InFolder(folder, "WndMDPHUD/MonitorNo=" + Screen.AllScreens.Length)) {
            Rectangle primary = Screen.AllScreens[0].Bounds;
            Assert.Equal(new Point(primary.X + 40, primary.Y + 30), panel.Form.Location);
        }
    }

    [Fact]
    public void ExitClosesThePanel()
    {
        using (var panel = new Panel()) {
            panel.Menu("mnuExit").PerformClick();
            // Disposing the panel afterwards disposes the form a second time.
            Assert.True(panel.Form.IsDisposed);
        }
    }

    [Fact]
    public void UnlicensedPanelHidesItsDisplayWhenTheLicenceTimerRuns()
    {
        using (var panel = new Panel()) {
            Assert.False(InstrumentSettings.instrumentLicensed);
            // The licence handler is called directly with a null sender, since tests run
            // unlicensed.
            panel.Call("LicenseTimer_Tick", null, EventArgs.Empty);
            Assert.False(panel.Widget.Visible);
        }
    }
}
