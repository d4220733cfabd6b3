/*
 * A fixed, top-most settings dialog lets the user pick units, crosshair and logging flags, two pad
 * offsets and which output boxes are shown. It stores them as text through IniFiles under the
 * "Settings" and "Outputbox" sections. InitializeComponent builds the controls and hooks up Load,
 * Shown, the two buttons and four CheckedChanged handlers. On Load, SettingsLoad copies each
 * stored value into its control, or applies a default when the key is missing; Shown then syncs
 * the visibility of four dependent groups. Save writes every control back and closes, while Cancel
 * closes without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Utility;

public sealed class OptionsForm : Form
{
    // Visual controls
    private IContainer components;
    private Button btnSave;
    private Button btnCancel;
    private GroupBox groupBoxThermometer;
    private ComboBox cmbOutputUnitT;
    private CheckBox checkColoredOutputCrosshair;
    private GroupBox groupBoxSelectAnAmmo;
    private CheckBox check20Log;
    private CheckBox ShowLaserCrosshair;
    /// <summary>
    /// Shown only while box3 is checked; it holds the pad offset boxes and two option checkboxes,
    /// whose values are still saved while the group is hidden.
    /// </summary>
    private GroupBox groupBox2;
    private TextBox txtLaserPadX;
    private TextBox txtLaserPadY;
    private Label label2;
    private Label label1;
    private CheckBox check20OutputToFlyTrueIntelJournal;
    private GroupBox groupBox3;
    private CheckBox box3;
    private CheckBox box7;
    private CheckBox box2;
    private CheckBox box1;
    private CheckBox box4;
    private CheckBox box6;
    private CheckBox box5;
    private GroupBox groupBox4;
    private Label label3;
    private Label labelDistanceScale;
    private GroupBox groupBoxBoxSound;
    private Label labelText1;
    private ComboBox comboBox2;
    private GroupBox groupBoxShowSettings;
    private ComboBox comboSettingsOutputKmH;
    private Label labelText2;
    private CheckBox boxInDirection;
    private ComboBox comboDistanceScale;
    private CheckBox boxScout;
    private CheckBox boxSignature;

    /// <summary>
    /// Only builds the controls; stored values are not read until the Load event runs SettingsLoad.
    /// </summary>
    public OptionsForm()
    {
        InitializeComponent();
    }

    #region Save and Load

    /// <summary>
    /// Writes every control as text, visible or not; checkbox states become "True" or "False" via
    /// bool.ToString, which SettingsLoad parses back. Section and key names must match those in
    /// SettingsLoad exactly, or the saved value is never read and the default is used instead.
    /// </summary>
    private void SettingsSave()
    {
        // The key is literally "(°C)", while the value is whichever unit is selected, e.g. "(°F)".
        IniFiles.WriteInstrumentIni("Settings", "(°C)", cmbOutputUnitT.Text);

        IniFiles.WriteInstrumentIni("Settings", "Show Laser Crosshair", ShowLaserCrosshair.Checked.ToString());

        IniFiles.WriteInstrumentIni("Settings", "Log 20 Secs", check20Log.Checked.ToString());

        IniFiles.WriteInstrumentIni("Settings", "Unit of estimation", comboBox2.Text);

        IniFiles.WriteInstrumentIni("Settings", "Colored Output Crosshair Text", checkColoredOutputCrosshair.Checked.ToString());

        IniFiles.WriteInstrumentIni("Settings", "Out true IL logging", check20OutputToFlyTrueIntelJournal.Checked.ToString());

        // Pad values are stored exactly as typed, with no numeric check, so any text round-trips
        // unchanged.
        IniFiles.WriteInstrumentIni("Settings", "LaserPad Y", txtLaserPadY.Text);

        IniFiles.WriteInstrumentIni("Settings", "LaserPad X", txtLaserPadX.Text);

        IniFiles.WriteInstrumentIni("Settings", "Output Scale KM/H", comboSettingsOutputKmH.Text);

        IniFiles.WriteInstrumentIni("Settings", "Distance Output Scale", comboDistanceScale.Text);

        //Shown(es.: box 1,2,3,4 etc)
        IniFiles.WriteInstrumentIni("Outputbox", "box1", box1.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "box2", box2.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "box3", box3.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "box4", box4.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "box5", box5.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "box6", box6.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "box7", box7.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "boxScout", boxScout.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "boxSignature", boxSignature.Checked.ToString());

        IniFiles.WriteInstrumentIni("Outputbox", "boxInDirection", boxInDirection.Checked.ToString());
    }

    /// <summary>
    /// Each key is read once to test for null and again to use it; null means the key is absent and
    /// the hard-coded default applies. A present but malformed boolean such as "yes" makes
    /// Convert.ToBoolean or bool.Parse throw FormatException, so the keys after it are not applied.
    /// </summary>
    private void SettingsLoad()
    {
        if (IniFiles.ReadInstrumentIni("Settings", "(°C)") != null)
            cmbOutputUnitT.Text = IniFiles.ReadInstrumentIni("Settings", "(°C)");
        else
            cmbOutputUnitT.Text = "(°C)";

        // Default true matches the designer's initial check, so a missing key leaves the box as
        // built.
        if (IniFiles.ReadInstrumentIni("Settings", "Show Laser Crosshair") != null)
            ShowLaserCrosshair.Checked = Convert.ToBoolean(IniFiles.ReadInstrumentIni("Settings", "Show Laser Crosshair"));
        else
            ShowLaserCrosshair.Checked = true;

        if (IniFiles.ReadInstrumentIni("Settings", "Log 20 Secs") != null)
            check20Log.Checked = Convert.ToBoolean(IniFiles.ReadInstrumentIni("Settings", "Log 20 Secs"));
        else
            check20Log.Checked = false;

        if (IniFiles.ReadInstrumentIni("Settings", "Unit of estimation") != null)
            comboBox2.Text = IniFiles.ReadInstrumentIni("Settings", "Unit of estimation");
        else
            comboBox2.Text = "KM";

        // Default false differs from the designer, which starts this box checked, so a missing key
        // unchecks it.
        if (IniFiles.ReadInstrumentIni("Settings", "Out true IL logging") != null)
            check20OutputToFlyTrueIntelJournal.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Settings", "Out true IL logging"));
        else
            check20OutputToFlyTrueIntelJournal.Checked = false;

        if (IniFiles.ReadInstrumentIni("Settings", "LaserPad Y") != null)
            txtLaserPadY.Text = IniFiles.ReadInstrumentIni("Settings", "LaserPad Y");
        else
            txtLaserPadY.Text = "700";

        // Defaults "700" and "-2000" equal the texts the designer assigns.
        if (IniFiles.ReadInstrumentIni("Settings", "LaserPad X") != null)
            txtLaserPadX.Text = IniFiles.ReadInstrumentIni("Settings", "LaserPad X");
        else
            txtLaserPadX.Text = "-2000";

        if (IniFiles.ReadInstrumentIni("Settings", "Colored Output Crosshair Text") != null)
            checkColoredOutputCrosshair.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Settings", "Colored Output Crosshair Text"));
        else
            checkColoredOutputCrosshair.Checked = true;

        if (IniFiles.ReadInstrumentIni("Settings", "Output Scale KM/H") != null)
            comboSettingsOutputKmH.Text = IniFiles.ReadInstrumentIni("Settings", "Output Scale KM/H");
        else
            comboSettingsOutputKmH.Text = "KM/H";

        if (IniFiles.ReadInstrumentIni("Settings", "Distance Output Scale") != null)
            comboDistanceScale.Text = IniFiles.ReadInstrumentIni("Settings", "Distance Output Scale");
        else
            comboDistanceScale.Text = "KM";

        // SHOWN
        if (IniFiles.ReadInstrumentIni("Outputbox", "box1") != null)
            box1.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "box1"));
        else
            box1.Checked = true;

        // Every output box defaults to checked when its key is missing, while the designer builds
        // all of them unchecked, so a first run raises CheckedChanged for box1, box3, box4 and
        // box7.
        if (IniFiles.ReadInstrumentIni("Outputbox", "box2") != null)
            box2.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "box2"));
        else
            box2.Checked = true;

        if (IniFiles.ReadInstrumentIni("Outputbox", "box3") != null)
            box3.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "box3"));
        else
            box3.Checked = true;

        if (IniFiles.ReadInstrumentIni("Outputbox", "box4") != null)
            box4.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "box4"));
        else
            box4.Checked = true;

        if (IniFiles.ReadInstrumentIni("Outputbox", "box5") != null)
            box5.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "box5"));
        else
            box5.Checked = true;

        if (IniFiles.ReadInstrumentIni("Outputbox", "box6") != null)
            box6.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "box6"));
        else
            box6.Checked = true;

        if (IniFiles.ReadInstrumentIni("Outputbox", "box7") != null)
            box7.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "box7"));
        else
            box7.Checked = true;

        if (IniFiles.ReadInstrumentIni("Outputbox", "boxScout") != null)
            boxScout.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "boxScout"));
        else
            boxScout.Checked = true;

        if (IniFiles.ReadInstrumentIni("Outputbox", "boxSignature") != null)
            boxSignature.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "boxSignature"));
        else
            boxSignature.Checked = true;

        // boxInDirection is hidden by the designer but is still loaded and saved like the visible
        // boxes.
        if (IniFiles.ReadInstrumentIni("Outputbox", "boxInDirection") != null)
            boxInDirection.Checked = bool.Parse(IniFiles.ReadInstrumentIni("Outputbox", "boxInDirection"));
        else
            boxInDirection.Checked = true;
    }

    #endregion

    #region Event

    /// <summary>
    /// Also triggered by Enter, since this button is the AcceptButton; Close is reached only after
    /// every write has returned.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        SettingsSave();
        Close();
    }

    /// <summary>
    /// Also triggered by Escape through CancelButton; nothing is written, so the stored values stay
    /// as last saved.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Runs once, when the dialog loads, so edits not yet saved stay when it regains focus.
    /// </summary>
    private void Settings_Load(object sender, EventArgs e)
    {
        SettingsLoad();
    }

    /// <summary>
    /// box3 drives groupBox2 (pad offsets and crosshair text options).
    /// </summary>
    private void box3_CheckedChanged(object sender, EventArgs e)
    {
        groupBox2.Visible = box3.Checked;
    }

    /// <summary>
    /// The CheckedChanged handlers fire only when a value changes. Loading runs in Load,
    /// before Shown, so a value that equals the designer state raises no event. This pass syncs
    /// every dependent group with its checkbox regardless.
    /// </summary>
    private void Settings_Shown(object sender, EventArgs e)
    {
        // E.g. box3 stored as False: box3 is already unchecked from the designer, so
        // box3_CheckedChanged never runs, and groupBox2, visible by default, would stay shown
        // without this line. Each assignment here mirrors one CheckedChanged handler, so a new
        // dependent group needs both.
        groupBox2.Visible = box3.Checked;
        groupBox4.Visible = box7.Checked;
        groupBoxBoxSound.Visible = box1.Checked;
        groupBoxShowSettings.Visible = box4.Checked;
    }

    private void box7_CheckedChanged(object sender, EventArgs e)
    {
        groupBox4.Visible = box7.Checked;
    }

    private void box1_CheckedChanged(object sender, EventArgs e)
    {
        groupBoxBoxSound.Visible = box1.Checked;
    }

    private void box4_CheckedChanged(object sender, EventArgs e)
    {
        groupBoxShowSettings.Visible = box4.Checked;
    }

    #endregion

    #region Dispose and Component
    /// <summary>
    /// Disposes the components container only on an explicit Dispose call and only when it exists;
    /// the base Form disposes the child controls held in Controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and positions every control with layout suspended, then resumes it at the end so the
    /// many property changes cause one layout pass. The initial check states set here (three option
    /// boxes checked, all output boxes unchecked) decide whether SettingsLoad's assignments raise
    /// CheckedChanged. Load and Shown are attached near the end, after all controls exist.
    /// </summary>
    private void InitializeComponent()
    {
        btnSave = new Button();
        btnCancel = new Button();
        groupBoxThermometer = new GroupBox();
        cmbOutputUnitT = new ComboBox();
        checkColoredOutputCrosshair = new CheckBox();
        groupBoxSelectAnAmmo = new GroupBox();
        check20Log = new CheckBox();
        ShowLaserCrosshair = new CheckBox();
        groupBox2 = new GroupBox();
        txtLaserPadX = new TextBox();
        txtLaserPadY = new TextBox();
        label2 = new Label();
        label1 = new Label();
        check20OutputToFlyTrueIntelJournal = new CheckBox();
        groupBox3 = new GroupBox();
        boxInDirection = new CheckBox();
        box4 = new CheckBox();
        box6 = new CheckBox();
        box5 = new CheckBox();
        box7 = new CheckBox();
        box2 = new CheckBox();
        box1 = new CheckBox();
        box3 = new CheckBox();
        groupBox4 = new GroupBox();
        comboDistanceScale = new ComboBox();
        label3 = new Label();
        labelDistanceScale = new Label();
        groupBoxBoxSound = new GroupBox();
        comboBox2 = new ComboBox();
        labelText1 = new Label();
        groupBoxShowSettings = new GroupBox();
        comboSettingsOutputKmH = new ComboBox();
        labelText2 = new Label();
        boxScout = new CheckBox();
        boxSignature = new CheckBox();
        groupBoxThermometer.SuspendLayout();
        groupBoxSelectAnAmmo.SuspendLayout();
        groupBox2.SuspendLayout();
        groupBox3.SuspendLayout();
        groupBox4.SuspendLayout();
        groupBoxBoxSound.SuspendLayout();
        groupBoxShowSettings.SuspendLayout();
        SuspendLayout();
        btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnSave.Location = new System.Drawing.Point(12, 431);
        btnSave.Name = "btnSave";
        btnSave.Size = new System.Drawing.Size(79, 27);
        btnSave.TabIndex = 0;
        btnSave.Text = "btnSave";
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += btnSave_Click;
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(375, 431);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(81, 29);
        btnCancel.TabIndex = 1;
        btnCancel.Text = "btnCancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += btnCancel_Click;
        groupBoxThermometer.Controls.Add(cmbOutputUnitT);
        groupBoxThermometer.Location = new System.Drawing.Point(12, 12);
        groupBoxThermometer.Name = "groupBoxThermometer";
        groupBoxThermometer.Size = new System.Drawing.Size(252, 56);
        groupBoxThermometer.TabIndex = 10;
        groupBoxThermometer.TabStop = false;
        groupBoxThermometer.Text = "groupBoxThermometer";
        cmbOutputUnitT.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbOutputUnitT.FormattingEnabled = true;
        cmbOutputUnitT.Items.AddRange(new object[] { "(°C)", "(°F)" });
        cmbOutputUnitT.Location = new System.Drawing.Point(18, 23);
        cmbOutputUnitT.MaxDropDownItems = 2;
        cmbOutputUnitT.Name = "cmbOutputUnitT";
        cmbOutputUnitT.Size = new System.Drawing.Size(82, 21);
        cmbOutputUnitT.TabIndex = 8;
        checkColoredOutputCrosshair.AutoSize = true;
        checkColoredOutputCrosshair.Checked = true;
        checkColoredOutputCrosshair.CheckState = CheckState.Checked;
        checkColoredOutputCrosshair.Location = new System.Drawing.Point(18, 26);
        checkColoredOutputCrosshair.Name = "checkColoredOutputCrosshair";
        checkColoredOutputCrosshair.Size = new System.Drawing.Size(121, 17);
        checkColoredOutputCrosshair.TabIndex = 0;
        checkColoredOutputCrosshair.Text = "checkColoredOutputCrs";
        checkColoredOutputCrosshair.UseVisualStyleBackColor = true;
        groupBoxSelectAnAmmo.Controls.Add(check20Log);
        groupBoxSelectAnAmmo.Controls.Add(ShowLaserCrosshair);
        groupBoxSelectAnAmmo.Location = new System.Drawing.Point(289, 339);
        groupBoxSelectAnAmmo.Name = "groupBoxSelectAnAmmo";
        groupBoxSelectAnAmmo.Size = new System.Drawing.Size(168, 76);
        groupBoxSelectAnAmmo.TabIndex = 16;
        groupBoxSelectAnAmmo.TabStop = false;
        groupBoxSelectAnAmmo.Text = "groupBoxSelectAnAmmo";
        check20Log.AutoSize = true;
        check20Log.Location = new System.Drawing.Point(13, 46);
        check20Log.Name = "check20Log";
        check20Log.Size = new System.Drawing.Size(109, 17);
        check20Log.TabIndex = 1;
        check20Log.Text = "check20Log";
        check20Log.UseVisualStyleBackColor = true;
        ShowLaserCrosshair.AutoSize = true;
        ShowLaserCrosshair.Checked = true;
        ShowLaserCrosshair.CheckState = CheckState.Checked;
        ShowLaserCrosshair.Location = new System.Drawing.Point(13, 23);
        ShowLaserCrosshair.Name = "ShowLaserCrosshair";
        ShowLaserCrosshair.Size = new System.Drawing.Size(101, 17);
        ShowLaserCrosshair.TabIndex = 0;
        ShowLaserCrosshair.Text = "boxLaserCross";
        ShowLaserCrosshair.UseVisualStyleBackColor = true;
        groupBox2.Controls.Add(checkColoredOutputCrosshair);
        groupBox2.Controls.Add(txtLaserPadX);
        groupBox2.Controls.Add(txtLaserPadY);
        groupBox2.Controls.Add(label2);
        groupBox2.Controls.Add(label1);
        groupBox2.Controls.Add(check20OutputToFlyTrueIntelJournal);
        groupBox2.Location = new System.Drawing.Point(12, 150);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new System.Drawing.Size(252, 104);
        groupBox2.TabIndex = 17;
        groupBox2.TabStop = false;
        groupBox2.Text = "groupBoxLaserPad";
        txtLaserPadX.Location = new System.Drawing.Point(199, 71);
        txtLaserPadX.Name = "txtLaserPadX";
        txtLaserPadX.Size = new System.Drawing.Size(22, 20);
        txtLaserPadX.TabIndex = 5;
        txtLaserPadX.Text = "-2000";
        txtLaserPadY.Location = new System.Drawing.Point(78, 71);
        txtLaserPadY.Name = "txtLaserPadY";
        txtLaserPadY.Size = new System.Drawing.Size(23, 20);
        txtLaserPadY.TabIndex = 4;
        txtLaserPadY.Text = "700";
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(119, 74);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(83, 13);
        label2.TabIndex = 3;
        label2.Text = "label2";
        label1.AutoSize = true;
        label1.Location = new System.Drawing.Point(15, 74);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(66, 13);
        label1.TabIndex = 2;
        label1.Text = "label1";
        check20OutputToFlyTrueIntelJournal.AutoSize = true;
        check20OutputToFlyTrueIntelJournal.Checked = true;
        check20OutputToFlyTrueIntelJournal.CheckState = CheckState.Checked;
        check20OutputToFlyTrueIntelJournal.Location = new System.Drawing.Point(18, 51);
        check20OutputToFlyTrueIntelJournal.Name = "check20OutputToFlyTrueIntelJournal";
        check20OutputToFlyTrueIntelJournal.Size = new System.Drawing.Size(116, 17);
        check20OutputToFlyTrueIntelJournal.TabIndex = 1;
        check20OutputToFlyTrueIntelJournal.Text = "check20OutT";
        check20OutputToFlyTrueIntelJournal.UseVisualStyleBackColor = true;
        groupBox3.Controls.Add(boxSignature);
        groupBox3.Controls.Add(boxScout);
        groupBox3.Controls.Add(boxInDirection);
        groupBox3.Controls.Add(box4);
        groupBox3.Controls.Add(box6);
        groupBox3.Controls.Add(box5);
        groupBox3.Controls.Add(box7);
        groupBox3.Controls.Add(box2);
        groupBox3.Controls.Add(box1);
        groupBox3.Controls.Add(box3);
        groupBox3.Location = new System.Drawing.Point(288, 12);
        groupBox3.Name = "groupBox3";
        groupBox3.Size = new System.Drawing.Size(168, 311);
        groupBox3.TabIndex = 18;
        groupBox3.TabStop = false;
        groupBox3.Text = "groupBox3";
        boxInDirection.AutoSize = true;
        boxInDirection.Location = new System.Drawing.Point(13, 278);
        boxInDirection.Name = "boxInDirection";
        boxInDirection.Size = new System.Drawing.Size(85, 17);
        boxInDirection.TabIndex = 7;
        boxInDirection.Text = "boxInDirection";
        boxInDirection.UseVisualStyleBackColor = true;
        boxInDirection.Visible = false;
        box4.AutoSize = true;
        box4.Location = new System.Drawing.Point(13, 103);
        box4.Name = "box4";
        box4.Size = new System.Drawing.Size(103, 17);
        box4.TabIndex = 6;
        box4.Text = "box4";
        box4.UseVisualStyleBackColor = true;
        box4.CheckedChanged += box4_CheckedChanged;
        box6.AutoSize = true;
        box6.Location = new System.Drawing.Point(13, 155);
        box6.Name = "box6";
        box6.Size = new System.Drawing.Size(82, 17);
        box6.TabIndex = 5;
        box6.Text = "box6";
        box6.UseVisualStyleBackColor = true;
        box5.AutoSize = true;
        box5.Location = new System.Drawing.Point(13, 129);
        box5.Name = "box5";
        box5.Size = new System.Drawing.Size(110, 17);
        box5.TabIndex = 4;
        box5.Text = "box5";
        box5.UseVisualStyleBackColor = true;
        box7.AutoSize = true;
        box7.Location = new System.Drawing.Point(13, 181);
        box7.Name = "box7";
        box7.Size = new System.Drawing.Size(139, 17);
        box7.TabIndex = 3;
        box7.Text = "box7";
        box7.UseVisualStyleBackColor = true;
        box7.CheckedChanged += box7_CheckedChanged;
        box2.AutoSize = true;
        box2.Location = new System.Drawing.Point(13, 51);
        box2.Name = "box2";
        box2.Size = new System.Drawing.Size(66, 17);
        box2.TabIndex = 2;
        box2.Text = "box2";
        box2.UseVisualStyleBackColor = true;
        box1.AutoSize = true;
        box1.Location = new System.Drawing.Point(13, 25);
        box1.Name = "box1";
        box1.Size = new System.Drawing.Size(111, 17);
        box1.TabIndex = 1;
        box1.Text = "box1";
        box1.UseVisualStyleBackColor = true;
        box1.CheckedChanged += box1_CheckedChanged;
        box3.AutoSize = true;
        box3.Location = new System.Drawing.Point(13, 77);
        box3.Name = "box3";
        box3.Size = new System.Drawing.Size(125, 17);
        box3.TabIndex = 0;
        box3.Text = "box3";
        box3.UseVisualStyleBackColor = true;
        box3.CheckedChanged += box3_CheckedChanged;
        groupBox4.Controls.Add(comboDistanceScale);
        groupBox4.Controls.Add(label3);
        groupBox4.Controls.Add(labelDistanceScale);
        groupBox4.Location = new System.Drawing.Point(12, 339);
        groupBox4.Name = "groupBox4";
        groupBox4.Size = new System.Drawing.Size(252, 62);
        groupBox4.TabIndex = 19;
        groupBox4.TabStop = false;
        groupBox4.Text = "groupBox4";
        comboDistanceScale.DropDownStyle = ComboBoxStyle.DropDownList;
        comboDistanceScale.FormattingEnabled = true;
        comboDistanceScale.Items.AddRange(new object[] { "KM", "Scale2", "Scale3", "Scale4" });
        comboDistanceScale.Location = new System.Drawing.Point(162, 26);
        comboDistanceScale.Name = "comboDistanceScale";
        comboDistanceScale.Size = new System.Drawing.Size(48, 21);
        comboDistanceScale.TabIndex = 9;
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(214, 29);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(34, 13);
        label3.TabIndex = 8;
        label3.Text = "label3";
        labelDistanceScale.AutoSize = true;
        labelDistanceScale.Location = new System.Drawing.Point(16, 29);
        labelDistanceScale.Name = "labelDistanceScale";
        labelDistanceScale.Size = new System.Drawing.Size(144, 13);
        labelDistanceScale.TabIndex = 6;
        labelDistanceScale.Text = "labelDistanceScale";
        groupBoxBoxSound.Controls.Add(comboBox2);
        groupBoxBoxSound.Controls.Add(labelText1);
        groupBoxBoxSound.Location = new System.Drawing.Point(12, 83);
        groupBoxBoxSound.Name = "groupBoxBoxSound";
        groupBoxBoxSound.Size = new System.Drawing.Size(252, 56);
        groupBoxBoxSound.TabIndex = 20;
        groupBoxBoxSound.TabStop = false;
        groupBoxBoxSound.Text = "groupBoxBoxSound";
        comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox2.FormattingEnabled = true;
        comboBox2.Items.AddRange(new object[] { "KM", "Unit2", "Unit3" });
        comboBox2.Location = new System.Drawing.Point(87, 23);
        comboBox2.Name = "comboBox2";
        comboBox2.Size = new System.Drawing.Size(115, 21);
        comboBox2.TabIndex = 8;
        labelText1.AutoSize = true;
        labelText1.Location = new System.Drawing.Point(13, 27);
        labelText1.Name = "labelText1";
        labelText1.Size = new System.Drawing.Size(68, 13);
        labelText1.TabIndex = 7;
        labelText1.Text = "label5";
        groupBoxShowSettings.Controls.Add(comboSettingsOutputKmH);
        groupBoxShowSettings.Controls.Add(labelText2);
        groupBoxShowSettings.Location = new System.Drawing.Point(12, 267);
        groupBoxShowSettings.Name = "groupBoxShowSettings";
        groupBoxShowSettings.Size = new System.Drawing.Size(252, 56);
        groupBoxShowSettings.TabIndex = 21;
        groupBoxShowSettings.TabStop = false;
        groupBoxShowSettings.Text = "Text Levels";
        comboSettingsOutputKmH.DropDownStyle = ComboBoxStyle.DropDownList;
        comboSettingsOutputKmH.FormattingEnabled = true;
        comboSettingsOutputKmH.Items.AddRange(new object[] { "KM/H", "Speed2" });
        comboSettingsOutputKmH.Location = new System.Drawing.Point(87, 23);
        comboSettingsOutputKmH.Name = "comboSettingsOutputKmH";
        comboSettingsOutputKmH.Size = new System.Drawing.Size(115, 21);
        comboSettingsOutputKmH.TabIndex = 8;
        labelText2.AutoSize = true;
        labelText2.Location = new System.Drawing.Point(13, 27);
        labelText2.Name = "labelText2";
        labelText2.Size = new System.Drawing.Size(68, 13);
        labelText2.TabIndex = 7;
        labelText2.Text = "label5";
        boxScout.AutoSize = true;
        boxScout.Location = new System.Drawing.Point(13, 207);
        boxScout.Name = "boxScout";
        boxScout.Size = new System.Drawing.Size(129, 17);
        boxScout.TabIndex = 8;
        boxScout.Text = "boxScout";
        boxScout.UseVisualStyleBackColor = true;
        boxSignature.AutoSize = true;
        boxSignature.Location = new System.Drawing.Point(13, 233);
        boxSignature.Name = "boxSignature";
        boxSignature.Size = new System.Drawing.Size(50, 17);
        boxSignature.TabIndex = 9;
        boxSignature.Text = "boxSignature";
        boxSignature.UseVisualStyleBackColor = true;
        AcceptButton = btnSave;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(469, 472);
        ControlBox = false;
        Controls.Add(groupBoxShowSettings);
        Controls.Add(groupBoxBoxSound);
        Controls.Add(groupBox4);
        Controls.Add(groupBox3);
        Controls.Add(groupBox2);
        Controls.Add(groupBoxSelectAnAmmo);
        Controls.Add(groupBoxThermometer);
        Controls.Add(btnCancel);
        Controls.Add(btnSave);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "Settings";
        ShowIcon = false;
        ShowInTaskbar = false;
        SizeGripStyle = SizeGripStyle.Hide;
        StartPosition = FormStartPosition.CenterParent;
        Text = "TextLabel_51wgLHosV8tRg";
        TopMost = true;
        Load += Settings_Load;
        Shown += Settings_Shown;
        groupBoxThermometer.ResumeLayout(false);
        groupBoxSelectAnAmmo.ResumeLayout(false);
        groupBoxSelectAnAmmo.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        groupBox4.ResumeLayout(false);
        groupBox4.PerformLayout();
        groupBoxBoxSound.ResumeLayout(false);
        groupBoxBoxSound.PerformLayout();
        groupBoxShowSettings.ResumeLayout(false);
        groupBoxShowSettings.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
}
