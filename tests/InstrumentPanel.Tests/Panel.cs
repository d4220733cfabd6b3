/*
 * Builds the real InstrumentPanelForm for tests on a per-panel settings folder. Each panel points
 * the static settings path at that folder, resets eight shared memory maps to default values,
 * writes the requested ini entries, and then shows the form. After showing it, the panel turns off
 * the main and update timers so tests drive them by hand. Private fields, methods and handlers are
 * reached by name through reflection, and Update runs one map read followed by animation ticks.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MemoryMap;
using PerpetuumSoft.Instrumentation.Windows.Forms;
using Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The real panel under test: its own settings folder, fresh maps, timers run by hand.</summary>
sealed class Panel : IDisposable
{
    public readonly InstrumentPanelForm Form;

    /// <summary>
    /// Each new panel gets a fresh temp folder, so ini values saved by one test never reach
    /// another.
    /// </summary>
    public Panel(params string[] settings) : this(NewFolder(), settings) { }

    /// <summary>A panel started again on the settings of an earlier one.</summary>
    public static Panel InFolder(string folder, params string[] settings) { return new Panel(folder, settings); }

    private Panel(string folder, string[] settings)
    {
        // dataFilePath is static and is read while the form loads, so it must be set before the
        // form is built; tests run one at a time, so panels don't race on it.
        ApplicationSettings.dataFilePath = folder;
        // The maps outlive a panel, so a value one test wrote would otherwise be read by the next
        // panel.
        ClearMaps();
        Form = new InstrumentPanelForm();
        // "Section/Key=Value", written before the form loads.
        foreach (string setting in settings) {
            // This splits at the first '/' and the first '=': "WndMDPHUD/X=0" gives section
            // "WndMDPHUD", key "X" and value "0". A setting lacking either sign gives index -1,
            // and Substring then throws.
            int slash = setting.IndexOf('/'), equals = setting.IndexOf('=');
            IniFiles.WriteInstrumentIni(setting.Substring(0, slash), setting.Substring(slash + 1, equals - slash - 1), setting.Substring(equals + 1));
        }
        // Showing the form runs its load, which reads the ini just written; the timers it starts
        // are then disabled so nothing runs between test steps.
        Form.Show();
        ((Timer)Field("mainTimer")).Enabled = false;
        ((Timer)Field("updateTimer")).Enabled = false;
    }

    public static string NewFolder()
    {
        // The folder is never deleted, which is what lets InFolder reopen it after the first panel
        // is disposed.
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "panel-" + Guid.NewGuid())).FullName;
    }

    /// <summary>
    /// The panel expects the widget to be the form's first control; any other control there fails
    /// the cast.
    /// </summary>
    public IndicatorWidget Widget { get { return (IndicatorWidget)Form.Controls[0]; } }

    public T Get<T>(string name) { return (T)Widget.Instrument.GetObject(name); }

    public ToolStripMenuItem Menu(string name) { return (ToolStripMenuItem)((ToolStrip)Field("contextMenu")).Items[name]; }

    public object Field(string name)
    {
        // GetField returns null for an unknown name, so a misspelt field fails here with a
        // NullReferenceException.
        return typeof(InstrumentPanelForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public object Call(string method, params object[] args)
    {
        // The panel is passed as the sender by Update and Tick; a wrong argument count or type
        // makes Invoke throw.
        return typeof(InstrumentPanelForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
    }

    /// <summary>One read of the maps, then the animation ticks.</summary>
    public void Update(int ticks = InstrumentSettings.defaultStepping)
    {
        Call("UpdateTimer_Tick", this, EventArgs.Empty);
        Tick(ticks);
    }

    public void Tick(int ticks)
    {
        // Zero ticks runs no animation step, leaving only the values from the map read.
        for (int i = 0; i < ticks; i++) Call("MainTimer_Tick", this, EventArgs.Empty);
    }

    /// <summary>Raises a control's event as Windows Forms does, through its protected On method.</summary>
    public static void Raise(Control control, string onEvent, EventArgs e)
    {
        // The lookup starts from the control's runtime type, so inherited protected On methods are
        // found too.
        control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    /// <summary>Writes a map as the simulator does.</summary>
    public static void Write(string name, object data)
    {
        // A map is named by its string and shaped by the runtime type of the data written.
        var map = new SharedMap(name, data.GetType());
        map.OpenOrCreate();
        map.Initialize();
        map.Write(data);
    }

    static void ClearMaps()
    {
        // Default-constructed values stand for a simulator that has written nothing yet.
        Write("FlightData", new FlightValues());
        Write("AutoPilotData", new AutoPilotValues());
        Write("HSIData", new HSIValues());
        Write("NavigationData", new NavigationValues());
        Write("GPSData", new GPSValues());
        Write("MiscData", new MiscValues());
        Write("ButtonData", new ButtonValues());
        Write("EFISData", new EFISPower());
    }

    public void Dispose()
    {
        // Only the form is disposed; the settings folder stays on disk.
        Form.Dispose();
    }
}
