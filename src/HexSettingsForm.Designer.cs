public partial class HexSettingsForm : BaseForm
{
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HexSettingsForm));
		mainMenu = new System.Windows.Forms.MenuStrip();
		fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		windowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		languageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		textColorDialog = new System.Windows.Forms.ColorDialog();
		mainTabs = new System.Windows.Forms.TabControl();
		generalTab = new System.Windows.Forms.TabPage();
		fontPreviewPanel = new System.Windows.Forms.Panel();
		connectionGroup = new System.Windows.Forms.GroupBox();
		copyFormatCombo = new System.Windows.Forms.ComboBox();
		colorLabel = new System.Windows.Forms.Label();
		placeholderLabel = new System.Windows.Forms.Label();
		baudLabel = new System.Windows.Forms.Label();
		nonAsciiPlaceholderBox = new System.Windows.Forms.TextBox();
		statusLabel = new System.Windows.Forms.Label();
		groupSizeCombo = new System.Windows.Forms.ComboBox();
		showGridCheck = new System.Windows.Forms.CheckBox();
		websiteLink = new System.Windows.Forms.LinkLabel();
		copyPreviewLabel = new System.Windows.Forms.Label();
		fontColorSwatch = new System.Windows.Forms.PictureBox();
		offsetDecimalCheck = new System.Windows.Forms.CheckBox();
		fontButton = new System.Windows.Forms.Button();
		bgColorSwatch = new System.Windows.Forms.PictureBox();
		infoLabel = new System.Windows.Forms.Label();
		showOffsetCheck = new System.Windows.Forms.CheckBox();
		copyFormattingCheck = new System.Windows.Forms.CheckBox();
		highlightSimilarCheck = new System.Windows.Forms.CheckBox();
		hexViewGroup = new System.Windows.Forms.GroupBox();
		updateCheckBox = new System.Windows.Forms.CheckBox();
		detailsGroupBox = new System.Windows.Forms.GroupBox();
		hexViewTab = new System.Windows.Forms.TabPage();
		hexViewPanel = new System.Windows.Forms.Panel();
		hexView = new HexViewer();
		hexGroup = new System.Windows.Forms.GroupBox();
		timeoutUpDown = new System.Windows.Forms.NumericUpDown();
		smbusPciLabel = new System.Windows.Forms.Label();
		smbusPciUpDown = new System.Windows.Forms.NumericUpDown();
		maxPciLabel = new System.Windows.Forms.Label();
		smbusSharedWarningCheck = new System.Windows.Forms.CheckBox();
		displayOptionsGroup = new System.Windows.Forms.GroupBox();
		baudRateLabel = new System.Windows.Forms.Label();
		baudCombo = new System.Windows.Forms.ComboBox();
		enableRtsCheck = new System.Windows.Forms.CheckBox();
		enableDtrCheck = new System.Windows.Forms.CheckBox();
		autoConnectGroup = new System.Windows.Forms.GroupBox();
		autoConnectDeviceCombo = new System.Windows.Forms.ComboBox();
		autoConnectCheck = new System.Windows.Forms.CheckBox();
		connectionTab = new System.Windows.Forms.TabPage();
		colorPanel = new System.Windows.Forms.Panel();
		logOptionsGroup = new System.Windows.Forms.GroupBox();
		verboseCheck = new System.Windows.Forms.CheckBox();
		logGroup = new System.Windows.Forms.GroupBox();
		smbusRswpCheck = new System.Windows.Forms.CheckBox();
		silentCheck = new System.Windows.Forms.CheckBox();
		ddr4BlockSelectCheck = new System.Windows.Forms.CheckBox();
		displayGroup = new System.Windows.Forms.GroupBox();
		checkWpBeforeWriteCheck = new System.Windows.Forms.CheckBox();
		ignoreBadCrcCheck = new System.Windows.Forms.CheckBox();
		writeVerifyCheck = new System.Windows.Forms.CheckBox();
		overwriteAllCheck = new System.Windows.Forms.CheckBox();
		writeWarningCheck = new System.Windows.Forms.CheckBox();
		logTab = new System.Windows.Forms.TabPage();
		fontPanel = new System.Windows.Forms.Panel();
		writeOptionsGroup = new System.Windows.Forms.GroupBox();
		logAutosizeCheck = new System.Windows.Forms.CheckBox();
		logCounterCheck = new System.Windows.Forms.CheckBox();
		logAutoscrollCheck = new System.Windows.Forms.CheckBox();
		spOptionsGroup = new System.Windows.Forms.GroupBox();
		showButtonCaptionsCheck = new System.Windows.Forms.CheckBox();
		showScreenShotCheck = new System.Windows.Forms.CheckBox();
		showRswpCheck = new System.Windows.Forms.CheckBox();
		showVerifyCheck = new System.Windows.Forms.CheckBox();
		smbusGroup = new System.Windows.Forms.GroupBox();
		opacityLabel = new System.Windows.Forms.Label();
		opacityTrack = new System.Windows.Forms.TrackBar();
		moveOpacityCheck = new System.Windows.Forms.CheckBox();
		restoreLocationCheck = new System.Windows.Forms.CheckBox();
		resetButton = new System.Windows.Forms.Button();
		helpToolTip = new System.Windows.Forms.ToolTip(components);
		refreshButton = new System.Windows.Forms.Button();
		applyButton = new System.Windows.Forms.Button();
		closeButton = new System.Windows.Forms.Button();
		fontDialog = new System.Windows.Forms.FontDialog();
		colorDialog = new System.Windows.Forms.ColorDialog();
		deviceTypeLabel = new System.Windows.Forms.Label();
		helpLink = new System.Windows.Forms.LinkLabel();
		mainTabs.SuspendLayout();
		generalTab.SuspendLayout();
		fontPreviewPanel.SuspendLayout();
		connectionGroup.SuspendLayout();
		((System.ComponentModel.ISupportInitialize) fontColorSwatch).BeginInit();
		((System.ComponentModel.ISupportInitialize) bgColorSwatch).BeginInit();
		hexViewGroup.SuspendLayout();
		hexViewTab.SuspendLayout();
		hexViewPanel.SuspendLayout();
		hexGroup.SuspendLayout();
		((System.ComponentModel.ISupportInitialize) timeoutUpDown).BeginInit();
		((System.ComponentModel.ISupportInitialize) smbusPciUpDown).BeginInit();
		displayOptionsGroup.SuspendLayout();
		autoConnectGroup.SuspendLayout();
		connectionTab.SuspendLayout();
		colorPanel.SuspendLayout();
		logOptionsGroup.SuspendLayout();
		logGroup.SuspendLayout();
		displayGroup.SuspendLayout();
		logTab.SuspendLayout();
		fontPanel.SuspendLayout();
		writeOptionsGroup.SuspendLayout();
		spOptionsGroup.SuspendLayout();
		smbusGroup.SuspendLayout();
		((System.ComponentModel.ISupportInitialize) opacityTrack).BeginInit();
		mainMenu.SuspendLayout();
		SuspendLayout();
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		Name = "HexSettingsForm";
		Text = "Extras";
		Load += new System.EventHandler(HandleFormLoad);
		editMenuItem.Image = ImageResources.Picture24;
		editMenuItem.Name = "editMenuItem";
		editMenuItem.ShortcutKeyDisplayString = "";
		editMenuItem.Size = new System.Drawing.Size(355, 26);
		editMenuItem.Text = "Copy &Global Properties To All Outputs";
		editMenuItem.Click += new System.EventHandler(OnApplyClicked);
		viewMenuItem.Image = ImageResources.Picture04;
		viewMenuItem.Name = "viewMenuItem";
		viewMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
		viewMenuItem.Size = new System.Drawing.Size(355, 26);
		viewMenuItem.Text = "Copy &Output Properties To All Outputs";
		viewMenuItem.Click += new System.EventHandler(OnDefaultsClicked);
		helpMenuItem.Checked = true;
		helpMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
		helpMenuItem.Name = "helpMenuItem";
		helpMenuItem.Size = new System.Drawing.Size(513, 26);
		helpMenuItem.Text = "Global Background Saved in BHOutput File";
		helpMenuItem.Click += new System.EventHandler(ToggleWindowOpacity);
		windowMenuItem.Checked = true;
		windowMenuItem.CheckOnClick = true;
		windowMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
		windowMenuItem.Name = "windowMenuItem";
		windowMenuItem.Size = new System.Drawing.Size(513, 26);
		windowMenuItem.Text = "Global Background Color";
		windowMenuItem.Click += new System.EventHandler(OnDetailsMenuChecked);
		languageMenuItem.Checked = true;
		languageMenuItem.CheckOnClick = true;
		languageMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
		languageMenuItem.Name = "languageMenuItem";
		languageMenuItem.Size = new System.Drawing.Size(513, 26);
		languageMenuItem.Text = "If Preview Clipboard Is Full, Overwrite It When Running Circuit";
		languageMenuItem.Click += new System.EventHandler(OnPreviewMenuChecked);
		aboutMenuItem.CheckOnClick = true;
		aboutMenuItem.Checked = true;
		aboutMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
		aboutMenuItem.Name = "aboutMenuItem";
		aboutMenuItem.Size = new System.Drawing.Size(513, 26);
		aboutMenuItem.Text = "Run Circuit Sync Mode Before Exporting";
		// 
		// mainMenu
		// 
		mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			fileMenuItem, 
			toolsMenuItem});
		mainMenu.Location = new System.Drawing.Point(0, 0);
		mainMenu.Name = "mainMenu";
		mainMenu.Size = new System.Drawing.Size(1240, 30);
		mainMenu.TabIndex = 0;
		mainMenu.Text = "mainMenu";
		// 
		// fileMenuItem
		// 
		fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			editMenuItem, 
			viewMenuItem});
		fileMenuItem.Name = "fileMenuItem";
		fileMenuItem.Size = new System.Drawing.Size(63, 30);
		fileMenuItem.Text = "Copy";
		// 
		// toolsMenuItem
		// 
		toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			helpMenuItem, 
			windowMenuItem, 
			languageMenuItem, 
			aboutMenuItem});
		toolsMenuItem.Name = "toolsMenuItem";
		toolsMenuItem.Size = new System.Drawing.Size(106, 30);
		toolsMenuItem.Text = "Extras";
		// 
		// fontPanel
		// 
		fontPanel.AutoScroll = true;
		fontPanel.Controls.Add(writeOptionsGroup);
		fontPanel.Controls.Add(spOptionsGroup);
		fontPanel.Controls.Add(smbusGroup);
		fontPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		fontPanel.Padding = new System.Windows.Forms.Padding(10);
		fontPanel.Location = new System.Drawing.Point(0, 0);
		fontPanel.Name = "fontPanel";
		fontPanel.AutoSize = true;
		fontPanel.Size = new System.Drawing.Size(339, 382);
		fontPanel.TabIndex = 0;
		// 
		// writeOptionsGroup
		// 
		writeOptionsGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		writeOptionsGroup.AutoSize = true;
		writeOptionsGroup.Controls.Add(logAutosizeCheck);
		writeOptionsGroup.Controls.Add(logCounterCheck);
		writeOptionsGroup.Controls.Add(logAutoscrollCheck);
		writeOptionsGroup.Location = new System.Drawing.Point(10, 109);
		writeOptionsGroup.Name = "writeOptionsGroup";
		writeOptionsGroup.Size = new System.Drawing.Size(313, 265);
		writeOptionsGroup.TabIndex = 2;
		writeOptionsGroup.TabStop = false;
		writeOptionsGroup.Text = "Export Settings and Images Options";
		// 
		// logAutosizeCheck
		// 
		logAutosizeCheck.AutoSize = true;
		logAutosizeCheck.Location = new System.Drawing.Point(6, 164);
		logAutosizeCheck.Name = "logAutosizeCheck";
		logAutosizeCheck.Size = new System.Drawing.Size(300, 27);
		logAutosizeCheck.TabIndex = 2;
		logAutosizeCheck.Text = "Include Custom Image Settings";
		helpToolTip.SetToolTip(logAutosizeCheck, "Include Custom Image settings that are currently on the Tools > Export > Image ta" + "b file.");
		logAutosizeCheck.UseVisualStyleBackColor = true;
		logAutosizeCheck.CheckedChanged += new System.EventHandler(OnLogAutosizeColumnsChanged);
		// 
		// logCounterCheck
		// 
		logCounterCheck.AutoSize = true;
		logCounterCheck.Location = new System.Drawing.Point(6, 131);
		logCounterCheck.Name = "logCounterCheck";
		logCounterCheck.Size = new System.Drawing.Size(248, 27);
		logCounterCheck.TabIndex = 1;
		logCounterCheck.Text = "Apply Filters After Export";
		helpToolTip.SetToolTip(logCounterCheck, "Toggle if the Image, Mask, and Object map images have filters applied after the ex" + "port is complete.");
		logCounterCheck.UseVisualStyleBackColor = true;
		logCounterCheck.CheckedChanged += new System.EventHandler(OnLogCounterChanged);
		// 
		// logAutoscrollCheck
		// 
		logAutoscrollCheck.AutoSize = true;
		logAutoscrollCheck.Location = new System.Drawing.Point(6, 98);
		logAutoscrollCheck.Name = "logAutoscrollCheck";
		logAutoscrollCheck.Size = new System.Drawing.Size(265, 27);
		logAutoscrollCheck.TabIndex = 0;
		logAutoscrollCheck.Text = "In-Game Level Card Preview";
		helpToolTip.SetToolTip(logAutoscrollCheck, "Include an in-game level card in the export for a more accurate preview within the" + " game.");
		logAutoscrollCheck.UseVisualStyleBackColor = true;
		logAutoscrollCheck.CheckedChanged += new System.EventHandler(OnLogAutoscrollChanged);
		// 
		// writeVerifyCheck
		// 
		writeVerifyCheck.AutoSize = true;
		writeVerifyCheck.Location = new System.Drawing.Point(6, 32);
		writeVerifyCheck.Name = "writeVerifyCheck";
		writeVerifyCheck.Size = new System.Drawing.Size(300, 27);
		writeVerifyCheck.TabIndex = 2;
		writeVerifyCheck.Text = "Save Images in BHOutput File";
		helpToolTip.SetToolTip(writeVerifyCheck, "Copy Preview, map image, and mask files to the output file directory when exporting" + ".");
		writeVerifyCheck.UseVisualStyleBackColor = true;
		writeVerifyCheck.CheckedChanged += new System.EventHandler(OnWriteVerifyChanged);
		// 
		// spOptionsGroup
		// 
		spOptionsGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		spOptionsGroup.AutoSize = true;
		spOptionsGroup.Controls.Add(showButtonCaptionsCheck);
		spOptionsGroup.Controls.Add(showScreenShotCheck);
		spOptionsGroup.Controls.Add(showRswpCheck);
		spOptionsGroup.Controls.Add(showVerifyCheck);
		spOptionsGroup.Location = new System.Drawing.Point(10, 385);
		spOptionsGroup.Name = "spOptionsGroup";
		spOptionsGroup.Size = new System.Drawing.Size(313, 180);
		spOptionsGroup.TabIndex = 1;
		spOptionsGroup.TabStop = false;
		spOptionsGroup.Text = "Display Options";
		// 
		// showButtonCaptionsCheck
		// 
		showButtonCaptionsCheck.AutoSize = true;
		showButtonCaptionsCheck.Location = new System.Drawing.Point(6, 65);
		showButtonCaptionsCheck.Name = "showButtonCaptionsCheck";
		showButtonCaptionsCheck.Size = new System.Drawing.Size(300, 27);
		showButtonCaptionsCheck.TabIndex = 0;
		showButtonCaptionsCheck.Text = "Show Neutral Wire Texture";
		helpToolTip.SetToolTip(showButtonCaptionsCheck, "Toggle visibility of neutral wire textures.");
		showButtonCaptionsCheck.UseVisualStyleBackColor = true;
		showButtonCaptionsCheck.CheckedChanged += new System.EventHandler(OnShowButtonCaptionsChanged);
		// 
		// showScreenShotCheck
		// 
		showScreenShotCheck.AutoSize = true;
		showScreenShotCheck.Location = new System.Drawing.Point(6, 98);
		showScreenShotCheck.Name = "showScreenShotCheck";
		showScreenShotCheck.Size = new System.Drawing.Size(255, 27);
		showScreenShotCheck.TabIndex = 3;
		showScreenShotCheck.Text = "Show Output Shadows";
		helpToolTip.SetToolTip(showScreenShotCheck, "Include shadows in the object map when previewing an output.");
		showScreenShotCheck.UseVisualStyleBackColor = true;
		showScreenShotCheck.CheckedChanged += new System.EventHandler(OnShowScreenShotButtonChanged);
		// 
		// showRswpCheck
		// 
		showRswpCheck.AutoSize = true;
		helpToolTip.SetToolTip(showRswpCheck, "Display the autocomplete drop-down for set_env_prop, set_prop, and set_pv_prop.");
		showRswpCheck.Location = new System.Drawing.Point(6, 32);
		showRswpCheck.Name = "showRswpCheck";
		showRswpCheck.Size = new System.Drawing.Size(202, 27);
		showRswpCheck.TabIndex = 2;
		showRswpCheck.Text = "Autocompleter Active";
		showRswpCheck.UseVisualStyleBackColor = true;
		showRswpCheck.CheckedChanged += new System.EventHandler(OnShowRswpButtonChanged);
		// 
		// connectionTab
		// 
		connectionTab.Text = "Info";
		connectionTab.UseVisualStyleBackColor = true;
		connectionTab.Controls.Add(colorPanel);
		connectionTab.Location = new System.Drawing.Point(4, 38);
		connectionTab.Name = "connectionTab";
		connectionTab.Size = new System.Drawing.Size(710, 420);
		connectionTab.TabIndex = 2;
		// 
		// colorPanel
		//
		colorPanel.AutoScroll = true;
		colorPanel.AutoSize = true;
		colorPanel.Controls.Add(logOptionsGroup);
		colorPanel.Controls.Add(logGroup);
		colorPanel.Controls.Add(displayGroup);
		colorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		colorPanel.Padding = new System.Windows.Forms.Padding(10);
		colorPanel.Location = new System.Drawing.Point(0, 0);
		colorPanel.Name = "colorPanel";
		colorPanel.Size = new System.Drawing.Size(710, 420);
		colorPanel.TabIndex = 2;
		// 
		// displayGroup
		// 
		displayGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		displayGroup.AutoSize = true;
		displayGroup.Controls.Add(checkWpBeforeWriteCheck);
		displayGroup.Controls.Add(overwriteAllCheck);
		displayGroup.Controls.Add(ignoreBadCrcCheck);
		displayGroup.Controls.Add(writeWarningCheck);
		displayGroup.Controls.Add(writeVerifyCheck);
		displayGroup.Location = new System.Drawing.Point(10, 10);
		displayGroup.Name = "displayGroup";
		displayGroup.Size = new System.Drawing.Size(110, 100);
		displayGroup.TabIndex = 0;
		displayGroup.TabStop = false;
		displayGroup.Text = "Display Options";
		// 
		// overwriteAllCheck
		// 
		overwriteAllCheck.AutoSize = true;
		overwriteAllCheck.Location = new System.Drawing.Point(6, 164);
		overwriteAllCheck.Name = "overwriteAllCheck";
		overwriteAllCheck.Size = new System.Drawing.Size(1045, 27);
		overwriteAllCheck.TabIndex = 4;
		overwriteAllCheck.Text = "No-Collide Filter";
		helpToolTip.SetToolTip(overwriteAllCheck, "Disables rendering no-collide wire textures into the preview image.");
		overwriteAllCheck.UseVisualStyleBackColor = true;
		overwriteAllCheck.CheckedChanged += new System.EventHandler(OnOverwriteAllChanged);
		// 
		// ignoreBadCrcCheck
		// 
		ignoreBadCrcCheck.AutoSize = true;
		ignoreBadCrcCheck.Location = new System.Drawing.Point(6, 65);
		ignoreBadCrcCheck.Name = "ignoreBadCrcCheck";
		ignoreBadCrcCheck.Size = new System.Drawing.Size(1696, 27);
		ignoreBadCrcCheck.TabIndex = 3;
		ignoreBadCrcCheck.Text = "Load Selected Output When Editor Focus Changes";
		helpToolTip.SetToolTip(ignoreBadCrcCheck, "Display the selected output when you change editor focus using the movement buttons" + " or the List of Outputs box.");
		ignoreBadCrcCheck.UseVisualStyleBackColor = true;
		ignoreBadCrcCheck.CheckedChanged += new System.EventHandler(OnIgnoreBadCrcChanged);
		// 
		// logGroup
		// 
		logGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		logGroup.AutoSize = true;
		logGroup.Controls.Add(smbusRswpCheck);
		logGroup.Controls.Add(silentCheck);
		logGroup.Controls.Add(ddr4BlockSelectCheck);
		logGroup.TabStop = false;
		logGroup.Location = new System.Drawing.Point(595, 10);
		logGroup.Name = "logGroup";
		logGroup.Size = new System.Drawing.Size(110, 180);
		logGroup.TabIndex = 1;
		logGroup.Text = "Auto-Preview";
		// 
		// smbusRswpCheck
		// 
		smbusRswpCheck.AutoSize = true;
		smbusRswpCheck.Location = new System.Drawing.Point(6, 131);
		smbusRswpCheck.Name = "smbusRswpCheck";
		smbusRswpCheck.Size = new System.Drawing.Size(1435, 27);
		smbusRswpCheck.TabIndex = 1;
		smbusRswpCheck.Text = "Terrain and HQ State Preview Image";
		helpToolTip.SetToolTip(smbusRswpCheck, "Render the terrain in the preview image.");
		smbusRswpCheck.UseVisualStyleBackColor = true;
		smbusRswpCheck.CheckedChanged += new System.EventHandler(OnRswpSupportChanged);
		// 
		// silentCheck
		// 
		silentCheck.AutoSize = true;
		silentCheck.Location = new System.Drawing.Point(6, 65);
		silentCheck.Name = "silentCheck";
		silentCheck.Size = new System.Drawing.Size(1148, 27);
		silentCheck.TabIndex = 2;
		silentCheck.Text = "Force Normal Preview Image On State Change";
		helpToolTip.SetToolTip(silentCheck, "Display the normal preview image when a state changes using the Global Properties" + " autocompleter.");
		silentCheck.UseVisualStyleBackColor = true;
		silentCheck.CheckedChanged += new System.EventHandler(OnSilentModeChanged);
		// 
		// ddr4BlockSelectCheck
		// 
		ddr4BlockSelectCheck.AutoSize = true;
		ddr4BlockSelectCheck.Location = new System.Drawing.Point(6, 163);
		ddr4BlockSelectCheck.Name = "ddr4BlockSelectCheck";
		ddr4BlockSelectCheck.Size = new System.Drawing.Size(287, 27);
		ddr4BlockSelectCheck.TabIndex = 0;
		ddr4BlockSelectCheck.Text = "Floating Border Around Image";
		helpToolTip.SetToolTip(ddr4BlockSelectCheck, "Draws a border around large output previews to help distinguish preview image fro" + "m editor background.");
		ddr4BlockSelectCheck.UseVisualStyleBackColor = true;
		ddr4BlockSelectCheck.CheckedChanged += new System.EventHandler(OnDdr4BlockSelectChanged);
		// 
		// closeButton
		// 
		closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		closeButton.Location = new System.Drawing.Point(1137, 426);
		closeButton.Name = "closeButton";
		closeButton.Size = new System.Drawing.Size(90, 30);
		closeButton.TabIndex = 2;
		closeButton.Text = "OK";
		closeButton.UseVisualStyleBackColor = true;
		closeButton.Click += new System.EventHandler(OnSaveClicked);
		// 
		// fontDialog
		// 
		fontDialog.AllowScriptChange = false;
		fontDialog.ShowEffects = false;
		fontDialog.FixedPitchOnly = true;
		fontDialog.Apply += new System.EventHandler(OnFontPicked);
		// 
		// colorDialog
		// 
		colorDialog.AnyColor = true;
		colorDialog.FullOpen = true;
		// 
		// helpToolTip
		// 
		helpToolTip.IsBalloon = true;
		// 
		// textColorDialog
		// 
		textColorDialog.AnyColor = true;
		textColorDialog.FullOpen = true;
		// 
		// mainTabs
		// 
		mainTabs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		mainTabs.Controls.Add(generalTab);
		mainTabs.Controls.Add(connectionTab);
		mainTabs.Controls.Add(logTab);
		mainTabs.Controls.Add(hexViewTab);
		mainTabs.HotTrack = true;
		mainTabs.Location = new System.Drawing.Point(12, 36);
		mainTabs.Name = "mainTabs";
		mainTabs.Padding = new System.Drawing.Point(12, 4);
		mainTabs.SelectedIndex = 0;
		mainTabs.Size = new System.Drawing.Size(718, 380);
		mainTabs.TabIndex = 1;
		mainTabs.SelectedIndexChanged += new System.EventHandler(SaveLastTab);
		// 
		// generalTab
		// 
		generalTab.Controls.Add(fontPreviewPanel);
		generalTab.Location = new System.Drawing.Point(4, 33);
		generalTab.Name = "generalTab";
		generalTab.Size = new System.Drawing.Size(710, 343);
		generalTab.TabIndex = 1;
		generalTab.Text = "";
		generalTab.UseVisualStyleBackColor = true;
		// 
		// fontPreviewPanel
		// 
		fontPreviewPanel.AutoScroll = true;
		fontPreviewPanel.Controls.Add(connectionGroup);
		fontPreviewPanel.Controls.Add(hexViewGroup);
		fontPreviewPanel.Controls.Add(detailsGroupBox);
		fontPreviewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		fontPreviewPanel.Location = new System.Drawing.Point(0, 0);
		fontPreviewPanel.Name = "fontPreviewPanel";
		fontPreviewPanel.Padding = new System.Windows.Forms.Padding(10);
		fontPreviewPanel.Size = new System.Drawing.Size(339, 382);
		fontPreviewPanel.TabIndex = 0;
		// 
		// connectionGroup
		// 
		connectionGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		connectionGroup.AutoSize = true;
		connectionGroup.Controls.Add(copyFormatCombo);
		connectionGroup.Controls.Add(colorLabel);
		connectionGroup.Controls.Add(placeholderLabel);
		connectionGroup.Controls.Add(baudLabel);
		connectionGroup.Controls.Add(nonAsciiPlaceholderBox);
		connectionGroup.Controls.Add(statusLabel);
		connectionGroup.Controls.Add(groupSizeCombo);
		connectionGroup.Controls.Add(showGridCheck);
		connectionGroup.Controls.Add(websiteLink);
		connectionGroup.Controls.Add(copyPreviewLabel);
		connectionGroup.Controls.Add(fontColorSwatch);
		connectionGroup.Controls.Add(offsetDecimalCheck);
		connectionGroup.Controls.Add(fontButton);
		connectionGroup.Controls.Add(bgColorSwatch);
		connectionGroup.Controls.Add(infoLabel);
		connectionGroup.Controls.Add(showOffsetCheck);
		connectionGroup.Controls.Add(copyFormattingCheck);
		connectionGroup.Controls.Add(highlightSimilarCheck);
		connectionGroup.Location = new System.Drawing.Point(10, 90);
		connectionGroup.Name = "connectionGroup";
		connectionGroup.Size = new System.Drawing.Size(313, 330);
		connectionGroup.TabIndex = 1;
		connectionGroup.TabStop = false;
		connectionGroup.Text = "";
		// 
		// copyFormatCombo
		// 
		copyFormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		copyFormatCombo.FormattingEnabled = true;
		copyFormatCombo.Location = new System.Drawing.Point(150, 270);
		copyFormatCombo.Name = "copyFormatCombo";
		copyFormatCombo.Size = new System.Drawing.Size(150, 21);
		copyFormatCombo.TabIndex = 13;
		helpToolTip.SetToolTip(copyFormatCombo, "");
		copyFormatCombo.SelectedIndexChanged += new System.EventHandler(OnCopyFormatChanged);
		// 
		// colorLabel
		// 
		colorLabel.AutoSize = true;
		colorLabel.Location = new System.Drawing.Point(6, 65);
		colorLabel.Name = "colorLabel";
		colorLabel.Size = new System.Drawing.Size(70, 13);
		colorLabel.TabIndex = 7;
		colorLabel.Text = "";
		// 
		// placeholderLabel
		// 
		placeholderLabel.AutoSize = true;
		placeholderLabel.Location = new System.Drawing.Point(10, 200);
		placeholderLabel.Name = "placeholderLabel";
		placeholderLabel.Size = new System.Drawing.Size(110, 13);
		placeholderLabel.TabIndex = 9;
		placeholderLabel.Text = "";
		placeholderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// baudLabel
		// 
		baudLabel.AutoSize = true;
		baudLabel.Location = new System.Drawing.Point(6, 273);
		baudLabel.Name = "baudLabel";
		baudLabel.Size = new System.Drawing.Size(80, 13);
		baudLabel.TabIndex = 11;
		baudLabel.Text = "";
		// 
		// nonAsciiPlaceholderBox
		// 
		nonAsciiPlaceholderBox.Location = new System.Drawing.Point(150, 197);
		nonAsciiPlaceholderBox.MaxLength = 1;
		nonAsciiPlaceholderBox.Name = "nonAsciiPlaceholderBox";
		nonAsciiPlaceholderBox.Size = new System.Drawing.Size(24, 20);
		nonAsciiPlaceholderBox.TabIndex = 10;
		nonAsciiPlaceholderBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		helpToolTip.SetToolTip(nonAsciiPlaceholderBox, "");
		nonAsciiPlaceholderBox.TextChanged += new System.EventHandler(OnNonAsciiPlaceholderChanged);
		nonAsciiPlaceholderBox.Click += new System.EventHandler(OnPlaceholderEnter);
		// 
		// statusLabel
		// 
		statusLabel.AutoSize = true;
		statusLabel.Location = new System.Drawing.Point(6, 30);
		statusLabel.Name = "statusLabel";
		statusLabel.Size = new System.Drawing.Size(80, 13);
		statusLabel.TabIndex = 2;
		statusLabel.Text = "";
		// 
		// groupSizeCombo
		// 
		groupSizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		groupSizeCombo.FormattingEnabled = true;
		groupSizeCombo.Items.AddRange(new object[] {
			"2",
			"4",
			"8",
			Multilingual.WholeRowItem});
		groupSizeCombo.Location = new System.Drawing.Point(150, 26);
		groupSizeCombo.Name = "groupSizeCombo";
		groupSizeCombo.Size = new System.Drawing.Size(90, 21);
		groupSizeCombo.TabIndex = 8;
		helpToolTip.SetToolTip(groupSizeCombo, "");
		groupSizeCombo.SelectedIndexChanged += new System.EventHandler(OnGroupSizeChanged);
		// 
		// showGridCheck
		// 
		showGridCheck.AutoSize = true;
		showGridCheck.Location = new System.Drawing.Point(150, 100);
		showGridCheck.Name = "showGridCheck";
		showGridCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		showGridCheck.Size = new System.Drawing.Size(120, 27);
		showGridCheck.TabIndex = 4;
		showGridCheck.Text = "";
		helpToolTip.SetToolTip(showGridCheck, "");
		showGridCheck.UseVisualStyleBackColor = true;
		showGridCheck.CheckedChanged += new System.EventHandler(OnShowGridChanged);
		// 
		// websiteLink
		// 
		websiteLink.AutoSize = true;
		websiteLink.Location = new System.Drawing.Point(6, 305);
		websiteLink.Name = "websiteLink";
		websiteLink.Size = new System.Drawing.Size(100, 13);
		websiteLink.TabIndex = 12;
		websiteLink.TabStop = true;
		websiteLink.Text = "";
		helpToolTip.SetToolTip(websiteLink, "");
		websiteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OpenProjectLink);
		// 
		// copyPreviewLabel
		// 
		copyPreviewLabel.AutoSize = true;
		copyPreviewLabel.BackColor = System.Drawing.SystemColors.Info;
		copyPreviewLabel.Location = new System.Drawing.Point(150, 300);
		copyPreviewLabel.Name = "copyPreviewLabel";
		copyPreviewLabel.Size = new System.Drawing.Size(150, 13);
		copyPreviewLabel.TabIndex = 14;
		copyPreviewLabel.Text = "";
		copyPreviewLabel.UseMnemonic = false;
		helpToolTip.SetToolTip(copyPreviewLabel, "");
		// 
		// fontColorSwatch
		// 
		fontColorSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		fontColorSwatch.Cursor = System.Windows.Forms.Cursors.Hand;
		fontColorSwatch.Location = new System.Drawing.Point(150, 60);
		fontColorSwatch.Name = "fontColorSwatch";
		fontColorSwatch.Size = new System.Drawing.Size(30, 30);
		fontColorSwatch.TabIndex = 12;
		fontColorSwatch.TabStop = false;
		helpToolTip.SetToolTip(fontColorSwatch, "");
		fontColorSwatch.BackColorChanged += new System.EventHandler(OnFontColorPicked);
		fontColorSwatch.Click += new System.EventHandler(ChooseFontColor);
		// 
		// offsetDecimalCheck
		// 
		offsetDecimalCheck.AutoSize = true;
		offsetDecimalCheck.Location = new System.Drawing.Point(150, 130);
		offsetDecimalCheck.Name = "offsetDecimalCheck";
		offsetDecimalCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		offsetDecimalCheck.Size = new System.Drawing.Size(120, 27);
		offsetDecimalCheck.TabIndex = 3;
		offsetDecimalCheck.Text = "";
		helpToolTip.SetToolTip(offsetDecimalCheck, "");
		offsetDecimalCheck.CheckedChanged += new System.EventHandler(OnOffsetDecimalChanged);
		// 
		// fontButton
		// 
		fontButton.AutoSize = true;
		fontButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		fontButton.Location = new System.Drawing.Point(230, 60);
		fontButton.Name = "fontButton";
		fontButton.Size = new System.Drawing.Size(70, 30);
		fontButton.TabIndex = 1;
		fontButton.Text = "";
		helpToolTip.SetToolTip(fontButton, "");
		fontButton.UseVisualStyleBackColor = true;
		fontButton.Click += new System.EventHandler(ChooseHexViewFont);
		// 
		// bgColorSwatch
		// 
		bgColorSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		bgColorSwatch.Cursor = System.Windows.Forms.Cursors.Hand;
		bgColorSwatch.Location = new System.Drawing.Point(190, 60);
		bgColorSwatch.Name = "bgColorSwatch";
		bgColorSwatch.Size = new System.Drawing.Size(30, 30);
		bgColorSwatch.TabIndex = 6;
		bgColorSwatch.TabStop = false;
		helpToolTip.SetToolTip(bgColorSwatch, "");
		bgColorSwatch.Click += new System.EventHandler(ChooseBackColor);
		// 
		// infoLabel
		// 
		infoLabel.AutoSize = true;
		infoLabel.Location = new System.Drawing.Point(6, 240);
		infoLabel.Name = "infoLabel";
		infoLabel.Size = new System.Drawing.Size(120, 13);
		infoLabel.TabIndex = 0;
		infoLabel.Text = "";
		// 
		// showOffsetCheck
		// 
		showOffsetCheck.AutoSize = true;
		showOffsetCheck.Location = new System.Drawing.Point(150, 160);
		showOffsetCheck.Name = "showOffsetCheck";
		showOffsetCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		showOffsetCheck.Size = new System.Drawing.Size(120, 27);
		showOffsetCheck.TabIndex = 6;
		showOffsetCheck.Text = "";
		helpToolTip.SetToolTip(showOffsetCheck, "");
		showOffsetCheck.CheckedChanged += new System.EventHandler(OnShowOffsetChanged);
		// 
		// copyFormattingCheck
		// 
		copyFormattingCheck.AutoSize = true;
		copyFormattingCheck.Location = new System.Drawing.Point(150, 230);
		copyFormattingCheck.Name = "copyFormattingCheck";
		copyFormattingCheck.Size = new System.Drawing.Size(150, 27);
		copyFormattingCheck.TabIndex = 15;
		copyFormattingCheck.Text = "";
		helpToolTip.SetToolTip(copyFormattingCheck, "");
		copyFormattingCheck.UseVisualStyleBackColor = true;
		copyFormattingCheck.CheckedChanged += new System.EventHandler(OnCopyFormattingChanged);
		// 
		// highlightSimilarCheck
		// 
		highlightSimilarCheck.AutoSize = true;
		highlightSimilarCheck.Location = new System.Drawing.Point(6, 160);
		highlightSimilarCheck.Name = "highlightSimilarCheck";
		highlightSimilarCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		highlightSimilarCheck.Size = new System.Drawing.Size(130, 27);
		highlightSimilarCheck.TabIndex = 5;
		highlightSimilarCheck.Text = "";
		helpToolTip.SetToolTip(highlightSimilarCheck, "");
		highlightSimilarCheck.CheckedChanged += new System.EventHandler(OnHighlightSimilarBytesChanged);
		// 
		// hexViewGroup
		// 
		hexViewGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		hexViewGroup.AutoSize = true;
		hexViewGroup.Controls.Add(updateCheckBox);
		hexViewGroup.Location = new System.Drawing.Point(10, 10);
		hexViewGroup.Name = "hexViewGroup";
		hexViewGroup.Size = new System.Drawing.Size(313, 70);
		hexViewGroup.TabIndex = 0;
		hexViewGroup.TabStop = false;
		hexViewGroup.Text = "";
		// 
		// updateCheckBox
		// 
		updateCheckBox.AutoSize = true;
		updateCheckBox.Location = new System.Drawing.Point(6, 30);
		updateCheckBox.Name = "updateCheckBox";
		updateCheckBox.Size = new System.Drawing.Size(200, 27);
		updateCheckBox.TabIndex = 0;
		updateCheckBox.Text = "";
		helpToolTip.SetToolTip(updateCheckBox, "");
		updateCheckBox.UseVisualStyleBackColor = true;
		updateCheckBox.CheckedChanged += new System.EventHandler(OnUpdateCheckChanged);
		// 
		// detailsGroupBox
		// 
		detailsGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		detailsGroupBox.AutoSize = true;
		detailsGroupBox.Controls.Add(hexView);
		detailsGroupBox.Location = new System.Drawing.Point(10, 430);
		detailsGroupBox.Name = "detailsGroupBox";
		detailsGroupBox.Size = new System.Drawing.Size(690, 230);
		detailsGroupBox.TabIndex = 2;
		detailsGroupBox.TabStop = false;
		detailsGroupBox.Text = "";
		// 
		// hexView
		// 
		hexView.ActivePanel = PanelKind.PanelHex;
		hexView.NavigationButtons = false;
		hexView.BackColor = System.Drawing.SystemColors.ControlDark;
		hexView.HighlightSimilarBytes = false;
		hexView.Dock = System.Windows.Forms.DockStyle.Fill;
		hexView.HexHorizontalPadding = 10;
		hexView.Location = new System.Drawing.Point(3, 12);
		hexView.Margin = new System.Windows.Forms.Padding(0);
		hexView.Name = "hexView";
		hexView.Size = new System.Drawing.Size(684, 200);
		hexView.TabIndex = 0;
		helpToolTip.SetToolTip(hexView, "");
		// 
		// hexViewTab
		// 
		hexViewTab.Controls.Add(hexViewPanel);
		hexViewTab.Location = new System.Drawing.Point(4, 38);
		hexViewTab.Name = "hexViewTab";
		hexViewTab.Size = new System.Drawing.Size(710, 420);
		hexViewTab.TabIndex = 5;
		hexViewTab.Text = "";
		hexViewTab.UseVisualStyleBackColor = true;
		// 
		// hexViewPanel
		// 
		hexViewPanel.AutoScroll = true;
		hexViewPanel.AutoSize = true;
		hexViewPanel.Controls.Add(hexGroup);
		hexViewPanel.Controls.Add(displayOptionsGroup);
		hexViewPanel.Controls.Add(autoConnectGroup);
		hexViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		hexViewPanel.Location = new System.Drawing.Point(0, 0);
		hexViewPanel.Name = "hexViewPanel";
		hexViewPanel.Padding = new System.Windows.Forms.Padding(10);
		hexViewPanel.Size = new System.Drawing.Size(710, 343);
		hexViewPanel.TabIndex = 0;
		// 
		// hexGroup
		// 
		hexGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		hexGroup.AutoSize = true;
		hexGroup.Controls.Add(timeoutUpDown);
		hexGroup.Controls.Add(smbusPciLabel);
		hexGroup.Controls.Add(smbusPciUpDown);
		hexGroup.Controls.Add(maxPciLabel);
		hexGroup.Controls.Add(smbusSharedWarningCheck);
		hexGroup.Location = new System.Drawing.Point(10, 230);
		hexGroup.Name = "hexGroup";
		hexGroup.Size = new System.Drawing.Size(313, 130);
		hexGroup.TabIndex = 2;
		hexGroup.TabStop = false;
		hexGroup.Text = "";
		// 
		// timeoutUpDown
		// 
		timeoutUpDown.Location = new System.Drawing.Point(200, 60);
		timeoutUpDown.Maximum = new decimal(new int[] {
			60,
			0,
			0,
			0});
		timeoutUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
		timeoutUpDown.Name = "timeoutUpDown";
		timeoutUpDown.Size = new System.Drawing.Size(100, 30);
		timeoutUpDown.TabIndex = 2;
		helpToolTip.SetToolTip(timeoutUpDown, "");
		timeoutUpDown.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
		timeoutUpDown.ValueChanged += new System.EventHandler(OnStatusTimeoutChanged);
		// 
		// smbusPciLabel
		// 
		smbusPciLabel.Location = new System.Drawing.Point(6, 60);
		smbusPciLabel.Name = "smbusPciLabel";
		smbusPciLabel.Size = new System.Drawing.Size(180, 30);
		smbusPciLabel.TabIndex = 3;
		smbusPciLabel.Text = "";
		smbusPciLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// smbusPciUpDown
		// 
		smbusPciUpDown.Location = new System.Drawing.Point(200, 25);
		smbusPciUpDown.Maximum = new decimal(new int[] {
			16,
			0,
			0,
			0});
		smbusPciUpDown.Name = "smbusPciUpDown";
		smbusPciUpDown.Size = new System.Drawing.Size(100, 30);
		smbusPciUpDown.TabIndex = 1;
		helpToolTip.SetToolTip(smbusPciUpDown, "");
		smbusPciUpDown.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
		smbusPciUpDown.ValueChanged += new System.EventHandler(OnMaxPciChanged);
		// 
		// maxPciLabel
		// 
		maxPciLabel.Location = new System.Drawing.Point(6, 25);
		maxPciLabel.Name = "maxPciLabel";
		maxPciLabel.Size = new System.Drawing.Size(180, 30);
		maxPciLabel.TabIndex = 0;
		maxPciLabel.Text = "";
		maxPciLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// smbusSharedWarningCheck
		// 
		smbusSharedWarningCheck.AutoSize = true;
		smbusSharedWarningCheck.Location = new System.Drawing.Point(6, 96);
		smbusSharedWarningCheck.Name = "smbusSharedWarningCheck";
		smbusSharedWarningCheck.Size = new System.Drawing.Size(250, 27);
		smbusSharedWarningCheck.TabIndex = 3;
		smbusSharedWarningCheck.Text = "";
		helpToolTip.SetToolTip(smbusSharedWarningCheck, "");
		smbusSharedWarningCheck.UseVisualStyleBackColor = true;
		smbusSharedWarningCheck.CheckedChanged += new System.EventHandler(OnSharedAccessWarningChanged);
		// 
		// displayOptionsGroup
		// 
		displayOptionsGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		displayOptionsGroup.AutoSize = true;
		displayOptionsGroup.Controls.Add(baudRateLabel);
		displayOptionsGroup.Controls.Add(baudCombo);
		displayOptionsGroup.Controls.Add(enableRtsCheck);
		displayOptionsGroup.Controls.Add(enableDtrCheck);
		displayOptionsGroup.Location = new System.Drawing.Point(10, 100);
		displayOptionsGroup.Name = "displayOptionsGroup";
		displayOptionsGroup.Size = new System.Drawing.Size(313, 120);
		displayOptionsGroup.TabIndex = 1;
		displayOptionsGroup.TabStop = false;
		displayOptionsGroup.Text = "";
		// 
		// baudRateLabel
		// 
		baudRateLabel.AutoSize = true;
		baudRateLabel.Location = new System.Drawing.Point(6, 26);
		baudRateLabel.Name = "baudRateLabel";
		baudRateLabel.Size = new System.Drawing.Size(80, 13);
		baudRateLabel.TabIndex = 0;
		baudRateLabel.Text = "";
		baudRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// baudCombo
		// 
		baudCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
		baudCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		baudCombo.FormattingEnabled = true;
		baudCombo.FormatString = "";
		baudCombo.Location = new System.Drawing.Point(150, 23);
		baudCombo.Name = "baudCombo";
		baudCombo.Size = new System.Drawing.Size(120, 21);
		baudCombo.TabIndex = 1;
		helpToolTip.SetToolTip(baudCombo, "");
		baudCombo.SelectedIndexChanged += new System.EventHandler(OnBaudRateChanged);
		baudCombo.TextUpdate += new System.EventHandler(ValidateBaudRate);
		// 
		// enableRtsCheck
		// 
		enableRtsCheck.AutoSize = true;
		enableRtsCheck.Location = new System.Drawing.Point(150, 80);
		enableRtsCheck.Name = "enableRtsCheck";
		enableRtsCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		enableRtsCheck.Size = new System.Drawing.Size(120, 27);
		enableRtsCheck.TabIndex = 3;
		enableRtsCheck.Text = "";
		helpToolTip.SetToolTip(enableRtsCheck, "");
		enableRtsCheck.UseVisualStyleBackColor = true;
		enableRtsCheck.CheckedChanged += new System.EventHandler(OnEnableRtsChanged);
		// 
		// enableDtrCheck
		// 
		enableDtrCheck.AutoSize = true;
		enableDtrCheck.Location = new System.Drawing.Point(6, 80);
		enableDtrCheck.Name = "enableDtrCheck";
		enableDtrCheck.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		enableDtrCheck.Size = new System.Drawing.Size(120, 27);
		enableDtrCheck.TabIndex = 2;
		enableDtrCheck.Text = "";
		helpToolTip.SetToolTip(enableDtrCheck, "");
		enableDtrCheck.UseVisualStyleBackColor = true;
		enableDtrCheck.CheckedChanged += new System.EventHandler(OnEnableDtrChanged);
		// 
		// autoConnectGroup
		// 
		autoConnectGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		autoConnectGroup.AutoSize = true;
		autoConnectGroup.Controls.Add(autoConnectDeviceCombo);
		autoConnectGroup.Controls.Add(autoConnectCheck);
		autoConnectGroup.Location = new System.Drawing.Point(10, 10);
		autoConnectGroup.Name = "autoConnectGroup";
		autoConnectGroup.Size = new System.Drawing.Size(313, 80);
		autoConnectGroup.TabIndex = 0;
		autoConnectGroup.TabStop = false;
		autoConnectGroup.Text = "";
		// 
		// autoConnectDeviceCombo
		// 
		autoConnectDeviceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		autoConnectDeviceCombo.FormattingEnabled = true;
		autoConnectDeviceCombo.Location = new System.Drawing.Point(150, 27);
		autoConnectDeviceCombo.Name = "autoConnectDeviceCombo";
		autoConnectDeviceCombo.Size = new System.Drawing.Size(150, 21);
		autoConnectDeviceCombo.TabIndex = 1;
		helpToolTip.SetToolTip(autoConnectDeviceCombo, "");
		autoConnectDeviceCombo.SelectedIndexChanged += new System.EventHandler(OnAutoConnectDeviceSelectionChanged);
		// 
		// autoConnectCheck
		// 
		autoConnectCheck.AutoSize = true;
		autoConnectCheck.Location = new System.Drawing.Point(6, 25);
		autoConnectCheck.Name = "autoConnectCheck";
		autoConnectCheck.Size = new System.Drawing.Size(130, 27);
		autoConnectCheck.TabIndex = 0;
		autoConnectCheck.Text = "";
		helpToolTip.SetToolTip(autoConnectCheck, "");
		autoConnectCheck.UseVisualStyleBackColor = true;
		autoConnectCheck.CheckedChanged += new System.EventHandler(OnAutoConnectCheckChanged);
		// 
		// logOptionsGroup
		// 
		logOptionsGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		logOptionsGroup.AutoSize = true;
		logOptionsGroup.Controls.Add(verboseCheck);
		logOptionsGroup.Location = new System.Drawing.Point(10, 400);
		logOptionsGroup.Name = "logOptionsGroup";
		logOptionsGroup.Size = new System.Drawing.Size(313, 70);
		logOptionsGroup.TabIndex = 2;
		logOptionsGroup.TabStop = false;
		logOptionsGroup.Text = "";
		logOptionsGroup.Visible = false;
		// 
		// verboseCheck
		// 
		verboseCheck.AutoSize = true;
		verboseCheck.Location = new System.Drawing.Point(6, 30);
		verboseCheck.Name = "verboseCheck";
		verboseCheck.Size = new System.Drawing.Size(300, 27);
		verboseCheck.TabIndex = 0;
		verboseCheck.Text = "";
		verboseCheck.UseVisualStyleBackColor = true;
		verboseCheck.CheckedChanged += new System.EventHandler(OnNoOp);
		// 
		// checkWpBeforeWriteCheck
		// 
		checkWpBeforeWriteCheck.AutoSize = true;
		checkWpBeforeWriteCheck.Location = new System.Drawing.Point(6, 98);
		checkWpBeforeWriteCheck.Name = "checkWpBeforeWriteCheck";
		checkWpBeforeWriteCheck.Size = new System.Drawing.Size(250, 27);
		checkWpBeforeWriteCheck.TabIndex = 0;
		checkWpBeforeWriteCheck.Text = "";
		helpToolTip.SetToolTip(checkWpBeforeWriteCheck, "");
		checkWpBeforeWriteCheck.UseVisualStyleBackColor = true;
		checkWpBeforeWriteCheck.CheckedChanged += new System.EventHandler(OnCheckWpChanged);
		// 
		// writeWarningCheck
		// 
		writeWarningCheck.AutoSize = true;
		writeWarningCheck.Location = new System.Drawing.Point(6, 131);
		writeWarningCheck.Name = "writeWarningCheck";
		writeWarningCheck.Size = new System.Drawing.Size(250, 27);
		writeWarningCheck.TabIndex = 1;
		writeWarningCheck.Text = "";
		helpToolTip.SetToolTip(writeWarningCheck, "");
		writeWarningCheck.UseVisualStyleBackColor = true;
		writeWarningCheck.CheckedChanged += new System.EventHandler(OnWriteWarningChanged);
		// 
		// logTab
		// 
		logTab.Controls.Add(fontPanel);
		logTab.Location = new System.Drawing.Point(4, 38);
		logTab.Name = "logTab";
		logTab.Size = new System.Drawing.Size(710, 420);
		logTab.TabIndex = 3;
		logTab.Text = "";
		logTab.UseVisualStyleBackColor = true;
		// 
		// showVerifyCheck
		// 
		showVerifyCheck.AutoSize = true;
		showVerifyCheck.Location = new System.Drawing.Point(6, 131);
		showVerifyCheck.Name = "showVerifyCheck";
		showVerifyCheck.Size = new System.Drawing.Size(250, 27);
		showVerifyCheck.TabIndex = 1;
		showVerifyCheck.Text = "";
		helpToolTip.SetToolTip(showVerifyCheck, "");
		showVerifyCheck.UseVisualStyleBackColor = true;
		showVerifyCheck.CheckedChanged += new System.EventHandler(OnShowVerifyButtonChanged);
		// 
		// smbusGroup
		// 
		smbusGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		smbusGroup.AutoSize = true;
		smbusGroup.Controls.Add(opacityTrack);
		smbusGroup.Controls.Add(moveOpacityCheck);
		smbusGroup.Controls.Add(opacityLabel);
		smbusGroup.Controls.Add(restoreLocationCheck);
		smbusGroup.Location = new System.Drawing.Point(10, 10);
		smbusGroup.Name = "smbusGroup";
		smbusGroup.Size = new System.Drawing.Size(313, 90);
		smbusGroup.TabIndex = 0;
		smbusGroup.TabStop = false;
		smbusGroup.Text = "";
		// 
		// opacityLabel
		// 
		opacityLabel.AutoSize = true;
		opacityLabel.Location = new System.Drawing.Point(6, 60);
		opacityLabel.Name = "opacityLabel";
		opacityLabel.Size = new System.Drawing.Size(60, 13);
		opacityLabel.TabIndex = 3;
		opacityLabel.Text = "";
		// 
		// opacityTrack
		// 
		opacityTrack.AutoSize = false;
		opacityTrack.LargeChange = 10;
		opacityTrack.Location = new System.Drawing.Point(100, 55);
		opacityTrack.Maximum = 100;
		opacityTrack.Minimum = 10;
		opacityTrack.Name = "opacityTrack";
		opacityTrack.Size = new System.Drawing.Size(200, 27);
		opacityTrack.TabIndex = 2;
		opacityTrack.TickFrequency = 10;
		opacityTrack.Value = 10;
		opacityTrack.ValueChanged += new System.EventHandler(OnOpacityValueChanged);
		opacityTrack.MouseEnter += new System.EventHandler(ResetOpacityOnEnter);
		opacityTrack.MouseDown += new System.Windows.Forms.MouseEventHandler(OnOpacityMouseDown);
		opacityTrack.MouseLeave += new System.EventHandler(ResetOpacityOnLeave);
		opacityTrack.MouseUp += new System.Windows.Forms.MouseEventHandler(OnOpacityMouseUp);
		// 
		// moveOpacityCheck
		// 
		moveOpacityCheck.AutoSize = true;
		moveOpacityCheck.Location = new System.Drawing.Point(150, 25);
		moveOpacityCheck.Name = "moveOpacityCheck";
		moveOpacityCheck.Size = new System.Drawing.Size(150, 27);
		moveOpacityCheck.TabIndex = 1;
		moveOpacityCheck.Text = "";
		helpToolTip.SetToolTip(moveOpacityCheck, "");
		moveOpacityCheck.UseVisualStyleBackColor = true;
		moveOpacityCheck.CheckedChanged += new System.EventHandler(OnMoveOpacityToggled);
		// 
		// restoreLocationCheck
		// 
		restoreLocationCheck.AutoSize = true;
		restoreLocationCheck.Location = new System.Drawing.Point(6, 25);
		restoreLocationCheck.Name = "restoreLocationCheck";
		restoreLocationCheck.Size = new System.Drawing.Size(140, 27);
		restoreLocationCheck.TabIndex = 0;
		restoreLocationCheck.Text = "";
		helpToolTip.SetToolTip(restoreLocationCheck, "");
		restoreLocationCheck.UseVisualStyleBackColor = true;
		restoreLocationCheck.CheckedChanged += new System.EventHandler(OnWindowLocationRestoreChanged);
		// 
		// refreshButton
		// 
		refreshButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		refreshButton.AutoSize = true;
		refreshButton.Location = new System.Drawing.Point(12, 426);
		refreshButton.Name = "refreshButton";
		refreshButton.Size = new System.Drawing.Size(90, 30);
		refreshButton.TabIndex = 5;
		refreshButton.Text = "";
		helpToolTip.SetToolTip(refreshButton, "");
		refreshButton.UseVisualStyleBackColor = true;
		refreshButton.Click += new System.EventHandler(OnResetSettingsClicked);
		// 
		// applyButton
		// 
		applyButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		applyButton.Location = new System.Drawing.Point(945, 426);
		applyButton.Name = "applyButton";
		applyButton.Size = new System.Drawing.Size(90, 30);
		applyButton.TabIndex = 4;
		applyButton.Text = "";
		applyButton.UseVisualStyleBackColor = true;
		applyButton.Click += new System.EventHandler(OnCancelClicked);
		// 
		// resetButton
		// 
		resetButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		resetButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		resetButton.Location = new System.Drawing.Point(1041, 426);
		resetButton.Name = "resetButton";
		resetButton.Size = new System.Drawing.Size(90, 30);
		resetButton.TabIndex = 3;
		resetButton.Text = "";
		resetButton.UseVisualStyleBackColor = true;
		resetButton.Click += new System.EventHandler(OnCloseClicked);
		// 
		// deviceTypeLabel
		// 
		deviceTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		deviceTypeLabel.AutoSize = true;
		deviceTypeLabel.Location = new System.Drawing.Point(200, 434);
		deviceTypeLabel.Name = "deviceTypeLabel";
		deviceTypeLabel.Size = new System.Drawing.Size(80, 13);
		deviceTypeLabel.TabIndex = 6;
		deviceTypeLabel.Text = "deviceTypeLabel";
		deviceTypeLabel.Visible = false;
		// 
		// helpLink
		// 
		helpLink.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		helpLink.AutoSize = true;
		helpLink.Location = new System.Drawing.Point(108, 434);
		helpLink.Name = "helpLink";
		helpLink.Size = new System.Drawing.Size(60, 13);
		helpLink.TabIndex = 7;
		helpLink.TabStop = true;
		helpLink.Text = "";
		helpLink.Visible = false;
		helpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnLinkClicked);
		// 
		// HexSettingsForm
		// 
		AcceptButton = closeButton;
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = resetButton;
		ClientSize = new System.Drawing.Size(1240, 470);
		Controls.Add(mainTabs);
		Controls.Add(resetButton);
		Controls.Add(closeButton);
		Controls.Add(refreshButton);
		Controls.Add(deviceTypeLabel);
		Controls.Add(applyButton);
		Controls.Add(helpLink);
		Controls.Add(mainMenu);
		Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
		MainMenuStrip = mainMenu;
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new System.Drawing.Size(600, 400);
		SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		mainTabs.ResumeLayout(false);
		generalTab.ResumeLayout(false);
		fontPreviewPanel.ResumeLayout(false);
		fontPreviewPanel.PerformLayout();
		connectionGroup.ResumeLayout(false);
		connectionGroup.PerformLayout();
		((System.ComponentModel.ISupportInitialize) fontColorSwatch).EndInit();
		((System.ComponentModel.ISupportInitialize) bgColorSwatch).EndInit();
		hexViewGroup.ResumeLayout(false);
		hexViewGroup.PerformLayout();
		hexViewTab.ResumeLayout(false);
		hexViewTab.PerformLayout();
		hexViewPanel.ResumeLayout(false);
		hexViewPanel.PerformLayout();
		hexGroup.ResumeLayout(false);
		hexGroup.PerformLayout();
		((System.ComponentModel.ISupportInitialize) timeoutUpDown).EndInit();
		((System.ComponentModel.ISupportInitialize) smbusPciUpDown).EndInit();
		displayOptionsGroup.ResumeLayout(false);
		displayOptionsGroup.PerformLayout();
		autoConnectGroup.ResumeLayout(false);
		autoConnectGroup.PerformLayout();
		connectionTab.ResumeLayout(false);
		connectionTab.PerformLayout();
		colorPanel.ResumeLayout(false);
		colorPanel.PerformLayout();
		logOptionsGroup.ResumeLayout(false);
		logOptionsGroup.PerformLayout();
		logGroup.ResumeLayout(false);
		logGroup.PerformLayout();
		displayGroup.ResumeLayout(false);
		displayGroup.PerformLayout();
		logTab.ResumeLayout(false);
		logTab.PerformLayout();
		fontPanel.ResumeLayout(false);
		fontPanel.PerformLayout();
		writeOptionsGroup.ResumeLayout(false);
		writeOptionsGroup.PerformLayout();
		spOptionsGroup.ResumeLayout(false);
		spOptionsGroup.PerformLayout();
		smbusGroup.ResumeLayout(false);
		smbusGroup.PerformLayout();
		((System.ComponentModel.ISupportInitialize) opacityTrack).EndInit();
		mainMenu.ResumeLayout(false);
		mainMenu.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}
}
