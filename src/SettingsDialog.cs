/*
 * Asks the user for one integer in a modal dialog. PromptValue copies its arguments into static
 * fields, and the Load handler reads them to set up the form; the number comes back through the
 * static value field. Because all this state is static, each call overwrites the previous call's
 * settings and result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class SettingsDialog:BaseForm {
	private static string Msg;
	private static string Title;
	private static Int32 MaxNum;
	private static Int32 MinNum;
	private static bool Hex;
	/// <summary>
	/// Callers read this after PromptValue returns: Ok, Cancel, or None if neither button ran.
	/// </summary>
	public static DialogOutcome Result;
	private static Int32 value;

	private Button button1;
	private Button button2;
	private Label label1;
	private Panel panel1;
	private PictureBox pictureBox1;
	private CheckBox checkBox1;
	private NumericUpDown numericUpDown1;
	private IContainer components = null;

	public SettingsDialog() {
		InitializeComponent();
	}

	public static Int32 PromptValue(Int32 MaxNum,string Msg,string Title,Int32 MinNum=0,bool Hex=false) {
		SettingsDialog.Msg	= Msg;
		SettingsDialog.Title = Title;
		SettingsDialog.Result = DialogOutcome.None;
		SettingsDialog.MaxNum = MaxNum;
		SettingsDialog.MinNum = MinNum;
		SettingsDialog.Hex = Hex;
		using (SettingsDialog dialog = new SettingsDialog()) dialog.ShowDialog();
		// The value field is updated on every spin-box change, not only by OK, so callers check
		// Result to tell a cancel apart.
		return value;
	}

	void InputNumBoxLoad(object sender, EventArgs e) {
		this.Text = Title;
		label1.Text = Msg;

		// Maximum is set before Value. Otherwise, for example with MinNum 200, the default maximum
		// of 100 would reject the value.
		numericUpDown1.Maximum = MaxNum;
		// Minimum is never changed here, so a MinNum below it, such as -5, starts the box at 0.
		numericUpDown1.Value = MinNum<numericUpDown1.Minimum?0:MinNum;
		numericUpDown1.Hexadecimal = Hex;
		checkBox1.Checked = Hex;
		numericUpDown1.Select(0, numericUpDown1.Text.Length);
	}
	void Button2Click(object sender, EventArgs e) {
		Result = DialogOutcome.Cancel;
		Close();
	}

	void Button1Click(object sender, EventArgs e) {
		Result = DialogOutcome.Ok;
		value = (int)numericUpDown1.Value;
		Close();
	}
	void NumericUpDown1ValueChanged(object sender, EventArgs e) {
		value = (int)numericUpDown1.Value;
	}

	void CheckBox1CheckedChanged(object sender, EventArgs e) {
		// This toggles only how the number is shown, not its value.
		numericUpDown1.Hexadecimal = checkBox1.Checked;
	}

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		button1 = new Button();
		button2 = new Button();
		label1 = new Label();
		panel1 = new Panel();
		pictureBox1 = new PictureBox();
		checkBox1 = new CheckBox();
		numericUpDown1 = new NumericUpDown();
		panel1.SuspendLayout();
		((ISupportInitialize)pictureBox1).BeginInit();
		((ISupportInitialize)numericUpDown1).BeginInit();
		this.SuspendLayout();
		// button1
		button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		button1.Location = new Point(132, 101);
		button1.Margin = new Padding(3, 3, 3, 6);
		button1.Name = "button1";
		button1.Size = new Size(75, 23);
		button1.TabIndex = 2;
		button1.Text = "OK";
		button1.UseVisualStyleBackColor = true;
		button1.Click += new EventHandler(Button1Click);
		// button2
		button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		button2.DialogResult = DialogResult.Cancel;
		button2.Location = new Point(213, 101);
		button2.Margin = new Padding(3, 3, 6, 6);
		button2.Name = "button2";
		button2.Size = new Size(75, 23);
		button2.TabIndex = 3;
		button2.Text = "Cancel";
		button2.UseVisualStyleBackColor = true;
		button2.Click += new EventHandler(Button2Click);
		// label1
		label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		label1.BackColor = SystemColors.Window;
		label1.ImageAlign = ContentAlignment.MiddleLeft;
		label1.Location = new Point(50, 12);
		label1.Name = "label1";
		label1.Size = new Size(238, 32);
		label1.TabIndex = 0;
		label1.Text = "label1";
		label1.TextAlign = ContentAlignment.MiddleLeft;
		// panel1
		panel1.BackColor = SystemColors.Window;
		panel1.Controls.Add(label1);
		panel1.Controls.Add(pictureBox1);
		panel1.Dock = DockStyle.Top;
		panel1.Location = new Point(0, 0);
		panel1.Name = "panel1";
		panel1.Size = new Size(300, 56);
		panel1.TabIndex = 1;
		// pictureBox1
		pictureBox1.BackColor = SystemColors.Window;
		pictureBox1.Image = ImageResources.Picture30;
		pictureBox1.Location = new Point(12, 12);
		pictureBox1.Name = "pictureBox1";
		pictureBox1.Size = new Size(32, 32);
		pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
		pictureBox1.TabIndex = 4;
		pictureBox1.TabStop = false;
		// checkBox1
		checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		checkBox1.AutoSize = true;
		checkBox1.Location = new Point(238, 69);
		checkBox1.Margin = new Padding(3, 3, 3, 6);
		checkBox1.Name = "checkBox1";
		checkBox1.Size = new Size(45, 17);
		checkBox1.TabIndex = 1;
		checkBox1.Text = "Hex";
		checkBox1.UseVisualStyleBackColor = true;
		checkBox1.CheckedChanged += new EventHandler(CheckBox1CheckedChanged);
		// numericUpDown1
		numericUpDown1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		numericUpDown1.Location = new Point(12, 68);
		numericUpDown1.Name = "numericUpDown1";
		numericUpDown1.Size = new Size(220, 20);
		numericUpDown1.TabIndex = 0;
		numericUpDown1.ValueChanged += new EventHandler(NumericUpDown1ValueChanged);
		// SettingsDialog
		AcceptButton = button1;
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.AutoSize = true;
		CancelButton = button2;
		ClientSize = new Size(300, 136);
		ControlBox = false;
		this.Controls.Add(numericUpDown1);
		this.Controls.Add(checkBox1);
		this.Controls.Add(panel1);
		this.Controls.Add(button2);
		this.Controls.Add(button1);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Name = "SettingsDialog";
		ShowIcon = false;
		StartPosition = FormStartPosition.CenterParent;
		this.Text = "SettingsDialog";
		Load += new EventHandler(InputNumBoxLoad);
		panel1.ResumeLayout(false);
		panel1.PerformLayout();
		((ISupportInitialize)pictureBox1).EndInit();
		((ISupportInitialize)numericUpDown1).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
