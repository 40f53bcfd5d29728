/*
 * Event handlers for the form's hex view. Several selection and refresh events all lead to one
 * offset-selection routine, which moves the view's position and shows the edited bytes when the
 * position changes, then redraws the view and scrolls the row into view. A mouse click can open a
 * go-to-offset prompt, and closing the form detaches its idle and data-change handlers.
 */
using System;
using System.Windows.Forms;

public partial class MainForm : BaseForm
{
	private void GoToOffset()
	{
		// Does nothing unless the edit tab is active and bytes are loaded. The prompt's upper
		// bound is the last valid index, so 100 bytes allow 0 to 99, and the current position is
		// the default.
		if (mainTabs.SelectedTab != editTab) {
			return;
		}
		if (hexView.GetSourceBytes() == null || hexView.GetSourceBytes().Length == 0) {
			return;
		}
		// The last argument asks for hexadecimal entry unless the decimal-offset setting is on.
		int offset = SettingsDialog.PromptValue(hexView.GetSourceBytes().Length - 1, Module.KjQ<string>(-1125254799), Module.KjQ<string>(-1125254840), hexView.CurrentPosition, !AppState.Settings.hexVewOffsetDecimal);
		if (SettingsDialog.Result == DialogOutcome.Ok) {
			hexView.TrySetPosition(offset);
			hexView.EnsureRowVisible();
		}
	}

	private void OnPreviewTick(object sender, EventArgs e)
	{
	}

	private void OnIdleNoop(object sender, EventArgs e)
	{
	}

	private void ShowContextMenu(object sender, EventArgs e)
	{
		contextMenu.Show(Cursor.Position);
	}

	private void OnHexViewUpdate(object sender, EventArgs e)
	{
		hexView.Redo();
	}

	private void OnTabChanged2(object sender, EventArgs e)
	{
		SelectOffset(((ChangeEventArgs)e).Offset);
	}

	private void OnSelectionChanged(object sender, EventArgs e)
	{
		SelectOffset(((ChangeEventArgs)e).Offset);
	}

	private void SelectOffset(int offset)
	{
		// Only a real position change reloads the edited-bytes display. Redrawing and scrolling
		// happen every time, so the refresh handlers pass the current position just to repaint.
		if (hexView.CurrentPosition != offset) {
			hexView.TrySetPosition(offset);
			ShowEditedBytes(hexView.GetEditedBytes());
		}
		hexView.Refresh();
		hexView.EnsureRowVisible();
	}

	private void RefreshSelection(object sender, EventArgs e)
	{
		SelectOffset(hexView.CurrentPosition);
	}

	private void OnViewRefresh(object sender, EventArgs e)
	{
		SelectOffset(hexView.CurrentPosition);
	}

	private void OnMenuItemClicked(object sender, EventArgs e)
	{
		EnableSubItems((ToolStripMenuItem)sender);
	}

	private void OnCopyClicked(object sender, EventArgs e)
	{
		hexView.GoBack();
	}

	private void OnPasteClicked(object sender, EventArgs e)
	{
		hexView.GoForward();
	}

	private void OnCloseFile(object sender, EventArgs e)
	{
		if (!CanCloseFile()) {
			return;
		}
		// The file is cleared before UpdateTitle so that the title reflects no open file.
		AppState.CurrentFile = null;
		UpdateTitle();
		hexView.LoadBytes(null);
	}

	private void OnEmptyClick(object sender, EventArgs e)
	{
	}

	private void OnMouseClickRefresh(object sender, EventArgs e)
	{
		if ((int)((MouseEventArgs)e).Button == Module.KjQ<int>(2095967553)) {
			GoToOffset();
		}
	}

	protected override void WndProc(ref Message m)
	{
		// The window is activated only when all three conditions hold; the message still goes to
		// base handling either way.
		if (m.Msg == Module.gjQ<int>(288124794) && BaseForm.ActivateOnSignal && m.WParam != IntPtr.Zero) {
			WindowNativeMethods.ActivateWindow(m.HWnd, true);
		}
		base.WndProc(ref m);
	}

	private void OnFormClosed(object sender, FormClosedEventArgs e)
	{
		// Application.Idle is a static event, so leaving this handler attached would keep the
		// closed form reachable.
		Application.Idle -= OnApplicationIdle;
		AppState.DataChanged -= OnStateDataChanged;
	}

	private void ExecuteGuarded(object sender, EventArgs e)
	{
		// The finally block re-enables the UI even if the command throws.
		try {
			SetUiEnabled(false);
			ExecuteCommand(Module.gjQ<string>(-68406822));
		} finally {
			SetUiEnabled(true);
		}
	}

	/// <summary>
	/// Disposes resources used by the form.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
