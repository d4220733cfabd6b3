/*
 * Drives a borderless, always-on-top instrument overlay that copies flight values from shared
 * memory maps onto a PerpetuumSoft instrument model. The constructor picks the ini file: a
 * per-instrument one when the command line has at least twelve arguments, otherwise a shared one.
 * Form_Load then fetches the model objects by name, applies the ini settings and window placement,
 * opens the maps and starts two timers. UpdateTimer_Tick reads the maps, sets some sliders at once
 * and, for the animated ones, stores a step size and a step count; MainTimer_Tick spends those
 * counts one step per tick. Zoom, position, lock and line visibility are written back to the ini
 * when they change or when the form loses focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Utility;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Windows.Forms;

/// <summary>
/// Both timers are WinForms timers, so their tick handlers and the menu and mouse handlers all run
/// on the UI thread and never overlap.
/// </summary>
public sealed class InstrumentPanelForm : Form {
    /// <summary>
    /// When true, mouse dragging and wheel zoom are refused; it is set from the saved Lock key, the
    /// host lock flag or the Lock menu item.
    /// </summary>
    private bool isLocked;
    /// <summary>
    /// Holds the last state passed to SetFlightDirectorVisible, which can differ from the group's
    /// visibility when circleVisible is false; UpdateTimer_Tick compares against it so the group is
    /// only touched when the mode changes.
    /// </summary>
    private bool flightDirectorActive;
    /// <summary>
    /// Together with pilotPower, it is passed to PowerUtils.IsSwitchedOn to decide whether the
    /// lines group may show.
    /// </summary>
    private bool copilotPower;
    /// <summary>
    /// Each Step/StepsLeft pair is an animation in progress. UpdateTimer_Tick sets StepsLeft to
    /// stepping and Step to (target − current) / stepping, and MainTimer_Tick adds Step once per
    /// tick until StepsLeft reaches zero. Example: current 100, target 110 and stepping 5 give a
    /// step of 2, and the slider reads 110 after five main ticks.
    /// </summary>
    private double pitchStep;
    private int pitchStepsLeft;
    private double rollStep;
    private int rollStepsLeft;
    private double fdVerticalStep;
    private int fdVerticalStepsLeft;
    private double fdHorizontalStep;
    private int fdHorizontalStepsLeft;
    private double airspeedStep;
    private int airspeedStepsLeft;
    private double altitudeStep;
    private int altitudeStepsLeft;
    private double courseStep;
    private int courseStepsLeft;
    private double headingStep;
    private int headingStepsLeft;
    private double turnRateStep;
    private int turnRateStepsLeft;
    private double verticalSpeedStep;
    private int verticalSpeedStepsLeft;
    private double hdefStep;
    private int hdefStepsLeft;
    private double vdefStep;
    private int vdefStepsLeft;
    /// <summary>
    /// These are model objects looked up by name in Form_Load; the as-casts leave a field null when
    /// no object of that name and type exists.
    /// </summary>
    private PerpetuumSoft.Instrumentation.Model.Slider airspeedSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider machSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider pitchSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider rollSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider flightDirectorHorizontal;
    private PerpetuumSoft.Instrumentation.Model.Slider flightDirectorVertical;
    private PerpetuumSoft.Instrumentation.Model.Group flightDirectorGroup;
    private PerpetuumSoft.Instrumentation.Model.Slider altimeterSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider barometerSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider courseSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider turnRateSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider headingSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider verticalSpeedSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider tfSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider hdefSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider gsSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider vdefSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider selectSrcSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider selectCrsSlider;
    private PerpetuumSoft.Instrumentation.Model.Needle flagTfNeedle;
    private PerpetuumSoft.Instrumentation.Model.Needle flagTrkNeedle;
    private PerpetuumSoft.Instrumentation.Model.Slider navAidSelectedSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider dmeSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider disSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider spdSlider;
    private PerpetuumSoft.Instrumentation.Model.Slider eteSlider;
    /// <summary>
    /// Its text follows the selected course source through UpdateCourseLabel.
    /// </summary>
    private PerpetuumSoft.Instrumentation.Model.Label crsLabel;
    /// <summary>
    /// This is the group named Rect1143, shown only when power is on and linesVisible holds; see
    /// UpdateLinesVisibility.
    /// </summary>
    private PerpetuumSoft.Instrumentation.Model.Group linesGroup;
    private IContainer components;
    /// <summary>
    /// The animation clock, with a 50 ms interval set in InitializeComponent; it applies one
    /// pending step per tick.
    /// </summary>
    private Timer mainTimer;
    private IndicatorWidget indicatorWidget;
    /// <summary>
    /// The data clock; its interval comes from InstrumentSettings.valueReadInterval, and each tick
    /// computes new targets and steps.
    /// </summary>
    private Timer updateTimer;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem mnuOption;
    private ToolStripMenuItem mnuLock;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem mnuReset;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem mnuExit;
    /// <summary>
    /// SendMessage and ReleaseCapture are used only by Form_MouseDown, and only while the panel is
    /// not locked.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();
    /// <summary>
    /// Read once when the form is created; its length decides in the constructor whether the panel
    /// runs hosted, with its own ini file.
    /// </summary>
    public string[] commandLineArgs = Environment.GetCommandLineArgs();
    /// <summary>
    /// The scale applied to the 800 by 700 base size; it is changed by the mouse wheel, the keypad
    /// +/- keys and Reset Zoom, and saved as ZoomScale.
    /// </summary>
    private double zoomFactor = 1;
    /// <summary>
    /// Read from the ini key PILOT. "PILOT" selects pilot-side values; most blocks treat any other
    /// text as copilot, but a few act only on exactly "COPILOT".
    /// </summary>
    private string seat = "PILOT";
    private bool pilotPower = true;
    /// <summary>
    /// The number of main-timer ticks over which each animated slider reaches its new target.
    /// </summary>
    private int stepping = InstrumentSettings.defaultStepping;
    /// <summary>
    /// Loaded from CircleMDP and forced false when the one-degree pitch line is hidden; it gates
    /// the flight director group.
    /// </summary>
    private bool circleVisible = true;
    /// <summary>
    /// The display units read from the ini; airspeedUnit also picks the speed conversion in
    /// UpdateTimer_Tick.
    /// </summary>
    private string airspeedUnit = "IN";
    private string altimeterUnit = "Torr";
    /// <summary>
    /// Navigation identifiers refreshed on each data tick and shown in crsLabel by
    /// UpdateCourseLabel.
    /// </summary>
    private string nav1Id = string.Empty;
    private string nav2Id = string.Empty;
    private string gpsNavId = string.Empty;
    /// <summary>
    /// Toggled by the day/night button for this seat, saved under EFIS Lines/MDP, and combined with
    /// power in UpdateLinesVisibility.
    /// </summary>
    private bool linesVisible = true;
    /// <summary>
    /// The ini path is chosen here, before Form_Load runs and reads its settings through IniFiles.
    /// </summary>
    public InstrumentPanelForm() {
        InitializeComponent();
        if (commandLineArgs.Length >= 12) {
            StartUp.parseCommandLine(commandLineArgs);
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + "\\P@HUD_" + InstrumentSettings.panelName + "_" + InstrumentSettings.instrumentNumber + ".ini";
            mnuExit.Visible = false;
            toolStripSeparator2.Visible = false;
            if (InstrumentSettings.lockInstrument) {
                indicatorWidget.ContextMenu = null;
            }
        } else {
            ApplicationSettings.iniPathInstrument = ApplicationSettings.dataFilePath + "\\P@HUD.ini";
        }
        // When the instrument is unlicensed, a one-shot-style timer hides the widget after 600000
        // ms, ten minutes. From then on Form_MouseDown ignores presses, because it checks the
        // widget's visibility. This timer is not added to components.
        if (!InstrumentSettings.instrumentLicensed) {
            Timer t = new Timer();
            t.Tick += LicenseTimer_Tick;
            t.Interval = 600000;
            t.Enabled = true;
        }
        indicatorWidget.MouseWheel += IndicatorWidget_MouseWheel;
    }
    private void LicenseTimer_Tick(object  sender, EventArgs e) {
        indicatorWidget.Visible = false;
    }
    /// <summary>
    /// Wheel zoom, ignored while locked. One notch reported as a Delta of 120 gives 120 / 1000 / 16
    /// = 0.0075, the same step as the keypad keys, and the new size is saved at once.
    /// </summary>
    private void IndicatorWidget_MouseWheel(object  sender, MouseEventArgs e) {
        if (!isLocked) {
            double delta = e.Delta / 1000d / 16d;
            zoomFactor += delta;
            ApplyZoom(zoomFactor);
            SaveWindowSettings();
        }
    }
    /// <summary>
    /// Scales the 800 by 700 base size, resizes the form and the widget to match, and gives the
    /// widget the same ZoomScale. Example: 1.0075 gives 806 by 705, since 705.25 rounds down.
    /// </summary>
    private void ApplyZoom(double zoomScale) {
        Size = new Size((int)Math.Round(800 * zoomScale), (int)Math.Round(700 * zoomScale));
        indicatorWidget.Size = Size;
        indicatorWidget.ZoomScale = zoomScale;
    }
    /// <summary>
    /// Position is stored relative to the screen that holds the form, together with that screen's
    /// index, so it can be restored on the same monitor. Example: a screen whose bounds start at X
    /// 1920 and a form at X 2020 save X as 100.
    /// </summary>
    private void SaveWindowSettings() {
        Screen scr = Screen.FromControl(this);
        int screenNumber = Array.IndexOf(Screen.AllScreens, scr);
        int screenLeft = scr.Bounds.X;
        int screenTop = scr.Bounds.Y;
        int offsetX = Location.X - screenLeft;
        int offsetY = Location.Y - screenTop;
        IniFiles.WriteInstrumentIni("WndMDPHUD", "MonitorNo", screenNumber.ToString());
        IniFiles.WriteInstrumentIni("WndMDPHUD", "X", offsetX.ToString());
        IniFiles.WriteInstrumentIni("WndMDPHUD", "Y", offsetY.ToString());
        IniFiles.WriteInstrumentIni("WndMDPHUD", "Lock", mnuLock.Checked.ToString());
        IniFiles.WriteInstrumentIni("InstrDataMDPHUD", "ZoomScale", zoomFactor.ToString());
        IniFiles.WriteInstrumentIni("EFIS Lines", "MDP", linesVisible.ToString());
    }
    /// <summary>
    /// Position is restored only when an X key exists; Y is then read without a null check, so both
    /// must be saved together, as SaveWindowSettings does. A saved monitor index beyond the last
    /// screen falls back to screen 0; for example, index 2 with two screens gives 0.
    /// </summary>
    private void LoadWindowSettings() {
        if (IniFiles.ReadInstrumentIni("WndMDPHUD", "X") != null) {
            int screenNumber = 0;
            if (IniFiles.ReadInstrumentIni("WndMDPHUD", "MonitorNo") != null) {
                screenNumber = int.Parse(IniFiles.ReadInstrumentIni("WndMDPHUD", "MonitorNo"));
            }
            if (screenNumber > Screen.AllScreens.Count() - 1) {
                screenNumber = 0;
            }
            Screen scr = Screen.AllScreens[screenNumber];
            int screenLeft = scr.Bounds.X;
            int screenTop = scr.Bounds.Y;
            int x = int.Parse(IniFiles.ReadInstrumentIni("WndMDPHUD", "X")) + screenLeft;
            int y = int.Parse(IniFiles.ReadInstrumentIni("WndMDPHUD", "Y")) + screenTop;
            Location = new Point(x, y);
            // The saved lock is ORed with the host lock flag. Setting mnuLock.Checked also fires
            // MnuLock_CheckedChanged, which disables Reset Zoom.
            if (IniFiles.ReadInstrumentIni("WndMDPHUD", "Lock") != null) {
                isLocked = bool.Parse(IniFiles.ReadInstrumentIni("WndMDPHUD", "Lock")) || InstrumentSettings.lockInstrument;
            } else {
                isLocked = false;
            }
            mnuLock.Checked = isLocked;
            if (IniFiles.ReadInstrumentIni("InstrDataMDPHUD", "ZoomScale") != null) {
                zoomFactor = double.Parse(IniFiles.ReadInstrumentIni("InstrDataMDPHUD", "ZoomScale"));
            }
        }
        // Zoom is applied even when no window data is saved, using the current factor, which
        // starts at 1.
        ApplyZoom(zoomFactor);
    }
    /// <summary>
    /// Order matters here. The model objects are fetched first, because SetFlightDirectorVisible
    /// and the settings loaders use them. Settings come before window placement, and the maps are
    /// opened before the timers start, so no tick runs before the sliders and the maps exist.
    /// </summary>
    private void Form_Load(object  sender, EventArgs e) {
        airspeedSlider = (indicatorWidget.Instrument.GetObject("Airspeed") as PerpetuumSoft.Instrumentation.Model.Slider);
        machSlider = (indicatorWidget.Instrument.GetObject("Machmeter") as PerpetuumSoft.Instrumentation.Model.Slider);
        pitchSlider = (indicatorWidget.Instrument.GetObject("Pitch") as PerpetuumSoft.Instrumentation.Model.Slider);
        rollSlider = (indicatorWidget.Instrument.GetObject("Roll") as PerpetuumSoft.Instrumentation.Model.Slider);
        flightDirectorHorizontal = (indicatorWidget.Instrument.GetObject("FlightDirectorHorizontal") as PerpetuumSoft.Instrumentation.Model.Slider);
        flightDirectorVertical = (indicatorWidget.Instrument.GetObject("FlightDirectorVertical") as PerpetuumSoft.Instrumentation.Model.Slider);
        flightDirectorGroup = (indicatorWidget.Instrument.GetObject("FlightDirector") as PerpetuumSoft.Instrumentation.Model.Group);
        altimeterSlider = (indicatorWidget.Instrument.GetObject("Altimeter") as PerpetuumSoft.Instrumentation.Model.Slider);
        barometerSlider = (indicatorWidget.Instrument.GetObject("Barometer") as PerpetuumSoft.Instrumentation.Model.Slider);
        courseSlider = (indicatorWidget.Instrument.GetObject("Course") as PerpetuumSoft.Instrumentation.Model.Slider);
        headingSlider = (indicatorWidget.Instrument.GetObject("Heading") as PerpetuumSoft.Instrumentation.Model.Slider);
        turnRateSlider = (indicatorWidget.Instrument.GetObject("TurnRate") as PerpetuumSoft.Instrumentation.Model.Slider);
        verticalSpeedSlider = (indicatorWidget.Instrument.GetObject("VerticalSpeed") as PerpetuumSoft.Instrumentation.Model.Slider);
        tfSlider = (indicatorWidget.Instrument.GetObject("TF") as PerpetuumSoft.Instrumentation.Model.Slider);
        hdefSlider = (indicatorWidget.Instrument.GetObject("HDEF") as PerpetuumSoft.Instrumentation.Model.Slider);
        gsSlider = (indicatorWidget.Instrument.GetObject("GS") as PerpetuumSoft.Instrumentation.Model.Slider);
        vdefSlider = (indicatorWidget.Instrument.GetObject("VDEF") as PerpetuumSoft.Instrumentation.Model.Slider);
        selectSrcSlider = (indicatorWidget.Instrument.GetObject("SelectSRC") as PerpetuumSoft.Instrumentation.Model.Slider);
        selectCrsSlider = (indicatorWidget.Instrument.GetObject("SelectCRS") as PerpetuumSoft.Instrumentation.Model.Slider);
        flagTfNeedle = (indicatorWidget.Instrument.GetObject("FlagTF") as PerpetuumSoft.Instrumentation.Model.Needle);
        flagTrkNeedle = (indicatorWidget.Instrument.GetObject("FlagTrk") as PerpetuumSoft.Instrumentation.Model.Needle);
        navAidSelectedSlider = (indicatorWidget.Instrument.GetObject("NavAidSelected") as PerpetuumSoft.Instrumentation.Model.Slider);
        dmeSlider = (indicatorWidget.Instrument.GetObject("DME") as PerpetuumSoft.Instrumentation.Model.Slider);
        disSlider = (indicatorWidget.Instrument.GetObject("DIS") as PerpetuumSoft.Instrumentation.Model.Slider);
        spdSlider = (indicatorWidget.Instrument.GetObject("SPD") as PerpetuumSoft.Instrumentation.Model.Slider);
        eteSlider = (indicatorWidget.Instrument.GetObject("ETE") as PerpetuumSoft.Instrumentation.Model.Slider);
        crsLabel = (indicatorWidget.Instrument.GetObject("CrsLabel") as PerpetuumSoft.Instrumentation.Model.Label);
        linesGroup = (indicatorWidget.Instrument.GetObject("Rect1143") as PerpetuumSoft.Instrumentation.Model.Group);
        // The flight director starts hidden with flightDirectorActive false; the first data tick
        // shows it if the mode calls for it.
        SetFlightDirectorVisible(false);
        LoadInstrumentSettings();
        LoadWindowSettings();
        InitializeMemoryMaps();
        // A host lock also removes the context menu, so Options, Lock and Reset Zoom cannot be
        // reached.
        if (InstrumentSettings.lockInstrument) {
            indicatorWidget.ContextMenuStrip = null;
            // The host lock also holds when no lock was saved.
            isLocked = true;
        }
        // The timers start last; the data interval comes from
        // InstrumentSettings.valueReadInterval.
        mainTimer.Enabled = true; 
        updateTimer.Interval = InstrumentSettings.valueReadInterval;
        updateTimer.Enabled = true;
    }
    /// <summary>
    /// Shows the group only when it is requested and circleVisible holds, but records the request
    /// itself in flightDirectorActive. Example: with circleVisible false, a request for true keeps
    /// the group hidden yet sets the flag, so the data tick does not call again until the mode
    /// changes. If the group is null, the exception is swallowed before the flag is set, so the
    /// next tick tries again.
    /// </summary>
    private void SetFlightDirectorVisible(bool value) {
        try {
            if (value && circleVisible) {
                flightDirectorGroup.Visible = true;
            } else {
                flightDirectorGroup.Visible = false;
            }
            flightDirectorActive = value;
        } catch { }
    }
    /// <summary>
    /// Each map is opened or created and then initialized, in that order, before UpdateTimer_Tick
    /// calls read() on it. ButtonData is prepared here for the button polling at the end of each
    /// data tick.
    /// </summary>
    private void InitializeMemoryMaps() {
        MemoryMap.FlightData.openOrCreate();
        MemoryMap.FlightData.initialize();
        MemoryMap.AutoPilotData.openOrCreate();
        MemoryMap.AutoPilotData.initialize();
        MemoryMap.HSIData.openOrCreate();
        MemoryMap.HSIData.initialize();
        MemoryMap.NavigationData.openOrCreate();
        MemoryMap.NavigationData.initialize();
        MemoryMap.GPSData.openOrCreate();
        MemoryMap.GPSData.initialize();
        MemoryMap.MiscData.openOrCreate();
        MemoryMap.MiscData.initialize();
        MemoryMap.ButtonData.openOrCreate();
        MemoryMap.ButtonData.initialize();
        EFISUtils.initialize();
    }
    /// <summary>
    /// Reads the display options from the InstrPanelDataMDPHUD section onto model objects. Every
    /// visibility key defaults to true when absent, except Inverted, which defaults to false. A
    /// present key that bool.Parse cannot read throws out of this method. It runs at load and again
    /// after the Options dialog closes, and it recalculates the model at the end so the new values
    /// take effect.
    /// </summary>
    private void LoadInstrumentSettings() {
        PerpetuumSoft.Instrumentation.Model.Group groundLine = indicatorWidget.Instrument.GetObject("Rect1138") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group bankLine = indicatorWidget.Instrument.GetObject("Rect1144") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group zeroPitchLine = indicatorWidget.Instrument.GetObject("Rect1148") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group oneDegreePitchLine = indicatorWidget.Instrument.GetObject("Rect1160") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group twoDegreePitchLine = indicatorWidget.Instrument.GetObject("Rect1162") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group direction = indicatorWidget.Instrument.GetObject("Rect1238") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group crosshair = indicatorWidget.Instrument.GetObject("Rect1283") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group velocityVector = indicatorWidget.Instrument.GetObject("Rect1302") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Scale aircraft = indicatorWidget.Instrument.GetObject("AircraftModel") as PerpetuumSoft.Instrumentation.Model.Scale;
        PerpetuumSoft.Instrumentation.Model.Group efisHeading = indicatorWidget.Instrument.GetObject("EFISHDG") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Group efisAltitude = indicatorWidget.Instrument.GetObject("EFISALT") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Slider Pilots_PFD_ASPD_Bug = indicatorWidget.Instrument.GetObject("Pilots_PFD_ASPD_Bug") as PerpetuumSoft.Instrumentation.Model.Slider;
        PerpetuumSoft.Instrumentation.Model.Slider Pilots_PFD_Stb_Pitch = indicatorWidget.Instrument.GetObject("Pilots_PFD_Stb_Pitch") as PerpetuumSoft.Instrumentation.Model.Slider;
        PerpetuumSoft.Instrumentation.Model.Slider airspeedUnitSlider = indicatorWidget.Instrument.GetObject("Pilots_PFD_Stb_Roll") as PerpetuumSoft.Instrumentation.Model.Slider;
        PerpetuumSoft.Instrumentation.Model.Group FIFLine = indicatorWidget.Instrument.GetObject("FIFLine") as PerpetuumSoft.Instrumentation.Model.Group;
        PerpetuumSoft.Instrumentation.Model.Slider altimeterUnitSlider = indicatorWidget.Instrument.GetObject(StringTable.ak(1016665587)) as PerpetuumSoft.Instrumentation.Model.Slider;
        // The seat is stored under the key PILOT; its value, not the key name, picks the side.
        if (IniFiles.ReadInstrumentIni("P@HUD Config", "PILOT") != null) {
            seat = IniFiles.ReadInstrumentIni("P@HUD Config", "PILOT");
        } else {
            seat = "PILOT";
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "LineGndMDP") != null) {
            groundLine.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "LineGndMDP"));
        } else {
            groundLine.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "LineBankMDP") != null) {
            bankLine.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "LineBankMDP"));
        } else {
            bankLine.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Line0Pitch") != null) {
            zeroPitchLine.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Line0Pitch"));
        } else {
            zeroPitchLine.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Line1DegPitch") != null) {
            oneDegreePitchLine.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Line1DegPitch"));
        } else {
            oneDegreePitchLine.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Line2DegPitch") != null) {
            twoDegreePitchLine.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Line2DegPitch"));
        } else {
            twoDegreePitchLine.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Direction") != null) {
            direction.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Direction"));
        } else {
            direction.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "CrosshairMDP") != null) {
            crosshair.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "CrosshairMDP"));
        } else {
            crosshair.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Velocity_Vector") != null) {
            velocityVector.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Velocity_Vector"));
        } else {
            velocityVector.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "EFIShdg") != null) {
            efisHeading.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "EFIShdg"));
        } else {
            efisHeading.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "EFISalt") != null) {
            efisAltitude.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "EFISalt"));
        } else {
            efisAltitude.Visible = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "CircleMDP") != null) {
            // The circle and the inverted line can only show when oneDegreePitchLine is shown.
            // That group must therefore be assigned before these two.
            circleVisible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "CircleMDP")) && oneDegreePitchLine.Visible;
        } else {
            // Without a CircleMDP key, the circle follows the one-degree pitch line.
            circleVisible = oneDegreePitchLine.Visible;
        }
        // Inverted defaults to hidden and, when it is set, still needs the one-degree pitch line.
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Inverted") != null) {
            FIFLine.Visible = bool.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Inverted")) && oneDegreePitchLine.Visible;
        } else {
            FIFLine.Visible = false;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "AirspeedDrumSpeedMDP") != null) {
            Pilots_PFD_ASPD_Bug.Value = double.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "AirspeedDrumSpeedMDP"));
        } else {
            Pilots_PFD_ASPD_Bug.Value = 20;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Negative90DegreeMDP") != null) {
            // The ini stores a positive number that is negated for the slider: 30 becomes −30,
            // which is also the default.
            Pilots_PFD_Stb_Pitch.Value = double.Parse(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Negative90DegreeMDP")) * -1;
        } else {
            Pilots_PFD_Stb_Pitch.Value = -30;
        }
        // The power flags feed UpdateLinesVisibility; the pilot defaults to on and the copilot to
        // off.
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "PilotPower") != null) {
            pilotPower = Convert.ToBoolean(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "PilotPower"));
        } else {
            pilotPower = true;
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "CopilotPower") != null) {
            copilotPower = Convert.ToBoolean(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "CopilotPower"));
        } else {
            copilotPower = false;
        }
        // Only IN, MPH and KPH move the unit slider, to 0, 1 and 2. Any other saved text is kept
        // in airspeedUnit as written, leaves the slider where it was and, in UpdateTimer_Tick,
        // leaves the speed unconverted.
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Airspeed") != null) {
            airspeedUnit = IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Airspeed");
            if (airspeedUnit == "IN") {
                airspeedUnitSlider.Value = 0;
            } else if (airspeedUnit == "MPH") {
                airspeedUnitSlider.Value = 1;
            } else if (airspeedUnit == "KPH") {
                airspeedUnitSlider.Value = 2;
            }
        } else {
            airspeedUnit = "IN";
        }
        // Any value other than Torr, including an unknown one, selects unit 1.
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Altimeter") != null) {
            altimeterUnit = IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "Altimeter");
            if (altimeterUnit == "Torr") {
                altimeterUnitSlider.Value = 0;
            } else {
                altimeterUnitSlider.Value = 1;
            }
        } else {
            altimeterUnitSlider.Value = 0;
            altimeterUnit = "Torr";
        }
        if (IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "FPAMax") != null) {
            aircraft.Maximum = Convert.ToDouble(IniFiles.ReadInstrumentIni("InstrPanelDataMDPHUD", "FPAMax"));
        } else {
            aircraft.Maximum = 2000;
        }
        // The scale is symmetric: an FPAMax of 2000, which is also the default, gives a range of
        // −2000 to 2000.
        aircraft.Minimum = aircraft.Maximum * -1;
        // linesVisible keeps its current value when the key is missing, so a state toggled in
        // flight survives an Options reload.
        if (IniFiles.ReadInstrumentIni("EFIS Lines", "MDP") != null) {
            linesVisible = Convert.ToBoolean(IniFiles.ReadInstrumentIni("EFIS Lines", "MDP"));
        }
        indicatorWidget.Instrument.Recalculate();
    }
    /// <summary>
    /// Handles presses on both the form and the widget. Only a left press with the widget visible
    /// does anything. When locked, it shows the No cursor. When unlocked, it releases mouse capture
    /// and sends message 161 with wParam 2 to the form's own handle.
    /// </summary>
    private void Form_MouseDown(object  sender, MouseEventArgs e) {
        if (indicatorWidget.Visible && e.Button == MouseButtons.Left) {
            if (isLocked) {
                Cursor.Current = Cursors.No;
            } else {
                Cursor.Current = Cursors.Hand;
                ReleaseCapture();
                SendMessage(this.Handle, 161, 0x0002, 0);
            }
        }
    }
    /// <summary>
    /// Losing focus saves the window state. Position changes made through Form_MouseDown are saved
    /// only here, because no other handler writes X and Y after a move.
    /// </summary>
    private void Form_Deactivate(object  sender, EventArgs e) {
        SaveWindowSettings();
    }
    /// <summary>
    /// The dialog blocks until it is closed; the settings it wrote to the ini are then reloaded
    /// onto the model. Window position and zoom are not reloaded.
    /// </summary>
    private void MnuOption_Click(object  sender, EventArgs e) {
        OptionsForm f = new OptionsForm();
        f.ShowDialog();
        f.Dispose();
        LoadInstrumentSettings();
    }
    /// <summary>
    /// Saves the lock at once and copies it into isLocked, which the mouse handlers check.
    /// </summary>
    private void MnuLock_Click(object  sender, EventArgs e) {
        IniFiles.WriteInstrumentIni("WndMDPHUD", "Lock", mnuLock.Checked.ToString());
        isLocked = mnuLock.Checked;
    }
    /// <summary>
    /// Resets the form's Cursor property after a press; Form_MouseDown set Cursor.Current instead.
    /// </summary>
    private void IndicatorWidget_MouseUp(object  sender, MouseEventArgs e) {
        Cursor = Cursors.Default;
    }
    /// <summary>
    /// Keys.Add and Keys.Subtract are the numeric keypad keys; each press moves zoom by 0.0075, for
    /// example from 1 to 1.0075. Any other key leaves delta at 0, but still reapplies the zoom and
    /// saves it.
    /// </summary>
    private void IndicatorWidget_KeyDown(object  sender, KeyEventArgs e) {
        // This is the code to adjust the window size via "+" and "-"
        double delta = 0;
        if (e.KeyCode == Keys.Add) {
            delta = 0.0075;
        } else if (e.KeyCode == Keys.Subtract) {
            delta = -0.0075;
        }
        zoomFactor += delta;
        ApplyZoom(zoomFactor);
        SaveWindowSettings();
    }
    /// <summary>
    /// Advances every pending animation by one step. A slider with no steps left is not touched, so
    /// it stays at its last target until the next data tick sets a new one.
    /// </summary>
    private void MainTimer_Tick(object  sender, EventArgs e) {
        if (rollStepsLeft > 0) {
            rollSlider.Value = rollSlider.Value + rollStep;
            rollStepsLeft -= 1;
        }
        if (pitchStepsLeft > 0) {
            pitchSlider.Value = pitchSlider.Value + pitchStep;
            pitchStepsLeft -= 1;
        }
        if (fdVerticalStepsLeft > 0) {
            // The step already leads to the negated target set in UpdateTimer_Tick.
            flightDirectorVertical.Value = flightDirectorVertical.Value + fdVerticalStep;
            fdVerticalStepsLeft -= 1;
        }
        if (fdHorizontalStepsLeft > 0) {
            flightDirectorHorizontal.Value = flightDirectorHorizontal.Value + fdHorizontalStep;
            fdHorizontalStepsLeft -= 1;
        }
        if (airspeedStepsLeft > 0) {
            airspeedSlider.Value = airspeedSlider.Value + airspeedStep;
            airspeedStepsLeft -= 1;
        }
        if (altitudeStepsLeft > 0) {
            altimeterSlider.Value = altimeterSlider.Value + altitudeStep;
            altitudeStepsLeft -= 1;
        }
        if (courseStepsLeft > 0) {
            courseSlider.Value = courseSlider.Value + courseStep;
            courseStepsLeft -= 1;
        }
        if (headingStepsLeft > 0) {
            headingSlider.Value = headingSlider.Value + headingStep;
            headingStepsLeft -= 1;
        }
        if (turnRateStepsLeft > 0) {
            turnRateSlider.Value = turnRateSlider.Value + turnRateStep;
            turnRateStepsLeft -= 1;
        }
        if (verticalSpeedStepsLeft > 0) {
            verticalSpeedSlider.Value = verticalSpeedSlider.Value + verticalSpeedStep;
            verticalSpeedStepsLeft -= 1;
        }
        if (hdefStepsLeft > 0) {
            hdefSlider.Value = hdefSlider.Value + hdefStep;
            hdefStepsLeft -= 1;
        }
        if (vdefStepsLeft > 0) {
            vdefSlider.Value = vdefSlider.Value + vdefStep;
            vdefStepsLeft -= 1;
        }
    }
    /// <summary>
    /// Returns to the 800 by 700 base size. The menu item is disabled while locked (see
    /// MnuLock_CheckedChanged). The new zoom reaches the ini on the next save, for example when the
    /// form loses focus.
    /// </summary>
    private void MnuReset_Click(object  sender, EventArgs e) {
        // This is the code to reset the window size
        zoomFactor = 1;
        ApplyZoom(zoomFactor);
    }
    private void MnuExit_Click(object  sender, EventArgs e) {
        Close();
    }
    /// <summary>
    /// This also fires when LoadWindowSettings sets Checked, so a lock restored at start disables
    /// Reset Zoom as well.
    /// </summary>
    private void MnuLock_CheckedChanged(object  sender, EventArgs e) {
        mnuReset.Enabled = !mnuLock.Checked;
    }
    /// <summary>
    /// Source 0 shows nav1Id, 1 shows nav2Id and 2 shows gpsNavId; any other value leaves the label
    /// text as it was.
    /// </summary>
    private void UpdateCourseLabel(double value) {
        if (value == 0) {
            crsLabel.Text = nav1Id;
        } else if (value == 1) {
            crsLabel.Text = nav2Id;
        } else if (value == 2) {
            crsLabel.Text = gpsNavId;
        }
    }
    /// <summary>
    /// Minutes from distance and ground speed: dis / gs × 60, rounded. Example: 60 at 120 gives 30.
    /// Results of 999.9 or more are capped and not rounded; for example, 500 at 20 gives 1500,
    /// which becomes 999.9. A zero or negative input shows 0.
    /// </summary>
    private void UpdateEte(double gs, double dis) {
        if(gs > 0 && dis > 0) {
            if(((dis / gs) * 60) >= 999.9) {
                eteSlider.Value = 999.9;
                return;
            }
            eteSlider.Value = Math.Round((dis / gs) * 60);
        } else {
            eteSlider.Value = 0;
        }
    }
    /// <summary>
    /// Caps the distance readout at 999.9; smaller values, including negative ones, pass through
    /// unchanged.
    /// </summary>
    private double LimitDistance(double value) {
        if(value >= 999.9) { return 999.9; }
        return value;
    }
    /// <summary>
    /// Value 0 sets the selected slider to 0 and hides both flags. Values 1 and 2 set it to 1 and
    /// show only the TF needle or only the Trk needle. Other values change nothing.
    /// </summary>
    private void UpdateToFromFlags(double value) {
        if (value == 0) {
            navAidSelectedSlider.Value = 0;
            flagTfNeedle.Visible = false;
            flagTrkNeedle.Visible = false;
        } else if (value == 1) {
            navAidSelectedSlider.Value = 1;
            flagTfNeedle.Visible = true;
            flagTrkNeedle.Visible = false;
        } else if (value == 2) {
            navAidSelectedSlider.Value = 1;
            flagTfNeedle.Visible = false;
            flagTrkNeedle.Visible = true;
        }
    }
    /// <summary>
    /// One data pass: it reads each map, then for each value either sets the slider directly (mach,
    /// barometer, TF, GS, CRS, SRC, DME, SPD, DIS, ETE) or starts a new animation toward the
    /// target. A new animation restarts from the slider's current value, so a target that arrives
    /// mid-animation is reached over a fresh run of stepping ticks. Any exception ends the pass
    /// silently, and the later blocks wait for the next tick.
    /// </summary>
    private void UpdateTimer_Tick(object  sender, EventArgs e) {
        // The button names this pass accepts, one array per seat.
        string[] pilotDayNightButtons = new string[1]{"ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_P"};
        string[] copilotDayNightButtons = new string[1]{"ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_CP"};

        try {
            // ButtonData is not read here; its pending press is fetched by getButtonPress near the
            // end of the pass.
            MemoryMap.FlightData.read();
            MemoryMap.AutoPilotData.read();
            MemoryMap.HSIData.read();
            MemoryMap.NavigationData.read();
            MemoryMap.GPSData.read();
            MemoryMap.MiscData.read();

            // -------------------------------


            double tempAngle = 0;
            // seat picks pilot or copilot values; in blocks like this one, any seat other than
            // PILOT uses copilot data.
            if (seat == "PILOT") {
                tempAngle = FlightData.data.IndicatedAirspeedPilot;
            } else {
                tempAngle = FlightData.data.IndicatedAirspeedCopilot;
            }
            // Speed is converted only for MPH and KPH; IN and unknown units use the value as read.
            if (airspeedUnit == "MPH") {
                tempAngle = Conv.KNOTStoMPH(tempAngle);
            }else if (airspeedUnit == "KPH") {
                tempAngle = Conv.KNOTStoKPH(tempAngle);
            }
	
            double tempValue = airspeedSlider.Value;
            // The comparison is exact: any change, however small, restarts the animation with a
            // full stepping count, and equal values cancel any pending steps.
            if (tempAngle != tempValue) {
                airspeedStepsLeft = stepping;
                airspeedStep = (tempAngle - tempValue) / airspeedStepsLeft;
            } else {
                airspeedStepsLeft = 0;
                airspeedStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = FlightData.data.MachPilot;
            } else {
                tempAngle = FlightData.data.MachCopilot;
            }
            tempValue = machSlider.Value;
            // Mach has no animation and is set only when it differs.
            if (tempAngle != tempValue) {
                machSlider.Value = tempAngle;
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = FlightData.data.AltitudePilot;
            } else {
                tempAngle = FlightData.data.AltitudeCopilot;
            }
            tempValue = altimeterSlider.Value;
            if (tempAngle != tempValue) {
                altitudeStepsLeft = stepping;
                altitudeStep = (tempAngle - tempValue) / altitudeStepsLeft;
            } else {
                altitudeStepsLeft = 0;
                altitudeStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = FlightData.data.BarometerPilot;
            } else {
                tempAngle = FlightData.data.BarometerCopilot;
            }
            tempValue = barometerSlider.Value;
            if (tempAngle != tempValue) {
                barometerSlider.Value = tempAngle;
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = FlightData.data.PitchPilot * -1;
            } else {
                tempAngle = FlightData.data.PitchCopilot * -1;
            }
            tempValue = rollSlider.Value;
            if (tempAngle != tempValue) {
                rollStepsLeft = stepping;
                rollStep = (tempAngle - tempValue) / rollStepsLeft;
            } else {
                rollStepsLeft = 0;
                rollStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = FlightData.data.RollPilot * -1;
            } else {
                tempAngle = FlightData.data.RollCopilot * -1;
            }
            tempValue = pitchSlider.Value;
            if (tempAngle != tempValue) {
                pitchStepsLeft = stepping;
                pitchStep = (tempAngle - tempValue) / pitchStepsLeft;
            } else {
                pitchStepsLeft = 0;
                pitchStep = 0;
            }
            // -------------------------------

            tempAngle = AutoPilotData.data.FlightDirectorPitch;
            tempValue = flightDirectorVertical.Value;
            if (tempAngle != tempValue) {
                fdVerticalStepsLeft = stepping;
                // The target is offset by the current rollSlider value, which holds the negated
                // pitch (see the pitch block above). This keeps the bar relative to the animated
                // attitude. The target is negated once, here. The not-equal test above compares
                // the raw command, not this offset target.
                fdVerticalStep = ((rollSlider.Value + tempAngle) * -1 - tempValue) / fdVerticalStepsLeft;
            } else {
                fdVerticalStepsLeft = 0;
                fdVerticalStep = 0;
            }
            // -------------------------------

            tempAngle = AutoPilotData.data.FlightDirectorRoll;
            tempValue = flightDirectorHorizontal.Value;
            if (tempAngle != tempValue) {
                fdHorizontalStepsLeft = stepping;
                // The target is offset by the current pitchSlider value, which holds the negated
                // roll, and negated once. The change test compares the raw command only.
                fdHorizontalStep = ((pitchSlider.Value + tempAngle) * -1 - tempValue) / fdHorizontalStepsLeft;
            } else {
                fdHorizontalStepsLeft = 0;
                fdHorizontalStep = 0;
            }
            // DCS treats any positive director mode as on; other simulators treat only mode 1 as
            // on. SetFlightDirectorVisible is called only when that on/off state differs from
            // flightDirectorActive.
            if (MemoryMap.MiscData.data.Simulator == "DCS") {
                if (flightDirectorActive != (MemoryMap.AutoPilotData.data.FlightDirectorMode > 0)) {
                    SetFlightDirectorVisible(MemoryMap.AutoPilotData.data.FlightDirectorMode > 0);
                }
            } else {
                if (flightDirectorActive != (MemoryMap.AutoPilotData.data.FlightDirectorMode == 1)) {
                    SetFlightDirectorVisible(MemoryMap.AutoPilotData.data.FlightDirectorMode == 1);
                }
            }

            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = FlightData.data.AHARSHeadingPilot * -1;
            } else {
                tempAngle = FlightData.data.AHARSHeadingCopilot * -1;
            }
            tempValue = courseSlider.Value;
            if (tempAngle != tempValue) {
                courseStepsLeft = stepping;
                courseStep = (tempAngle - tempValue) / courseStepsLeft;
            } else {
                courseStepsLeft = 0;
                courseStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                // Turn rate is scaled by the float 1.1, and vertical deviation (below) by 2,
                // before becoming targets; a turn rate of 3 gives a target of about 3.3.
                tempAngle = FlightData.data.TurnRatePilot * 1.1f;
            } else {
                tempAngle = FlightData.data.TurnRateCopilot * 1.1f;
            }
            tempValue = turnRateSlider.Value;
            if (tempAngle != tempValue) {
                turnRateStepsLeft = stepping;
                turnRateStep = (tempAngle - tempValue) / turnRateStepsLeft;
            } else {
                turnRateStepsLeft = 0;
                turnRateStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = FlightData.data.VerticalSpeedPilot;
            } else {
                tempAngle = FlightData.data.VerticalSpeedCopilot;
            }
            tempValue = verticalSpeedSlider.Value;
            if (tempAngle != tempValue) {
                verticalSpeedStepsLeft = stepping;
                verticalSpeedStep = (tempAngle - tempValue) / verticalSpeedStepsLeft;
            } else {
                verticalSpeedStepsLeft = 0;
                verticalSpeedStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                // TF is set directly; the same value later drives the flags through
                // UpdateToFromFlags.
                tfSlider.Value = HSIData.data.TFPilot;
            } else {
                tfSlider.Value = HSIData.data.TFCopilot;
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = HSIData.data.HDEFPilot;
            } else {
                tempAngle = HSIData.data.HDEFCopilot;
            }
            tempValue = hdefSlider.Value;
            if (tempAngle != tempValue) {
                hdefStepsLeft = stepping;
                hdefStep = (tempAngle - tempValue) / hdefStepsLeft;
            } else {
                hdefStepsLeft = 0;
                hdefStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                // Under DCS, the glideslope input becomes an inverted flag: 0 shows 1, and any
                // other value shows 0. Other simulators pass it through.
                if (MemoryMap.MiscData.data.Simulator == "DCS") {
                    if (MemoryMap.HSIData.data.GSPilot == 0) {
                        gsSlider.Value = 1;
                    } else {
                        gsSlider.Value = 0;
                    }
                } else {
                    gsSlider.Value = HSIData.data.GSPilot;
                }
            } else {
                if (MemoryMap.MiscData.data.Simulator == "DCS") {
                    if (MemoryMap.HSIData.data.GSCopilot == 0) {
                        gsSlider.Value = 1;
                    } else {
                        gsSlider.Value = 0;
                    }
                } else {
                    gsSlider.Value = HSIData.data.GSCopilot;
                }
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = HSIData.data.VDEFPilot * 2;
            } else {
                tempAngle = HSIData.data.VDEFCopilot * 2;
            }
            tempValue = vdefSlider.Value;
            if (tempAngle != tempValue) {
                vdefStepsLeft = stepping;
                vdefStep = (tempAngle - tempValue) / vdefStepsLeft;
            } else {
                vdefStepsLeft = 0;
                vdefStep = 0;
            }
            // -------------------------------

            if (seat == "PILOT") {
                // CRS, SRC, DME, SPD and DIS update only when seat is exactly PILOT or COPILOT.
                selectCrsSlider.Value = HSIData.data.CRSPilot;
            } else if (seat == "COPILOT") {
                selectCrsSlider.Value = HSIData.data.CRSCopilot;
            }
            // -------------------------------

            if (seat == "PILOT") {
                selectSrcSlider.Value = HSIData.data.SRCPilot;
            } else if (seat == "COPILOT") {
                selectSrcSlider.Value = HSIData.data.SRCCopilot;
            }
            // -------------------------------

            nav1Id = MemoryMap.NavigationData.data.N1ID;
            nav2Id = MemoryMap.NavigationData.data.N2ID;
            gpsNavId = MemoryMap.GPSData.data.NAVID;

            UpdateCourseLabel(selectSrcSlider.Value);
            // -------------------------------

            if (seat == "PILOT") {
                UpdateToFromFlags(HSIData.data.TFPilot);
            } else if (seat == "COPILOT") {
                UpdateToFromFlags(HSIData.data.TFCopilot);
            }
            // -------------------------------

            if (seat == "PILOT") {
                // With source 2, the DME slider is forced to 1 instead of taking the DME value.
                if (HSIData.data.SRCPilot == 2) {
                    dmeSlider.Value = 1;
                } else {
                    dmeSlider.Value = HSIData.data.DMEPilot;
                }
            } else if (seat == "COPILOT") {
                if (HSIData.data.SRCCopilot == 2) {
                    dmeSlider.Value = 1;
                } else {
                    dmeSlider.Value = HSIData.data.DMECopilot;
                }
            }
            // -------------------------------

            if (seat == "PILOT") {
                spdSlider.Value = HSIData.data.SPDPilot;
            } else if (seat == "COPILOT") {
                spdSlider.Value = HSIData.data.SPDCopilot;
            }
            // -------------------------------

            if (seat == "PILOT") {
                // Distance is capped before ETE is computed, and ETE uses the slider values just
                // set. Example: a DIS of 5000 becomes 999.9, and at a speed of 100 that gives
                // 599.94, which rounds to 600.
                disSlider.Value = LimitDistance(HSIData.data.DISPilot);
                UpdateEte(spdSlider.Value, disSlider.Value);
            } else if (seat == "COPILOT") {
                disSlider.Value = LimitDistance(HSIData.data.DISCopilot);
                UpdateEte(spdSlider.Value, disSlider.Value);
            }
            // -------------------------------

            if (seat == "PILOT") {
                tempAngle = AutoPilotData.data.HeadingSelectedPilot;
            } else {
                tempAngle = AutoPilotData.data.HeadingSelectedCopilot;
            }

            tempValue = headingSlider.Value;
            if (tempAngle != tempValue) {
                headingStepsLeft = stepping;
                headingStep = (tempAngle - tempValue) / headingStepsLeft;
            } else {
                headingStepsLeft = 0;
                headingStep = 0;
            }

            // -------------------------------

            ButtonData.getButtonPress();
            if (pilotDayNightButtons.Contains(MemoryMap.ButtonData.data.ButtonPressed) && seat == "PILOT") {
                HandleButtonPress(MemoryMap.ButtonData.data.ButtonPressed);
                ButtonData.removeButtonPress();
            } else if (copilotDayNightButtons.Contains(MemoryMap.ButtonData.data.ButtonPressed) && seat == "COPILOT") {
                HandleButtonPress(MemoryMap.ButtonData.data.ButtonPressed);
                ButtonData.removeButtonPress();
            }

            UpdateLinesVisibility();
        } catch {
        }
    }
    /// <summary>
    /// Lines show only when PowerUtils reports the panel as powered and linesVisible holds; the
    /// group is touched only when its state changes.
    /// </summary>
    private void UpdateLinesVisibility() {
        bool active = PowerUtils.IsSwitchedOn(pilotPower, copilotPower) && linesVisible;
        if (linesGroup.Visible != active) {
            linesGroup.Visible = active;
        }
    }
    /// <summary>
    /// Each seat flips linesVisible only on its own button name. The caller already made the same
    /// seat check. The new state is saved by SaveWindowSettings, not here.
    /// </summary>
    private void HandleButtonPress(string message) {
        if (message == "ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_P" && seat == "PILOT") {
            linesVisible = !linesVisible;
            return;
        }
        if (message == "ILLUMGRP_OVIO_DAY_NIGHT_TEST_FWD_CP" && seat == "COPILOT") {
            linesVisible = !linesVisible;
        }
    }
    /// <summary>
    /// components owns both timers and the context menu, as created in InitializeComponent; the
    /// license timer made in the constructor is not among them.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Builds the widget, the menu and the timers; the widget's instrument model comes from the
    /// resource string indiWidget1.InstrumentationStream. mainTimer runs every 50 ms, and
    /// updateTimer's interval is left for Form_Load to set. The form has no border and stays on
    /// top. It uses DarkSlateGray as both BackColor and TransparencyKey, so areas around the
    /// transparent widget are see-through.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentPanelForm));
        this.mainTimer = new System.Windows.Forms.Timer(this.components);
        this.indicatorWidget = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
        this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.mnuOption = new System.Windows.Forms.ToolStripMenuItem();
        this.mnuLock = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuReset = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
        this.updateTimer = new System.Windows.Forms.Timer(this.components);
        this.contextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainTimer
        // 
        this.mainTimer.Interval = 50;
        this.mainTimer.Tick += new System.EventHandler(this.MainTimer_Tick);
        // 
        // indicatorWidget
        // 
        this.indicatorWidget.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
        this.indicatorWidget.BackColor = System.Drawing.Color.Transparent;
        this.indicatorWidget.ContextMenuStrip = this.contextMenu;
        this.indicatorWidget.Cursor = System.Windows.Forms.Cursors.Default;
        this.indicatorWidget.HideFocusRectangle = true;
        this.indicatorWidget.InstrumentationStream = resources.GetString("indiWidget1.InstrumentationStream");
        this.indicatorWidget.Location = new System.Drawing.Point(0, -120);
        this.indicatorWidget.Maximum = 0D;
        this.indicatorWidget.Minimum = 0D;
        this.indicatorWidget.Name = "indiWidget1";
        this.indicatorWidget.Size = new System.Drawing.Size(800, 700);
        this.indicatorWidget.TabIndex = 2;
        this.indicatorWidget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IndicatorWidget_KeyDown);
        this.indicatorWidget.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
        this.indicatorWidget.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IndicatorWidget_MouseUp);
        // 
        // contextMenu
        // 
        this.contextMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
        this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOption,
            this.mnuLock,
            this.toolStripSeparator1,
            this.mnuReset,
            this.toolStripSeparator2,
            this.mnuExit});
        this.contextMenu.Name = "contextMenu1";
        this.contextMenu.Size = new System.Drawing.Size(182, 104);
        // 
        // mnuOption
        // 
        this.mnuOption.Image = ((System.Drawing.Image)(resources.GetObject("mnuOption.Image")));
        this.mnuOption.Name = "mnuOption";
        this.mnuOption.Size = new System.Drawing.Size(181, 22);
        this.mnuOption.Text = "Options";
        this.mnuOption.ToolTipText = "Setup display options like";
        this.mnuOption.Click += new System.EventHandler(this.MnuOption_Click);
        // 
        // mnuLock
        // 
        this.mnuLock.CheckOnClick = true;
        this.mnuLock.Image = ((System.Drawing.Image)(resources.GetObject("mnuLock.Image")));
        this.mnuLock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.mnuLock.Name = "mnuLock";
        this.mnuLock.Size = new System.Drawing.Size(181, 22);
        this.mnuLock.Text = "Lock";
        this.mnuLock.ToolTipText = "Locking the setup is prevent it from os menu, camera moving, etc.";
        this.mnuLock.CheckedChanged += new System.EventHandler(this.MnuLock_CheckedChanged);
        this.mnuLock.Click += new System.EventHandler(this.MnuLock_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
        // 
        // mnuReset
        // 
        this.mnuReset.Image = ((System.Drawing.Image)(resources.GetObject("mnuReset.Image")));
        this.mnuReset.Name = "mnuReset";
        this.mnuReset.Size = new System.Drawing.Size(181, 22);
        this.mnuReset.Text = "Reset Zoom";
        this.mnuReset.Click += new System.EventHandler(this.MnuReset_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(178, 6);
        // 
        // mnuExit
        // 
        this.mnuExit.Image = ((System.Drawing.Image)(resources.GetObject("mnuExit.Image")));
        this.mnuExit.Name = "mnuExit";
        this.mnuExit.Size = new System.Drawing.Size(181, 22);
        this.mnuExit.Text = "Exit";
        this.mnuExit.ToolTipText = "Exit the current instance.";
        this.mnuExit.Click += new System.EventHandler(this.MnuExit_Click);
        // 
        // updateTimer
        // 
        this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
        // 
        // InstrumentPanelForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.DarkSlateGray;
        this.ClientSize = new System.Drawing.Size(800, 700);
        this.ControlBox = false;
        this.Controls.Add(this.indicatorWidget);
        this.DoubleBuffered = true;
        this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,  ((byte)(0)));
        this.ForeColor = System.Drawing.SystemColors.ControlText;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frm_main";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.TopMost = true;
        this.TransparencyKey = System.Drawing.Color.DarkSlateGray;
        this.Deactivate += new System.EventHandler(this.Form_Deactivate);
        this.Load += new System.EventHandler(this.Form_Load);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_MouseDown);
        this.contextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
