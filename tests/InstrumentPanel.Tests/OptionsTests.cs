/*
 * Exercises the options dialog opened from the panel's menu. RunOptions hooks Application.Idle so
 * that, once the dialog is open and visible, the test's callback runs on the UI thread and answers
 * it. The assertions after RunOptions expect the click to return only once the dialog has closed.
 * The tests cover loaded values and defaults, group visibility tied to the check boxes, and what
 * Save writes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PerpetuumSoft.Instrumentation.Model;
using Utility;
using Xunit;

public class OptionsTests
{
    /// <summary>
    /// Searches nested controls too. Single throws unless exactly one control has the name, so a
    /// renamed or duplicated control fails the test.
    /// </summary>
    static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// Runs the dialog from the panel's menu; close answers it once it is open.
    /// </summary>
    static void RunOptions(Panel panel, Action<Form> close)
    {
        // Set to null first so the lambda can refer to itself and unsubscribe before closing,
        // which keeps later idle events from answering again.
        EventHandler idle = null;
        idle = (s, e) => {
            Form dialog = Application.OpenForms.OfType<OptionsForm>().FirstOrDefault();
            if (dialog == null || !dialog.Visible) return;
            Application.Idle -= idle;
            close(dialog);
        };
        Application.Idle += idle;
        panel.Menu("mnuOption").PerformClick();
    }

    [Fact]
    public void OptionsOpensAsADialogAndThePanelReloadsItsSettingsAfterIt()
    {
        using (var panel = new Panel()) {
            // Rect1148 starts visible. After a Cancel that follows a changed Line0Pitch, it must
            // be hidden, which shows the panel reloads its settings whatever the answer.
            Assert.True(panel.Get<Group>("Rect1148").Visible);
            RunOptions(panel, dialog => {
                IniFiles.WriteInstrumentIni("InstrPanelDataMDPHUD", "Line0Pitch", "False");
                Find<Button>(dialog, "btnCancel").PerformClick();
            });
            Assert.False(panel.Get<Group>("Rect1148").Visible);
            // Cancel writes no Settings entries to the file.
            Assert.Null(IniFiles.ReadInstrumentIni("Settings", "LaserPad X"));
        }
    }

    [Fact]
    public void DialogLoadsStoredValuesOrDefaultsOnceAndShownSyncsTheGroups()
    {
        using (var panel = new Panel("Settings/LaserPad X=12", "Outputbox/box1=False", "Outputbox/box3=True", "Outputbox/box4=False", "Outputbox/box7=True")) {
            RunOptions(panel, dialog => {
                // LaserPad X comes from the file as 12. LaserPad Y, the distance scale and
                // boxScout fall back to 700, KM and checked. box1 and box4 stored False hide their
                // groups.
                Assert.Equal("12", Find<TextBox>(dialog, "txtLaserPadX").Text);
                Assert.Equal("700", Find<TextBox>(dialog, "txtLaserPadY").Text);
                Assert.Equal("KM", Find<ComboBox>(dialog, "comboBox2").Text);
                Assert.True(Find<CheckBox>(dialog, "boxScout").Checked);
                Assert.False(Find<GroupBox>(dialog, "groupBoxBoxSound").Visible);
                Assert.True(Find<GroupBox>(dialog, "groupBox2").Visible);
                Assert.False(Find<GroupBox>(dialog, "groupBoxShowSettings").Visible);
                Assert.True(Find<GroupBox>(dialog, "groupBox4").Visible);
                Find<TextBox>(dialog, "txtLaserPadX").Text = "15";
                // Activating the dialog again must not reload, so the edited 15 stays.
                Panel.Raise(dialog, "OnActivated", EventArgs.Empty);
                Assert.Equal("15", Find<TextBox>(dialog, "txtLaserPadX").Text);
                Find<Button>(dialog, "btnCancel").PerformClick();
            });
        }
    }

    [Fact]
    public void BoxesShowAndHideTheirGroupsAndSaveWritesEverySetting()
    {
        using (var panel = new Panel()) {
            RunOptions(panel, dialog => {
                // Each box shows its group when checked and hides it when cleared.
                foreach (string[] pair in new[] { new[] { "box1", "groupBoxBoxSound" }, new[] { "box3", "groupBox2" }, new[] { "box4", "groupBoxShowSettings" }, new[] { "box7", "groupBox4" } }) {
                    var box = Find<CheckBox>(dialog, pair[0]);
                    box.Checked = false;
                    Assert.False(Find<GroupBox>(dialog, pair[1]).Visible);
                    box.Checked = true;
                    Assert.True(Find<GroupBox>(dialog, pair[1]).Visible);
                }
                Find<CheckBox>(dialog, "box7").Checked = false;
                Find<TextBox>(dialog, "txtLaserPadY").Text = "650";
                Find<Button>(dialog, "btnSave").PerformClick();
            });
            // Save writes every setting, including ones left untouched, such as boxInDirection,
            // the (°C) key and the KM scale.
            Assert.Equal("False", IniFiles.ReadInstrumentIni("Outputbox", "box7"));
            Assert.Equal("True", IniFiles.ReadInstrumentIni("Outputbox", "boxInDirection"));
            Assert.Equal("650", IniFiles.ReadInstrumentIni("Settings", "LaserPad Y"));
            Assert.Equal("(°C)", IniFiles.ReadInstrumentIni("Settings", "(°C)"));
            Assert.Equal("KM", IniFiles.ReadInstrumentIni("Settings", "Distance Output Scale"));
        }
    }
}
