/*
 * Event handlers for a settings form that track, control by control, how the edited values differ
 * from the saved settings object. Most handlers compute a "differs from saved" flag and pass it
 * both to GetStatusColor, which colours a control or label, and to AdjustChangeCount. Some
 * handlers also push the new value into the hexView preview at once, either by setting a hexView
 * property or through ApplyHexViewSettings. The serial handlers for DTR, RTS and baud rate also
 * raise connectionSettingsChanged. The opacity handlers share the opacitySliding field to preview
 * window transparency during a slider drag, and the reset path overwrites, saves and reloads the
 * settings before reapplying them.
 */
using SpdReaderWriterGUI;
using System;
using System.Windows.Forms;
using SpdReaderWriterGUI.Properties;
using System.Linq;

public partial class HexSettingsForm : BaseForm
{
    private void OnDdr4BlockSelectChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      // !(saved == Checked) is true when the box no longer matches the stored value. The same flag
      // is passed to both calls, and most CheckBox handlers below follow this pattern.
      cb.ForeColor = GetStatusColor(!(settings.wpDdr4BlockSelect == cb.Checked));
      AdjustChangeCount(!(settings.wpDdr4BlockSelect == cb.Checked));
    }

    private void OnSilentModeChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.wpSilent == cb.Checked));
      AdjustChangeCount(!(settings.wpSilent == cb.Checked));
    }

    private void OnEnableDtrChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.spEnableDtr == cb.Checked));
      // The flag is set on every toggle, even one back to the saved value, and nothing in this
      // file clears it.
      connectionSettingsChanged = true;
      AdjustChangeCount(!(settings.spEnableDtr == cb.Checked));
    }

    private void OnEnableRtsChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.spEnableRts == cb.Checked));
      connectionSettingsChanged = true;
      AdjustChangeCount(!(settings.spEnableRts == cb.Checked));
    }

    private void OnUpdateCheckChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.updateCheck == cb.Checked));
      AdjustChangeCount(!(settings.updateCheck == cb.Checked));
    }

    private void OnLogAutosizeColumnsChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.logAutosizeColumns == cb.Checked));
      AdjustChangeCount(!(settings.logAutosizeColumns == cb.Checked));
    }

    private void OnLogCounterChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.logCounter == cb.Checked));
      AdjustChangeCount(!(settings.logCounter == cb.Checked));
    }

    private void OnWindowLocationRestoreChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.windowLocationRestore == cb.Checked));
      AdjustChangeCount(!(settings.windowLocationRestore == cb.Checked));
    }

    private void OnOffsetDecimalChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.hexVewOffsetDecimal == cb.Checked));
      // The preview offset column switches immediately, before anything is saved.
      hexView.OffsetFormat = cb.Checked ? NumberBase.Decimal : NumberBase.Hexadecimal;
      AdjustChangeCount(!(settings.hexVewOffsetDecimal == cb.Checked));
    }

    private void OnNonAsciiPlaceholderChanged(object sender, EventArgs e) {
        placeholderLabel.ForeColor = GetStatusColor(settings.textViewNonAsciiPlaceholder.ToString() != nonAsciiPlaceholderBox.Text);
        // Anything other than exactly one character, including an empty box or pasted text, falls
        // back to '.' for the preview, while the colour and change count still compare the raw text
        // with the saved character.
        nonAsciiPlaceholder = nonAsciiPlaceholderBox.Text.Length == 1 ? nonAsciiPlaceholderBox.Text[0] : '.';
        ApplyHexViewSettings();
        AdjustChangeCount(settings.textViewNonAsciiPlaceholder.ToString() != nonAsciiPlaceholderBox.Text);
    }

    private void OnPlaceholderEnter(object sender, EventArgs e) {
        // Selecting the whole text on focus lets the next keystroke replace the single character
        // instead of adding a second one.
        nonAsciiPlaceholderBox.SelectionStart = 0;
        nonAsciiPlaceholderBox.SelectionLength = nonAsciiPlaceholderBox.Text.Length;
    }

    private void OnShowVerifyButtonChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.showVerifyButton == cb.Checked));
      AdjustChangeCount(!(settings.showVerifyButton == cb.Checked));
    }

    private void OnShowRswpButtonChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.showRswpButton == cb.Checked));
      AdjustChangeCount(!(settings.showRswpButton == cb.Checked));
    }

    private void OnShowScreenShotButtonChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.showScreenShotButton == cb.Checked));
      AdjustChangeCount(!(settings.showScreenShotButton == cb.Checked));
    }

    private void OnGroupSizeChanged(object sender, EventArgs e) {
      // The combo item Multilingual.WholeRowItem stands for the saved row width; any other text must parse
      // as an integer, and a non-numeric entry throws here because this handler has no try block.
      selectedGroupSize = groupSizeCombo.Text != Multilingual.WholeRowItem ? Int32.Parse(groupSizeCombo.Text) : settings.hexViewBytesPerRow;
      // The combo holds the group size (selectedGroupSize feeds hexView.GroupSize), so the colour
      // and change count compare it with hexViewGroupBytes.
      colorLabel.ForeColor = GetStatusColor(!(settings.hexViewGroupBytes == selectedGroupSize));
      // Worked example: choosing the whole-row item while hexViewBytesPerRow is 16 gives
      // selectedGroupSize 16, which is then compared with hexViewGroupBytes.
      ApplyHexViewSettings();
      AdjustChangeCount(!(settings.hexViewGroupBytes == selectedGroupSize));
    }

    private void OnBaudRateChanged(object sender, EventArgs e) {
      // The baud combo can hold text that Int32.Parse rejects; the exception is swallowed, so
      // colour and change count keep their previous state until a valid number is entered.
      try {
        // The text is parsed twice, once for the colour and once for the count. If the first parse
        // fails, neither the flag nor the count is touched.
        baudRateLabel.ForeColor = GetStatusColor(!(settings.spBaudRate == Int32.Parse(baudCombo.Text)));
        connectionSettingsChanged = true;
        AdjustChangeCount(!(settings.spBaudRate == Int32.Parse(baudCombo.Text)));
      }
      catch {}
    }

    private void OnSharedAccessWarningChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.smbusSharedAccessWarning == cb.Checked));
      AdjustChangeCount(!(settings.smbusSharedAccessWarning == cb.Checked));
    }

    private void OnOpacityValueChanged(object sender, EventArgs e) {
      // Worked example: a slider value of 75 shows "75%". The cast to float before dividing avoids
      // integer division, which would give 0 for every value below 100.
      opacityLabel.Text = opacityTrack.Value + "%";
      opacityLabel.ForeColor = GetStatusColor(!(settings.windowMoveOpacityValue == opacityTrack.Value));
      // Opacity stays 1 unless aboutMenuItem is checked and opacitySliding is true.
      Opacity = !aboutMenuItem.Checked || !opacitySliding ? 1 : (float)opacityTrack.Value / 100;
      AdjustChangeCount(!(settings.windowMoveOpacityValue == opacityTrack.Value));
    }

    private void OnOpacityMouseDown(object sender, MouseEventArgs e) {
      // opacitySliding marks the mouse button as down on the slider, so OnOpacityValueChanged previews
      // transparency only during a drag.
      opacitySliding = true;
      // Transparency is applied on press as well, so the preview appears before the first value
      // change.
      if (aboutMenuItem.Checked)
        Opacity = (float)opacityTrack.Value / 100;
    }

    private void OnOpacityMouseUp(object sender, MouseEventArgs e) {
      opacitySliding = false;
      // Releasing the mouse restores full opacity whatever the slider value.
      Opacity = 1;
    }

    /// <summary>
    /// Focus entering or leaving the slider also forces full opacity, so a drag that loses focus
    /// cannot leave the window translucent.
    /// </summary>
    private void ResetOpacityOnEnter(object sender, EventArgs e) { Opacity = 1; }
    private void ResetOpacityOnLeave(object sender, EventArgs e) { Opacity = 1; }

    private void OnMoveOpacityToggled(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.windowMoveOpacity == cb.Checked));
      // The chained assignment enables or disables both the slider and its label together with the
      // checkbox.
      opacityTrack.Enabled = opacityLabel.Enabled = moveOpacityCheck.Checked;
      AdjustChangeCount(!(settings.windowMoveOpacity == cb.Checked));
    }

    private void OnCopyFormatChanged(object sender, EventArgs e) {
      // copyFormatNames maps each format key to its display text. The saved key is looked up to
      // get the text it should show.
      baudLabel.ForeColor = GetStatusColor(copyFormatCombo.Text != copyFormatNames[settings.hexViewCopyFormat]);
      // The reverse lookup uses First, which throws InvalidOperationException if the combo text
      // matches no value. The preview pairs the chosen format with the saved
      // hexViewCopyFormatting, not the current checkbox state.
      copyPreviewLabel.Text = PreviewViewer.FormatBytes(copyFormatNames.First(pair => pair.Value == copyFormatCombo.Text).Key, settings.hexViewCopyFormatting);
      AdjustChangeCount(copyFormatCombo.Text != copyFormatNames[settings.hexViewCopyFormat]);
    }

    private void OnShowGridChanged(object sender, EventArgs e) {
      showGridCheck.ForeColor = GetStatusColor(showGridCheck.Checked != settings.hexViewShowGrid);
      // The grid is shown or hidden in the preview at once.
      hexView.ShowContentGrid = showGridCheck.Checked;
      AdjustChangeCount(showGridCheck.Checked != settings.hexViewShowGrid);
    }

    private void OnDetailsMenuChecked(object sender, EventArgs e) { detailsGroupBox.Visible = ((ToolStripMenuItem)sender).Checked; }

    private void OnResetSettingsClicked(object sender, EventArgs e) { ConfirmResetSettings(); }
    private void ConfirmResetSettings() {
      // Only Yes proceeds; No and Cancel both leave everything untouched.
      if (Dialogs.ShowMessage("Reset the settings?", "Warning", MessageButtons.YesNoCancel, MessageIcon.Question) == DialogOutcome.Yes) {
        // connectionSettingsChanged is set before the reset, as the DTR, RTS and baud handlers
        // also do.
        connectionSettingsChanged = true;
        // ResetSettings persists the defaults before ApplySettings pushes them back into the
        // controls.
        ResetSettings();
        Dialogs.ShowMessage("Confirm to restore all settings to their default values.", "", MessageButtons.OK, MessageIcon.Information);
        ApplySettings();
      }
    }

    public void ResetSettings() {
      // Reset is followed by Save so the defaults are written, then by Reload so the object
      // rereads the persisted values.
      settings.Reset();
      settings.Save();
      settings.Reload();
      // hexFontColor is taken again from the reloaded settings, since it is kept in a separate
      // field that OnFontColorPicked updates.
      hexFontColor = settings.hexViewFontColor;
    }

    private void OnHighlightSimilarBytesChanged(object sender, EventArgs e) {
      // The preview is updated before the colour and count, directly from the checkbox state.
      hexView.HighlightSimilarBytes = ((CheckBox)sender).Checked;
      ((CheckBox)sender).ForeColor = GetStatusColor(((CheckBox)sender).Checked != settings.hexViewHighlightSimilarBytes);
      AdjustChangeCount(((CheckBox)sender).Checked != settings.hexViewHighlightSimilarBytes);
    }

    private void OnAutoConnectCheckChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      // The device combo is usable only while auto-connect is ticked.
      autoConnectDeviceCombo.Enabled = autoConnectCheck.Checked;
      cb.ForeColor = GetStatusColor(cb.Checked != settings.autoConnect);
      AdjustChangeCount(cb.Checked != settings.autoConnect);
    }

    private void OnAutoConnectDeviceSelectionChanged(object sender, EventArgs e) {
      // If the auto-connect checkbox differs from the saved flag, the result is true whatever
      // device is chosen. Otherwise the combo text is compared with the saved device type's
      // string. Example: saved true, box ticked, saved type shown, so changed is false.
      bool changed = settings.autoConnect == autoConnectCheck.Checked ? ((ComboBox)sender).Text != settings.autoConnectDeviceType.ToString() : true;
      autoConnectCheck.ForeColor = GetStatusColor(changed);
      AdjustChangeCount(changed);
    }

    private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      if (Dialogs.ShowMessage("Restore SPDWriteGUI to its default position and size?", "Confirm", MessageButtons.YesNo, MessageIcon.Question) == DialogOutcome.Yes) {
        // The hex view, control colours and settings are reapplied in this order, and then the
        // form is repainted.
        ApplyHexViewSettings();
        ResetControlColors();
        ApplySettings();
        Refresh();
      }
    }

    /// <summary>
    /// The picked colour is only stored in the field; this handler updates neither a status colour
    /// nor the change count.
    /// </summary>
    private void OnFontColorPicked(object sender, EventArgs e) { hexFontColor = ((PictureBox)sender).BackColor; }

    private void OnPreviewMenuChecked(object sender, EventArgs e) {
      // Toggles only the visibility of the copy preview.
      copyPreviewLabel.Visible = ((ToolStripMenuItem)sender).Checked;
    }

    private void OnShowButtonCaptionsChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(settings.showButtonCaptions == cb.Checked));
      AdjustChangeCount(!(settings.showButtonCaptions == cb.Checked));
    }

    /// <summary>
    /// An empty handler for events that need no action.
    /// </summary>
    private void OnNoOp(object sender, EventArgs e) {}

    private void OnCopyFormattingChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(cb.Checked == settings.hexViewCopyFormatting));
      AdjustChangeCount(!(cb.Checked == settings.hexViewCopyFormatting));
    }

    private void OnMaxPciChanged(object sender, EventArgs e) {
      var upDown = (NumericUpDown)sender;
      // The integer setting is cast to decimal to compare with NumericUpDown.Value. For example, a
      // saved value of 4 equals 4.0 and counts as unchanged.
      maxPciLabel.ForeColor = GetStatusColor((decimal)settings.smbusMaxPci != upDown.Value);
      AdjustChangeCount((decimal)settings.smbusMaxPci != upDown.Value);
    }

    private void OnShowOffsetChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(cb.Checked == settings.hexViewShowOffset));
      hexView.ShowOffsetPanel = cb.Checked;
      AdjustChangeCount(!(cb.Checked == settings.hexViewShowOffset));
    }

    private void OnRswpSupportChanged(object sender, EventArgs e) {
      var cb = (CheckBox)sender;
      cb.ForeColor = GetStatusColor(!(cb.Checked == settings.smbusRswpSupport));
      AdjustChangeCount(!(cb.Checked == settings.smbusRswpSupport));
    }

    private void OnStatusTimeoutChanged(object sender, EventArgs e) {
      var upDown = (NumericUpDown)sender;
      // Same decimal comparison as OnMaxPciChanged, against the saved status timeout.
      smbusPciLabel.ForeColor = GetStatusColor((decimal)settings.smbusStatusTimeout != upDown.Value);
      AdjustChangeCount((decimal)settings.smbusStatusTimeout != upDown.Value);
    }

    protected override void Dispose(bool disposing) {
      // Designer components are released only on explicit disposal, not from a finalizer path.
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }
}
