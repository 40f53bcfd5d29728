using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SpdReaderWriterCore;
using SpdReaderWriterGUI;
using SpdReaderWriterGUI.Properties;

public partial class HexSettingsForm : BaseForm {
    /// <summary>
    /// Number of bytes per row taken from settings when ApplySettings runs; it is the value the
    /// group-size combo compares against to decide whether grouping spans a whole row.
    /// </summary>
    private int selectedGroupSize;
    /// <summary>
    /// Cleared to false by ApplySettings once the controls show the saved values.
    /// </summary>
    private bool connectionSettingsChanged;
    /// <summary>
    /// Backing value for ChangeCount; it is unsigned, so the property's callers must not step it
    /// below zero.
    /// </summary>
    private uint changeCount;
    private bool opacitySliding;

    /// <summary>
    /// Static, so it is shared by every instance of the form. HandleFormLoad assigns it, and
    /// ApplySettings formats the copy-format preview text through it.
    /// </summary>
    public static HexViewer PreviewViewer;

    private TabControl mainTabs;
    private TabPage generalTab;
    private TabPage connectionTab;
    private Button resetButton;
    private Button closeButton;
    private CheckBox writeVerifyCheck;
    private CheckBox writeWarningCheck;
    private Button fontButton;
    private Label infoLabel;
    private FontDialog fontDialog;
    private Label statusLabel;
    private ColorDialog colorDialog;
    private CheckBox offsetDecimalCheck;
    private CheckBox ignoreBadCrcCheck;
    private Label colorLabel;
    private GroupBox displayGroup;
    private GroupBox connectionGroup;
    private ToolTip helpToolTip;
    private Button applyButton;
    private CheckBox updateCheckBox;
    private GroupBox logGroup;
    private CheckBox silentCheck;
    private CheckBox ddr4BlockSelectCheck;
    private MenuStrip mainMenu;
    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem editMenuItem;
    private ToolStripMenuItem viewMenuItem;
    private ToolStripMenuItem toolsMenuItem;
    private ToolStripMenuItem helpMenuItem;
    private CheckBox overwriteAllCheck;
    private ComboBox groupSizeCombo;
    private GroupBox hexViewGroup;
    private TextBox nonAsciiPlaceholderBox;
    private Label placeholderLabel;
    private CheckBox checkWpBeforeWriteCheck;
    private ColorDialog textColorDialog;
    private LinkLabel websiteLink;
    private Panel fontPreviewPanel;
    private Panel colorPanel;
    private TabPage logTab;
    private Panel fontPanel;
    private GroupBox spOptionsGroup;
    private CheckBox showVerifyCheck;
    private CheckBox showRswpCheck;
    private CheckBox showScreenShotCheck;
    private GroupBox writeOptionsGroup;
    private CheckBox logAutosizeCheck;
    private CheckBox logCounterCheck;
    private CheckBox logAutoscrollCheck;
    private GroupBox smbusGroup;
    private CheckBox restoreLocationCheck;
    private CheckBox moveOpacityCheck;
    private TrackBar opacityTrack;
    private Label opacityLabel;
    private GroupBox detailsGroupBox;
    private HexViewer hexView;
    private PictureBox fontColorSwatch;
    private PictureBox bgColorSwatch;
    private CheckBox showGridCheck;
    private Label baudLabel;
    private ComboBox copyFormatCombo;
    private ToolStripMenuItem windowMenuItem;
    private Label copyPreviewLabel;
    private Button refreshButton;
    private CheckBox highlightSimilarCheck;
    private TabPage hexViewTab;
    private GroupBox autoConnectGroup;
    private ComboBox autoConnectDeviceCombo;
    private CheckBox autoConnectCheck;
    private GroupBox hexGroup;
    private CheckBox smbusSharedWarningCheck;
    private GroupBox displayOptionsGroup;
    private Label baudRateLabel;
    private ComboBox baudCombo;
    private CheckBox enableRtsCheck;
    private CheckBox enableDtrCheck;
    private Panel hexViewPanel;
    private Label deviceTypeLabel;
    private LinkLabel helpLink;
    private ToolStripMenuItem languageMenuItem;
    private CheckBox showButtonCaptionsCheck;
    private CheckBox verboseCheck;
    private GroupBox logOptionsGroup;
    private CheckBox copyFormattingCheck;
    private ToolStripMenuItem aboutMenuItem;
    private NumericUpDown smbusPciUpDown;
    private Label maxPciLabel;
    private CheckBox showOffsetCheck;
    private CheckBox smbusRswpCheck;
    private NumericUpDown timeoutUpDown;
    private Label smbusPciLabel;

    /// <summary>
    /// Every assignment raises ValueChanged, even when the value does not change. This is why
    /// ApplySettings setting it to 0 still notifies subscribers.
    /// </summary>
    public uint ChangeCount {
        get {
            return changeCount;
        }
        private set {
            changeCount = value;
            RaiseValueChanged(new CountEventArgs { Count = value });
        }
    }

    public event EventHandler ValueChanged;

    protected virtual void RaiseValueChanged(CountEventArgs e) {
        // Copying the delegate to a local before the null check means a handler removed between
        // the check and the call cannot cause a null dereference.
        EventHandler handler = ValueChanged;
        if (handler != null) {
            handler.Invoke(this, e);
        }
    }

    /// <summary>
    /// Increments without a bound. Decrements only when the count is above zero, so an extra
    /// decrement leaves it at 0 instead of wrapping the uint to uint.MaxValue.
    /// </summary>
    public void AdjustChangeCount(bool increment) {
        if (increment) {
            ChangeCount++;
        }
        else if (ChangeCount != 0) {
            ChangeCount--;
        }
    }

    /// <summary>
    /// Holds a reference to Settings.Default, so values read through it are the application's
    /// current settings.
    /// </summary>
    private readonly Settings settings = Settings.Default;

    /// <summary>
    /// These four fields are initialised from the settings when the form is constructed.
    /// ApplySettings refreshes only the font and the background colour later.
    /// </summary>
    private Font hexFont = Settings.Default.hexViewFont;
    private Color hexFontColor = Settings.Default.hexViewFontColor;
    private Color hexBackColor = Settings.Default.hexViewBgColor;
    private char nonAsciiPlaceholder = Settings.Default.textViewNonAsciiPlaceholder;

    /// <summary>
    /// Maps each copy format to its enum description, falling back to "" when there is none.
    /// ApplySettings fills the copy-format combo from the values in the dictionary's enumeration
    /// order, and looks up the combo's current text by the saved format.
    /// </summary>
    private readonly Dictionary<CopyFormat, string> copyFormatNames = new Dictionary<CopyFormat, string> {
        {CopyFormat.SpaceDelimited, Data.GetEnumDescription(CopyFormat.SpaceDelimited) ?? ""},
        {CopyFormat.CommaDelimited, Data.GetEnumDescription(CopyFormat.CommaDelimited) ?? ""},
        {CopyFormat.CommaAndSpaceDelimited, Data.GetEnumDescription(CopyFormat.CommaAndSpaceDelimited) ?? ""},
        {CopyFormat.NonDelimeted, Data.GetEnumDescription(CopyFormat.NonDelimeted) ?? ""},
        {CopyFormat.CByteArray, Data.GetEnumDescription(CopyFormat.CByteArray) ?? ""},
        {CopyFormat.VbByteArray, Data.GetEnumDescription(CopyFormat.VbByteArray) ?? ""},
        {CopyFormat.PascalByteArray, Data.GetEnumDescription(CopyFormat.PascalByteArray) ?? ""},
        {CopyFormat.JavaByteArray, Data.GetEnumDescription(CopyFormat.JavaByteArray) ?? ""}
    };

    /// <summary>
    /// Pairs each check box with the setting value it should show. The values are a snapshot taken
    /// when BindCheckBoxes runs.
    /// </summary>
    private Dictionary<CheckBox, bool> checkBoxStates = new Dictionary<CheckBox, bool>();
    private IContainer components = null;

    public HexSettingsForm() {
        InitializeComponent();
    }

    private void BindCheckBoxes() {
        // Clear is required because the method runs once in HandleFormLoad and again in
        // ApplySettings, and Dictionary.Add throws on a key that is already present.
        checkBoxStates.Clear();
        checkBoxStates.Add(updateCheckBox, settings.updateCheck);
        checkBoxStates.Add(showButtonCaptionsCheck, settings.showButtonCaptions);
        checkBoxStates.Add(showVerifyCheck, settings.showVerifyButton);
        checkBoxStates.Add(showRswpCheck, settings.showRswpButton);
        checkBoxStates.Add(silentCheck, settings.wpSilent);
        checkBoxStates.Add(ddr4BlockSelectCheck, settings.wpDdr4BlockSelect);
        checkBoxStates.Add(checkWpBeforeWriteCheck, settings.writeCheckWpBeforeWrite);
        checkBoxStates.Add(writeVerifyCheck, settings.writeVerify);
        checkBoxStates.Add(overwriteAllCheck, settings.writeOverwriteAllBytes);
        checkBoxStates.Add(writeWarningCheck, settings.writeWarning);
        checkBoxStates.Add(ignoreBadCrcCheck, settings.writeIgnoreBadCrc);
        checkBoxStates.Add(logAutosizeCheck, settings.logAutosizeColumns);
        checkBoxStates.Add(logCounterCheck, settings.logCounter);
        checkBoxStates.Add(logAutoscrollCheck, settings.logAutoscroll);
        checkBoxStates.Add(showScreenShotCheck, settings.showScreenShotButton);
        checkBoxStates.Add(restoreLocationCheck, settings.windowLocationRestore);
        checkBoxStates.Add(moveOpacityCheck, settings.windowMoveOpacity);
        checkBoxStates.Add(showGridCheck, settings.hexViewShowGrid);
        checkBoxStates.Add(highlightSimilarCheck, settings.hexViewHighlightSimilarBytes);
        checkBoxStates.Add(showOffsetCheck, settings.hexViewShowOffset);
        checkBoxStates.Add(offsetDecimalCheck, settings.hexVewOffsetDecimal);
        checkBoxStates.Add(copyFormattingCheck, settings.hexViewCopyFormatting);
        checkBoxStates.Add(smbusRswpCheck, settings.smbusRswpSupport);
        checkBoxStates.Add(smbusSharedWarningCheck, settings.smbusSharedAccessWarning);
        checkBoxStates.Add(autoConnectCheck, settings.autoConnect);
        checkBoxStates.Add(enableDtrCheck, settings.spEnableDtr);
        checkBoxStates.Add(enableRtsCheck, settings.spEnableRts);
    }

    private void LoadFonts() {
        using (InstalledFontCollection fonts = new InstalledFontCollection()) {
            foreach(FontFamily family in fonts.Families) {
                
            }
        }
    }

    private void HandleFormLoad(object sender, EventArgs e)
	{
		// Must run before the loop below, which iterates the check boxes collected here.
		BindCheckBoxes();
		SuspendLayout();
        LoadFonts();
		// For each bound check box, measures the width it has with AutoSize on and empty text,
		// which is roughly the glyph alone. It then moves the box left by the difference from its
		// stored width, for example left 200, width 150, glyph width 17 gives a new Left of 67.
		// Afterwards it restores the original text, AutoSize and height.
		foreach(var keyValuePair in checkBoxStates) {
            CheckBox checkBox = keyValuePair.Key;
			string text = checkBox.Text;
			int width = checkBox.Width;
			int left = checkBox.Left;
			int height = checkBox.Height;
			bool autoSize = checkBox.AutoSize;
			checkBox.AutoSize = true;
			checkBox.Text = "";
			int newWidth = checkBox.Width;
			checkBox.Text = text;
			checkBox.Left = left - width + newWidth;
			checkBox.AutoSize = autoSize;
			checkBox.Height = height;
		}

		ResumeLayout();
		// Rebuilds the parent's colour from R, G and B only, so the track bar gets an opaque back
		// colour even if the parent's colour carries alpha.
		opacityTrack.BackColor = Color.FromArgb(opacityTrack.Parent.BackColor.R, opacityTrack.Parent.BackColor.G, opacityTrack.Parent.BackColor.B);
		// Subscribed on every load. Each later ChangeCount assignment, including the reset in
		// ApplySettings, reaches UpdateCounterLabel.
		ValueChanged += UpdateCounterLabel;
		// Clearing first stops repeated loads from adding duplicate device entries.
		autoConnectDeviceCombo.Items.Clear();
		autoConnectDeviceCombo.Items.Add(DeviceType.Arduino);
		autoConnectDeviceCombo.Items.Add(DeviceType.Smbus);

		// The viewer is created hidden, loaded with Data.SampleBytes and then disposed, while the
		// static field keeps the reference that ApplySettings uses for the copy preview.
		PreviewViewer = new HexViewer {
			Visible = false
		};

		PreviewViewer.LoadBytes(Data.SampleBytes);
		PreviewViewer.Dispose();

		// Runs last, so the check-box layout and combo items above exist before settings are
		// pushed into the controls.
		ApplySettings();
	}

	/// <summary>
	/// Pushes the saved settings into every control and resets the change tracking. It is called at
	/// the end of HandleFormLoad and rebinds the check boxes so they show the current saved values,
	/// not an earlier snapshot.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplySettings() {
		mainTabs.SelectedIndex = settings.settingsLastTab;

		BindCheckBoxes();
		foreach(KeyValuePair<CheckBox, bool> keyValuePair in checkBoxStates)
			keyValuePair.Key.Checked = keyValuePair.Value;

		hexFont = settings.hexViewFont;
		// The caption uses the font size rounded to a whole number in the current culture, so a
		// size of 9.75 shows as 10.
		fontButton.Text = string.Format(Multilingual.FontCaptionFormat, settings.hexViewFont.Name, Math.Round(settings.hexViewFont.Size).ToString(CultureInfo.CurrentCulture), settings.hexViewFont.Style);
		fontDialog.Font = hexFont;

        hexBackColor = settings.hexViewBgColor;
		bgColorSwatch.BackColor = settings.hexViewBgColor;
		fontDialog.Color = hexFontColor;
        fontColorSwatch.BackColor = settings.hexViewFontColor;

        nonAsciiPlaceholderBox.Text = settings.textViewNonAsciiPlaceholder.ToString();

        selectedGroupSize = settings.hexViewBytesPerRow;
        // When the grouping equals the row length, the localised whole-row item is shown, for
        // example 16 and 16. Otherwise the group size appears as a number, for example "4".
        groupSizeCombo.Text = settings.hexViewGroupBytes == settings.hexViewBytesPerRow ? Multilingual.WholeRowItem : settings.hexViewGroupBytes.ToString();
		
		copyFormatCombo.Items.Clear();
        foreach(string formatName in copyFormatNames.Values)
            copyFormatCombo.Items.Add(formatName);
		copyFormatCombo.Text = copyFormatNames[settings.hexViewCopyFormat];

		baudCombo.Items.Clear();
		// The baud combo lists the rates from Arduino.BaudRates, and its text is then set to the
		// saved rate.
		int[] baudRates = SpdReaderWriterCore.Arduino.BaudRates;
		for(int i = 0; i < baudRates.Length; i++) {
            int baudRate = baudRates[i];
            baudCombo.Items.Add(baudRate);
		}

		baudCombo.Text = settings.spBaudRate.ToString();
		copyPreviewLabel.Text = PreviewViewer.FormatBytes(settings.hexViewCopyFormat, settings.hexViewCopyFormatting);
		
		// Widens or narrows the combo to its preferred size after its items are replaced.
		copyFormatCombo.Width = copyFormatCombo.GetPreferredSize(copyFormatCombo.Size).Width;
		autoConnectDeviceCombo.Text = settings.autoConnectDeviceType.ToString();

        // Gives the local hex view a short consecutive byte sequence from Data.ConsecutiveArray to
        // render as its preview.
        hexView.LoadBytes(Data.ConsecutiveArray<byte>(0, 10));
		hexView.Refresh();

		// Reset only after all controls reflect the saved settings, so the form starts with no
		// pending changes and the counter label receives 0.
		connectionSettingsChanged = false;
		ChangeCount = 0;
		// The device choice is editable only while auto-connect is enabled in the saved settings.
		autoConnectDeviceCombo.Enabled = settings.autoConnect;
		timeoutUpDown.Value = settings.smbusStatusTimeout;
		smbusPciUpDown.Value = settings.smbusMaxPci;
		// Full opacity is restored before the opacity controls are set.
		Opacity = 1.0;
		opacityTrack.Enabled = settings.windowMoveOpacity;
		opacityLabel.Enabled = settings.windowMoveOpacity;
		// TrackBar.Value throws if the saved value lies outside the track bar's Minimum to Maximum
		// range.
		opacityTrack.Value = settings.windowMoveOpacityValue;

		// The hex-view specific settings are applied last, after the shared controls are filled.
		ApplyHexViewSettings();
	}
}
