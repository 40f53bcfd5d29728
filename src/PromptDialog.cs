/*
 * Shows a modal text-prompt window and returns the user's entry through static fields rather than
 * instance state. Each public entry point writes the header, title and default into the statics,
 * resets the result and outcome, then runs the dialog. The Load handler copies those statics into
 * the controls. The OK and Cancel handlers write the result and outcome back before closing.
 * Because the state is shared, two prompts must not run at once.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

public class PromptDialog : BaseForm
{
	/// <summary>
	/// State is static and shared across instances, so the setters must run before ShowDialog.
	/// </summary>
	private static string headerText;
	
	private static string titleText;
	
	private static string defaultText;
	
	/// <summary>
	/// This variable describes the user selection made when the dialog closes.
	/// </summary>
	public static DialogOutcome Outcome;
	
	private static string resultText;
	
	private Button okButton;
	
	private Button cancelButton;
	
	private TextBox inputTextBox;
	
	private Label headerLabel;
	
	private Panel headerPanel;
	
	private PictureBox pictureBox;
	
	private Label usernameLabel;
	
	private Label descriptionLabel;
	
	private LinkLabel usernameLinkLabel;
	
	private System.ComponentModel.IContainer components = null;
	
	public PromptDialog()
	{
		this.InitializeComponent();
	}
	
	/// <summary>
	/// Display a dialog that asks the user for text input.
	/// </summary>
	/// <param name="header">The header text.</param>
	/// <param name="title">The window title.</param>
	/// <param name="defaultValue">The default text, also offered as a link.</param>
	/// <returns>
	/// The inputted text, or <c>null</c> if the user selected to cancel.
	/// </returns>
	public static string PromptWithDefault(string header, string title, string defaultValue)
	{
		PromptDialog.headerText = header;
		PromptDialog.titleText = title;
		PromptDialog.defaultText = defaultValue;
		// Clearing the result means a close that skips okButton_Click returns null instead of an
		// earlier prompt's text.
		PromptDialog.resultText = null;
		PromptDialog.Outcome = DialogOutcome.None;
		// The result is read after disposal, which works because it lives in a static field and
		// not on the disposed form.
		using (PromptDialog dialog = new PromptDialog()) dialog.ShowDialog();
		return PromptDialog.resultText;
	}
	
	/// <summary>
	/// Display a dialog that asks the user for text input.
	/// </summary>
	/// <param name="header">The header text.</param>
	/// <param name="title">The window title.</param>
	public static string PromptText(string header, string title)
	{
		PromptDialog.headerText = header;
		PromptDialog.titleText = title;
		// A null default hides the username row in the Load handler.
		PromptDialog.defaultText = null;
		PromptDialog.resultText = null;
		PromptDialog.Outcome = DialogOutcome.None;
		using (PromptDialog dialog = new PromptDialog()) dialog.ShowDialog();
		return PromptDialog.resultText;
	}
	
	private void PromptDialog_Load(object sender, EventArgs e)	
	{
		this.Text = PromptDialog.titleText;
		this.headerLabel.Text = PromptDialog.headerText;
		this.usernameLinkLabel.Text = PromptDialog.defaultText;
		this.inputTextBox.Text = PromptDialog.defaultText;
		// Without a default there is nothing to offer as a link, so the username label and link
		// are hidden.
		if (PromptDialog.defaultText == null)
		{
			this.usernameLabel.Visible = false;
			this.usernameLinkLabel.Visible = false;
		}
		bool isEmpty = this.inputTextBox.Text.Length == 0;
		if (isEmpty)
		{
			this.okButton.Enabled = false;
		}
		this.ActiveControl = this.inputTextBox;
		this.inputTextBox.Focus();
	}
	
	private void okButton_Click(object sender, EventArgs e)
	{
		PromptDialog.resultText = this.inputTextBox.Text.Trim().Replace(((char)12288).ToString(), ((char)32).ToString()).Replace(((char)160).ToString(), ((char)32).ToString());
		// With a default of "guest" and an entry left as "guest", the outcome is Unchanged. When
		// the default is null, any OK press counts as OK because the trimmed result is never null.
		if (PromptDialog.resultText == PromptDialog.defaultText)
		{
			PromptDialog.Outcome = DialogOutcome.Unchanged;
		}
		else
		{
			PromptDialog.Outcome = DialogOutcome.OK;
		}
		this.Close();
	}
	
	/// <summary>
	/// Gets called when the user selects to cancel the dialog.
	/// </summary>
	private void cancelButton_Click(object sender, EventArgs e)
	{
		PromptDialog.Outcome = DialogOutcome.Cancel;
		// Cancel forces a null return even if text was typed.
		PromptDialog.resultText = null;
		this.Close();
	}
	
	/// <summary>
	/// Checks whether the inputted text is not empty and holds only single-byte characters.
	/// </summary>
	private void inputTextBox_TextChanged(object sender, EventArgs e)
	{
		// UTF-8 uses one byte per character only for U+0000 to U+007F, so equal counts mean every
		// character is in that range. For example, "abc" has 3 bytes for 3 characters and enables
		// OK, while "é" has 2 bytes for 1 character and disables it.
		this.okButton.Enabled = this.inputTextBox.Text.Length > 0 && Encoding.UTF8.GetByteCount(this.inputTextBox.Text) == this.inputTextBox.Text.Length;
	}
	
	/// <summary>
	/// Copy the username from where the username is taken from to the textbox.
	/// </summary>
	private void usernameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// Assigning Text raises TextChanged, so the OK button state is re-evaluated for the copied
		// value.
		this.inputTextBox.Text = this.usernameLinkLabel.Text;
		this.ActiveControl = this.inputTextBox;
		this.inputTextBox.Focus();
	}
	
	private void PromptDialog_Shown(object sender, EventArgs e)
	{
		this.MinimumSize = this.Size; //After shown, changes mininum size to window size.
	}

	protected override void Dispose(bool disposing)
	{
		// Only managed components are released, and only on an explicit dispose.
		if (disposing) if (this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.okButton = new System.Windows.Forms.Button();
		this.cancelButton = new System.Windows.Forms.Button();
		this.inputTextBox = new System.Windows.Forms.TextBox();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.usernameLinkLabel = new System.Windows.Forms.LinkLabel();
		this.headerLabel = new System.Windows.Forms.Label();
		this.headerPanel = new System.Windows.Forms.Panel();
		this.pictureBox = new System.Windows.Forms.PictureBox();
		this.usernameLabel = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
		this.headerPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// okButton
		// 
		this.okButton.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
				| AnchorStyles.Right)));
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(Module.gjQ<int>(1397759108), Module.gjQ<int>(-271561473));
		this.okButton.Name = "button_ok";
		this.okButton.Size = new System.Drawing.Size(Module.gjQ<int>(434129309), Module.gjQ<int>(463330212));
		this.okButton.TabIndex = 2;
		this.okButton.Text = Module.KjQ<string>(-1125257902);
		this.okButton.UseVisualStyleBackColor = true;
		this.okButton.Click += new EventHandler(this.okButton_Click);
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(Module.KjQ<int>(2095967702), Module.gjQ<int>(-271561473));
		this.cancelButton.Name = "button_cancel";
		this.cancelButton.Size = new System.Drawing.Size(Module.KjQ<int>(2095967580), Module.gjQ<int>(463330212));
		this.cancelButton.TabIndex = 3;
		this.cancelButton.Text = "取消(&C)";
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
		// 
		// inputTextBox
		// 
		this.inputTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right)));
		this.inputTextBox.HideSelection = false;
		this.inputTextBox.Location = new System.Drawing.Point(Module.gjQ<int>(-242360570), Module.gjQ<int>(-242360570));
		this.inputTextBox.MaxLength = Module.KjQ<int>(2095967690);
		this.inputTextBox.Name = "input";
		this.inputTextBox.Size = new System.Drawing.Size(Module.gjQ<int>(-96356055), Module.KjQ<int>(2095967641));
		this.inputTextBox.TabIndex = 1;
		this.inputTextBox.TextChanged += new EventHandler(this.inputTextBox_TextChanged);
		// 
		// label_description
		// 
		this.descriptionLabel.AutoSize = true;
		this.descriptionLabel.Location = new System.Drawing.Point(Module.gjQ<int>(137251169), Module.gjQ<int>(166452072));
		this.descriptionLabel.Size = new System.Drawing.Size(Module.gjQ<int>(195652975), Module.gjQ<int>(813741048));
		this.descriptionLabel.TabIndex = 4;
		this.descriptionLabel.Text = Module.KjQ<string>(-1125257667);
		this.descriptionLabel.TextAlign = ((System.Drawing.ContentAlignment)(32));
		this.descriptionLabel.Name = "label_description";
		// 
		// linkLabel_username
		// 
		this.usernameLinkLabel.AutoSize = true;
		this.usernameLinkLabel.Location = new System.Drawing.Point(Module.KjQ<int>(2095967789), Module.gjQ<int>(-37954249));
		this.usernameLinkLabel.Size = new System.Drawing.Size(Module.gjQ<int>(1018147369), Module.KjQ<int>(2095967535));
		this.usernameLinkLabel.TabIndex = 0;
		this.usernameLinkLabel.TabStop = true;
		this.usernameLinkLabel.Text = Module.gjQ<string>(-1689022546);
		this.usernameLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.usernameLinkLabel_LinkClicked);
		this.usernameLinkLabel.Name = "linkLabel_username";
		// 
		// label_header
		// 
		this.headerLabel.Anchor = ((AnchorStyles)(Module.gjQ<int>(813741048)));
		this.headerLabel.BackColor = System.Drawing.SystemColors.Window;
		this.headerLabel.ImageAlign = ((System.Drawing.ContentAlignment)(Module.gjQ<int>(-765542269)));
		this.headerLabel.Location = new System.Drawing.Point(Module.gjQ<int>(1894174459), 0);
		this.headerLabel.Name = "label_header";
		this.headerLabel.Size = new System.Drawing.Size(Module.gjQ<int>(-67155152), Module.KjQ<int>(2095967813));
		this.headerLabel.TabIndex = Module.KjQ<int>(2095967531);
		this.headerLabel.Text = Module.KjQ<string>(-1125257651);
		this.headerLabel.TextAlign = ((System.Drawing.ContentAlignment)(Module.KjQ<int>(2095967690)));
		// 
		// panel_header
		// 
		this.headerPanel.BackColor = System.Drawing.SystemColors.Window;
		this.headerPanel.Controls.Add(this.pictureBox);
		this.headerPanel.Dock = DockStyle.Top;
		this.headerPanel.Location = new System.Drawing.Point(0, 0);
		this.headerPanel.Name = "panel_header";
		this.headerPanel.Size = new System.Drawing.Size(Module.KjQ<int>(2095967504), Module.KjQ<int>(2095967813));
		this.headerPanel.TabIndex = Module.KjQ<int>(2095967575);
		// 
		// picturebox
		// 
		this.pictureBox.BackColor = System.Drawing.SystemColors.Window;
		this.pictureBox.Image = (System.Drawing.Image)ImageResources.Picture57;
		this.pictureBox.Location = new System.Drawing.Point(Module.gjQ<int>(580133824), Module.gjQ<int>(580133824));
		this.pictureBox.Name = "picturebox";
		this.pictureBox.Size = new System.Drawing.Size(Module.KjQ<int>(2095967603), Module.gjQ<int>(-471098684));
		this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
		this.pictureBox.TabIndex = 4;
		this.pictureBox.TabStop = false;
		// 
		// label_usernameLabel
		// 
		this.usernameLabel.AutoSize = true;
		this.usernameLabel.Location = new System.Drawing.Point(Module.gjQ<int>(580133824), Module.KjQ<int>(2095967782));
		this.usernameLabel.Name = "label_usernameLabel";
		this.usernameLabel.Size = new System.Drawing.Size(Module.KjQ<int>(2095967781), Module.gjQ<int>(813741048));
		this.usernameLabel.TabIndex = Module.gjQ<int>(813741048);
		this.usernameLabel.Text = "发帖身份(&了):";
		this.usernameLabel.TextAlign = ((System.Drawing.ContentAlignment)(Module.KjQ<int>(2095967527)));
		// 
		// InputWindow
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new System.Drawing.SizeF(Module.gjQ<float>(-1641569359), Module.gjQ<float>(-1612368456));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(Module.KjQ<int>(2095967504), Module.gjQ<int>(575264714));
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.inputTextBox);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.usernameLinkLabel);
		this.Controls.Add(this.headerLabel);
		this.Controls.Add(this.headerPanel);
		this.Controls.Add(this.usernameLabel);
		this.DoubleBuffered = true;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(Module.KjQ<int>(2095967752), Module.KjQ<int>(2095967759));
		this.Name = "InputWindow";
		this.ControlBox = false;
		this.SizeGripStyle = SizeGripStyle.Show;
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = "InputWindow";
		this.Load += new EventHandler(this.PromptDialog_Load);
		this.Shown += new EventHandler(this.PromptDialog_Shown);
		((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
		this.headerPanel.ResumeLayout(false);
		this.headerPanel.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
