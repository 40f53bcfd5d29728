/*
 * Copies the settings form's control states into the shared settings object, saves it, and handles
 * the form's buttons, pickers and checkbox events. Change handlers compare a control's value with
 * its stored setting, turn the related control red when they differ and pass that same flag to
 * AdjustChangeCount. Font and colour pickers keep their choices in the hexFont, hexFontColor and
 * hexBackColor fields, check the contrast, then show the result in the hexView preview through
 * ApplyHexViewSettings. Those choices reach settings only when SaveSettings(true) runs, which also
 * zeroes ChangeCount and clears the red marks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SpdReaderWriterGUI;
using SpdReaderWriterGUI.Properties;

public partial class HexSettingsForm : BaseForm
{
    /// <summary>
    /// With save false the form closes and nothing is written. With save true every control is read
    /// into settings before a single settings.Save(), and the form stays open.
    /// </summary>
    private void SaveSettings(bool save)
    {
        if (!save)
        {
            Close();
            return;
        }

        settings.logCounter = logCounterCheck.Checked;
        settings.logAutosizeColumns = logAutosizeCheck.Checked;
        settings.logAutoscroll = logAutoscrollCheck.Checked;

        settings.autoConnect = autoConnectCheck.Checked;
        // Any combo text other than the Arduino name, including empty text, maps to Smbus.
        settings.autoConnectDeviceType = autoConnectDeviceCombo.Text == DeviceType.Arduino.ToString() ? DeviceType.Arduino : DeviceType.Smbus;
        // NumericUpDown.Value is a decimal, so these casts drop any fraction.
        settings.smbusMaxPci = (ushort)smbusPciUpDown.Value;
        settings.smbusStatusTimeout = (uint)timeoutUpDown.Value;
        settings.smbusRswpSupport = smbusRswpCheck.Checked;
        settings.smbusSharedAccessWarning = smbusSharedWarningCheck.Checked;

        settings.wpDdr4BlockSelect = ddr4BlockSelectCheck.Checked;

        settings.writeWarning = writeWarningCheck.Checked;
        settings.writeIgnoreBadCrc = ignoreBadCrcCheck.Checked;
        settings.writeVerify = writeVerifyCheck.Checked;
        settings.writeCheckWpBeforeWrite = checkWpBeforeWriteCheck.Checked;
        settings.wpSilent = silentCheck.Checked;
        settings.writeOverwriteAllBytes = overwriteAllCheck.Checked;

        // int.Parse throws a FormatException on non-numeric text; ValidateBaudRate puts the stored
        // rate back into the combo when parsing fails.
        settings.spBaudRate = int.Parse(baudCombo.Text);
        settings.spEnableDtr = enableDtrCheck.Checked;
        settings.spEnableRts = enableRtsCheck.Checked;

        settings.hexViewShowGrid = showGridCheck.Checked;
        settings.hexVewOffsetDecimal = offsetDecimalCheck.Checked;
        int groupSize;
        // For example, "8" stores 8; text that is not a number stores the current
        // hexViewBytesPerRow value instead.
        settings.hexViewGroupBytes = int.TryParse(groupSizeCombo.Text, out groupSize) ? groupSize : settings.hexViewBytesPerRow;
        settings.hexViewShowOffset = showOffsetCheck.Checked;
        settings.hexViewCopyFormatting = copyFormattingCheck.Checked;
        // First throws InvalidOperationException if no entry's name equals the combo text.
        settings.hexViewCopyFormat = copyFormatNames.First(IsSelectedCopyFormat).Key;
        settings.showVerifyButton = showVerifyCheck.Checked;
        settings.showRswpButton = showRswpCheck.Checked;
        settings.showScreenShotButton = showScreenShotCheck.Checked;
        settings.showButtonCaptions = showButtonCaptionsCheck.Checked;
        settings.hexViewHighlightSimilarBytes = highlightSimilarCheck.Checked;

        // Only a one-character entry is accepted; empty or longer text keeps the previous
        // placeholder.
        settings.textViewNonAsciiPlaceholder = nonAsciiPlaceholderBox.Text.Length == 1 ? nonAsciiPlaceholderBox.Text[0] : settings.textViewNonAsciiPlaceholder;

        // The form fields, not the dialogs, hold the chosen font and colours.
        settings.hexViewFont = hexFont;
        settings.hexViewFontColor = hexFontColor;
        settings.hexViewBgColor = hexBackColor;

        settings.windowMoveOpacity = moveOpacityCheck.Checked;
        settings.windowMoveOpacityValue = opacityTrack.Value;

        settings.updateCheck = updateCheckBox.Checked;
        settings.windowLocationRestore = restoreLocationCheck.Checked;

        settings.settingsLastTab = mainTabs.SelectedIndex;

        settings.Save();
        // Zeroed because the stored values now match the controls.
        ChangeCount = 0;

        if (connectionSettingsChanged)
        {
            // ValidateBaudRate sets this flag after a valid baud entry, and it is not cleared
            // here, so later saves set DebugEnabled again.
            MainForm.DebugEnabled = true;
        }

        ResetControlColors();
    }

    /// <summary>
    /// The copy format whose name the combo shows.
    /// </summary>
    private bool IsSelectedCopyFormat(KeyValuePair<CopyFormat, string> format)
    {
        // Exact, case-sensitive string comparison.
        return format.Value == copyFormatCombo.Text;
    }

    /// <summary>
    /// Walks tabs, then panels, then group boxes, then controls, and resets each control's
    /// ForeColor to clear the red marks. HexViewer controls are skipped so the preview keeps the
    /// chosen font colour. The foreach casts expect every tab child to be a Panel and every panel
    /// child to be a GroupBox.
    /// </summary>
    private void ResetControlColors()
    {
        foreach (TabPage tab in mainTabs.Controls)
        {
            foreach (Panel panel in tab.Controls)
            {
                foreach (GroupBox group in panel.Controls)
                {
                    foreach (Control control in group.Controls)
                    {
                        if (control.GetType() != typeof(HexViewer))
                        {
                            control.ResetForeColor();
                        }
                    }
                }
            }
        }
    }

    Color GetStatusColor(bool nonDefault)
    {
        // Red marks a value that differs from its stored setting.
        return nonDefault ? Color.Red : SystemColors.ControlText;
    }

    void UpdateCounterLabel(object sender, EventArgs e)
    {
        // Two or more changes use the plural text, and fewer use the singular one; at zero the
        // label is hidden below anyway.
        deviceTypeLabel.Text = ChangeCount > 1 ? string.Format(Lang.Get("fwUpdateDownloadCount"),
            ChangeCount) : string.Format(Lang.Get("fwUpdateDownloadCountOne"), ChangeCount);
        helpLink.Visible = deviceTypeLabel.Visible = ChangeCount > 0;
        // Uses the label's width after the new text, so it must follow the text update.
        helpLink.Left = deviceTypeLabel.Left + deviceTypeLabel.Width + deviceTypeLabel.Margin.Left;
        deviceTypeLabel.ForeColor = GetStatusColor(true);
    }

    void OnCancelClicked(object sender, EventArgs e)
    {
        SaveSettings(false);
    }

    void ChooseHexViewFont(object sender, EventArgs e)
    {
        // If the dialog is cancelled, hexFont stays as it was, but the comparison and preview
        // below still run.
        if (fontDialog.ShowDialog() == DialogResult.OK)
        {
            hexFont = fontDialog.Font;
            fontButton.Text = string.Format("{0}, {1}, {2}", hexFont.Name,
                Math.Round((double)hexFont.Size).ToString(CultureInfo.InvariantCulture), hexFont.Style);
        }

        infoLabel.ForeColor = GetStatusColor(hexFont != settings.hexViewFont);
        AdjustChangeCount(hexFont != settings.hexViewFont);

        // Opens the dialog on the current choice next time.
        fontDialog.Font = hexFont;
        CheckColorContrast();
        ApplyHexViewSettings();
    }

    void ChooseBackColor(object sender, EventArgs e)
    {
        // The dialog opens on the current colour; Cancel returns before anything changes.
        colorDialog.Color = hexBackColor;

        if (colorDialog.ShowDialog() == DialogResult.Cancel)
        {
            return;
        }

        hexBackColor = colorDialog.Color;
        bgColorSwatch.BackColor = hexBackColor;

        statusLabel.ForeColor = GetStatusColor(hexBackColor != settings.hexViewBgColor);
        AdjustChangeCount(hexBackColor != settings.hexViewBgColor);

        CheckColorContrast();
        ApplyHexViewSettings();
    }

    /// <summary>
    /// Shows the pending choices in the preview without touching settings.
    /// </summary>
    void ApplyHexViewSettings()
    {
        hexView.Font = hexFont;
        hexView.ForeColor = hexFontColor;
        hexView.BackColor = hexBackColor;
        hexView.NonAsciiPlaceholder = nonAsciiPlaceholder;
        hexView.GroupSize = selectedGroupSize;
        hexView.OffsetFormat = offsetDecimalCheck.Checked ? NumberBase.Decimal : NumberBase.Hexadecimal;
        hexView.ShowContentGrid = showGridCheck.Checked;
        hexView.ShowOffsetPanel = showOffsetCheck.Checked;
    }

    /// <summary>
    /// Identical colours give a warning and an early return. Otherwise an information box appears
    /// when every RGB channel differs by less than 3: (10,10,10) against (12,11,10) gives gaps of
    /// 2, 1 and 0 and shows it, while a gap of 3 in any channel does not.
    /// </summary>
    void CheckColorContrast()
    {
        byte requiredContrast = 3;

        if (hexFontColor == hexBackColor)
        {
            Dialogs.Show(Lang.Get("hexViewForegroundSameAsBackgroundTitle"),
            Lang.Get("hexViewForegroundSameAsBackgroundMsg"), MessageButtons.OK, MessageIcon.Warning);

            return;
        }

        bool smallContrast = Math.Abs(hexFontColor.R - hexBackColor.R) < requiredContrast &&
            Math.Abs(hexFontColor.G - hexBackColor.G) < requiredContrast &&
            Math.Abs(hexFontColor.B - hexBackColor.B) < requiredContrast;

        if (smallContrast)
        {
            Dialogs.Show(Lang.Get("hexViewForegroundSmallContrastTitle"),
            Lang.Get("hexViewForegroundSmallContrastMsg"), MessageButtons.OK, MessageIcon.Information);
        }
    }

    void OnSaveClicked(object sender, EventArgs e)
    {
        SaveSettings(true);
    }

    void OnCloseClicked(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Saves right away, apart from the Save button, so the last tab is remembered even when other
    /// edits are not saved.
    /// </summary>
    void SaveLastTab(object sender, EventArgs e)
    {
        settings.settingsLastTab = mainTabs.SelectedIndex;
        settings.Save();
    }

    void OnDefaultsClicked(object sender, EventArgs e)
    {
        ConfirmResetSettings();
    }

    void OnApplyClicked(object sender, EventArgs e)
    {
        SaveSettings(true);
    }

    void ToggleWindowOpacity(object sender, EventArgs e)
    {
        // Flips the help menu check and turns tool tips on or off to match it.
        helpMenuItem.Checked = !helpMenuItem.Checked;
        helpToolTip.Active = helpMenuItem.Checked;
    }

    void OnFontPicked(object sender, EventArgs e)
    {
        // Takes the dialog's font without the label, change-count or preview updates that
        // ChooseHexViewFont does.
        hexFont = fontDialog.Font;
    }

    void ValidateBaudRate(object sender, EventArgs e)
    {
        int baudRate;
        // On text that cannot be parsed, a warning is shown, the stored rate is restored in
        // invariant format, and connectionSettingsChanged is left unchanged.
        if (!int.TryParse(baudCombo.Text, out baudRate))
        {
            Dialogs.Show("Baud rate", "Invalid baud rate value.", MessageButtons.OK, MessageIcon.Warning);
            baudCombo.Text = settings.spBaudRate.ToString(NumberFormatInfo.InvariantInfo);
            return;
        }

        connectionSettingsChanged = true;
    }

    void ChooseFontColor(object sender, EventArgs e)
    {
        textColorDialog.Color = hexFontColor;

        // Any result other than OK, not only Cancel, leaves the colour unchanged.
        if (textColorDialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        hexFontColor = textColorDialog.Color;
        fontColorSwatch.BackColor = hexFontColor;

        hexFontColor = ((PictureBox)sender).BackColor;

        infoLabel.ForeColor = GetStatusColor(hexFontColor != settings.hexViewFontColor);
        AdjustChangeCount(hexFontColor != settings.hexViewFontColor);

        CheckColorContrast();
        ApplyHexViewSettings();
    }

    void OpenProjectLink(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Process.Start("https://project.example/");
    }

    /// <summary>
    /// Each checkbox handler below turns its sender red when its state differs from the stored
    /// setting and passes that same flag to AdjustChangeCount.
    /// </summary>
    void OnLogAutoscrollChanged(object sender, EventArgs e)
    {
        ((CheckBox)sender).ForeColor = GetStatusColor(!(settings.logAutoscroll ==
            ((CheckBox)sender).Checked));
        AdjustChangeCount(!(settings.logAutoscroll == ((CheckBox)sender).Checked));
    }

    /// <summary>
    /// Same comparison, against writeCheckWpBeforeWrite.
    /// </summary>
    void OnCheckWpChanged(object sender, EventArgs e)
    {
        ((CheckBox)sender).ForeColor = GetStatusColor(!(settings.writeCheckWpBeforeWrite ==
            ((CheckBox)sender).Checked));
        AdjustChangeCount(!(settings.writeCheckWpBeforeWrite == ((CheckBox)sender).Checked));
    }

    void OnWriteWarningChanged(object sender, EventArgs e)
    {
        ((CheckBox)sender).ForeColor = GetStatusColor(!(settings.writeWarning ==
            ((CheckBox)sender).Checked));
        AdjustChangeCount(!(settings.writeWarning == ((CheckBox)sender).Checked));
    }

    void OnWriteVerifyChanged(object sender, EventArgs e)
    {
        ((CheckBox)sender).ForeColor = GetStatusColor(!(settings.writeVerify ==
            ((CheckBox)sender).Checked));
        AdjustChangeCount(!(settings.writeVerify == ((CheckBox)sender).Checked));
    }

    /// <summary>
    /// Same comparison, against writeOverwriteAllBytes.
    /// </summary>
    void OnOverwriteAllChanged(object sender, EventArgs e)
    {
        ((CheckBox)sender).ForeColor = GetStatusColor(!(settings.writeOverwriteAllBytes ==
            ((CheckBox)sender).Checked));
        AdjustChangeCount(!(settings.writeOverwriteAllBytes == ((CheckBox)sender).Checked));
    }

    /// <summary>
    /// Same comparison, against writeIgnoreBadCrc.
    /// </summary>
    void OnIgnoreBadCrcChanged(object sender, EventArgs e)
    {
        ((CheckBox)sender).ForeColor = GetStatusColor(!(settings.writeIgnoreBadCrc ==
            ((CheckBox)sender).Checked));
        AdjustChangeCount(!(settings.writeIgnoreBadCrc == ((CheckBox)sender).Checked));
    }
}
