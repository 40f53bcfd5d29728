/// <summary>
/// Shows a modal list of byte values and returns the one the user picks. PickValue copies its
/// arguments into static fields and opens a new dialog, whose Load handler fills and preselects the
/// combo box from them, and OnOkClick writes the parsed choice back for PickValue to return.
/// Cancelling leaves selectedValue unchanged, so the caller gets the previous pick.
/// </summary>
public class OptionPickerDialog : BaseForm
{
	private static string promptText;
	private static string captionText;
	private static byte[] choices;
	private static byte defaultValue;
	private static bool optionFlag;
	public static DialogOutcome Result;
	private static byte selectedValue;
	private System.Windows.Forms.Label messageLabel;
	private System.Windows.Forms.Button cancelButton;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.ComboBox valueComboBox;
	private System.Windows.Forms.PictureBox iconPictureBox;
	private System.Windows.Forms.Panel headerPanel;
	private System.ComponentModel.IContainer components = null;

	public OptionPickerDialog()
	{
		InitializeComponent();
	}

	public static byte PickValue(string prompt, string caption, byte[] values, byte defaultChoice, bool flag = false)
	{
		promptText = prompt.Trim();
		captionText = caption.Trim();
		choices = values;
		defaultValue = defaultChoice;
		optionFlag = flag;
		// Reset here so that closing by the title bar, which runs neither button handler, reports
		// None.
		Result = DialogOutcome.None;
		using (OptionPickerDialog dialog = new OptionPickerDialog()) dialog.ShowDialog();
		return selectedValue;
	}

	private void OnDialogLoad(object sender, System.EventArgs e)
	{
		Text = captionText;
		messageLabel.Text = promptText;
		Activate();
		BringToFront();
		int index = 0;
		// Stays -1 if no entry equals defaultValue, which leaves nothing selected and OK disabled.
		int selectedIndex = -1;
		byte[] values = choices;
		for (int i = 0; i < values.Length; i++)
		{
			int value = values[i];
			valueComboBox.Items.Add(value);
			// With duplicate values the last matching index wins.
			if (value == defaultValue)
			{
				selectedIndex = index;
			}
			index++;
		}
		valueComboBox.SelectedIndex = selectedIndex;
		if (valueComboBox.Text.Length == 0)
		{
			okButton.Enabled = false;
		}
	}

	private void OnValueChanged(object sender, System.EventArgs e)
	{
		if (valueComboBox.Text.Length > 0)
		{
			okButton.Enabled = true;
		}
	}

	private void OnOkClick(object sender, System.EventArgs e)
	{
		// Items were added from bytes, so the parsed int always fits the cast.
		selectedValue = (byte) int.Parse(valueComboBox.Text);
		Result = DialogOutcome.Ok;
		Close();
	}

	private void OnCancelClick(object sender, System.EventArgs e)
	{
		Result = DialogOutcome.Cancel;
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Designer
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void InitializeComponent()
	{
		this.messageLabel = new System.Windows.Forms.Label();
		this.cancelButton = new System.Windows.Forms.Button();
		this.okButton = new System.Windows.Forms.Button();
		this.valueComboBox = new System.Windows.Forms.ComboBox();
		this.iconPictureBox = new System.Windows.Forms.PictureBox();
		this.headerPanel = new System.Windows.Forms.Panel();
		((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
		this.headerPanel.SuspendLayout();
		this.SuspendLayout();

		this.messageLabel.Anchor = (System.Windows.Forms.AnchorStyles)Module.gjQ<int>(1366123650);
		this.messageLabel.BackColor = System.Drawing.SystemColors.Window;
		this.messageLabel.ImageAlign = (System.Drawing.ContentAlignment)Module.gjQ<int>(-765542269);
		this.messageLabel.Location = new System.Drawing.Point(Module.gjQ<int>(1894174459), Module.gjQ<int>(580133824));
		this.messageLabel.Name = Module.KjQ<string>(-1125257651);
		this.messageLabel.Size = new System.Drawing.Size(Module.gjQ<int>(-159626971), Module.KjQ<int>(2095967603));
		this.messageLabel.TabIndex = 0;
		this.messageLabel.Text = Module.KjQ<string>(-1125257651);
		this.messageLabel.TextAlign = (System.Drawing.ContentAlignment)Module.KjQ<int>(2095967690);

		this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)Module.gjQ<int>(288124794);
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(Module.gjQ<int>(52083015), Module.KjQ<int>(2095967518));
		this.cancelButton.Name = Module.gjQ<string>(-1567349824);
		this.cancelButton.Size = new System.Drawing.Size(Module.KjQ<int>(2095967580), Module.gjQ<int>(463330212));
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = Module.KjQ<string>(-1125257942);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new System.EventHandler(OnCancelClick);

		this.okButton.Anchor = (System.Windows.Forms.AnchorStyles)Module.gjQ<int>(288124794);
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(Module.gjQ<int>(1397759108), Module.gjQ<int>(-2050382001));
		this.okButton.Name = Module.KjQ<string>(-1125257889);
		this.okButton.Size = new System.Drawing.Size(Module.gjQ<int>(434129309), Module.KjQ<int>(2095967571));
		this.okButton.TabIndex = 2;
		this.okButton.Text = Module.gjQ<string>(-1654952533);
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new System.EventHandler(OnOkClick);

		this.valueComboBox.Anchor = (System.Windows.Forms.AnchorStyles)Module.KjQ<int>(2095967510);
		this.valueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.valueComboBox.Location = new System.Drawing.Point(Module.gjQ<int>(580133824), Module.KjQ<int>(2095967825));
		this.valueComboBox.Name = Module.KjQ<string>(-1125316931);
		this.valueComboBox.Size = new System.Drawing.Size(Module.gjQ<int>(-3884236), Module.KjQ<int>(2095967522));
		this.valueComboBox.TabIndex = 1;
		this.valueComboBox.SelectedIndexChanged += new System.EventHandler(OnValueChanged);

		this.iconPictureBox.BackColor = System.Drawing.SystemColors.Window;
		this.iconPictureBox.Image = (System.Drawing.Image)ImageResources.Picture01;
		this.iconPictureBox.Location = new System.Drawing.Point(Module.gjQ<int>(580133824), Module.KjQ<int>(2095967575));
		this.iconPictureBox.Name = Module.gjQ<string>(1233502309);
		this.iconPictureBox.Size = new System.Drawing.Size(Module.gjQ<int>(-471098684), Module.KjQ<int>(2095967603));
		this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.iconPictureBox.TabIndex = 4;
		this.iconPictureBox.TabStop = false;

		this.headerPanel.BackColor = System.Drawing.SystemColors.Window;
		this.headerPanel.Controls.Add(this.messageLabel);
		this.headerPanel.Controls.Add(this.iconPictureBox);
		this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.headerPanel.Location = new System.Drawing.Point(0, 0);
		this.headerPanel.Name = Module.gjQ<string>(1116698697);
		this.headerPanel.Size = new System.Drawing.Size(Module.gjQ<int>(-1875176583), Module.gjQ<int>(-943182242));
		this.headerPanel.TabIndex = 0;

		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(Module.KjQ<float>(2095967720), Module.gjQ<float>(-1612368456));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AutoSize = true;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(Module.KjQ<int>(2095967504), Module.gjQ<int>(-52561579));
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.valueComboBox);
		this.Controls.Add(this.headerPanel);
		this.DoubleBuffered = true;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = Module.gjQ<string>(1041213735);
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = Module.gjQ<string>(1245620056);
		this.Load += new System.EventHandler(OnDialogLoad);
		((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
		this.headerPanel.ResumeLayout(false);
		this.headerPanel.PerformLayout();
		this.ResumeLayout(false);
	}
	#endregion
}
