namespace SpectrumSpy
{
    partial class MainForm
    {
        private System.Windows.Forms.TableLayoutPanel settingsTableLayoutPanel;
        private System.Windows.Forms.Button playStopButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox spanComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown centerNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TrackBar rfGainTrackBar;
        private System.Windows.Forms.ComboBox displayStyleComboBox;
        private System.Windows.Forms.Label label5;
        private SDRSharp.PanView.Waterfall waterfall;
        private System.Windows.Forms.SplitContainer splitContainer;
        private SDRSharp.PanView.SpectrumAnalyzer spectrumAnalyzer;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown minYNumericUpDown;
        private System.Windows.Forms.NumericUpDown maxYNumericUpDown;
        private System.Windows.Forms.Button screenshotButton;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.settingsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.displayStyleComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.playStopButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.spanComboBox = new System.Windows.Forms.ComboBox();
            this.centerNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.rfGainTrackBar = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.maxYNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minYNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.screenshotButton = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.spectrumAnalyzer = new SDRSharp.PanView.SpectrumAnalyzer();
            this.waterfall = new SDRSharp.PanView.Waterfall();
            this.settingsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.centerNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfGainTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxYNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minYNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsTableLayoutPanel
            // 
            this.settingsTableLayoutPanel.ColumnCount = 16;
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.settingsTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.settingsTableLayoutPanel.Controls.Add(this.displayStyleComboBox, 13, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.label4, 10, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.playStopButton, 0, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.label1, 1, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.spanComboBox, 2, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.centerNumericUpDown, 4, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.label2, 3, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.rfGainTrackBar, 11, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.label5, 12, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.label6, 6, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.label7, 8, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.maxYNumericUpDown, 9, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.minYNumericUpDown, 7, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.label3, 5, 0);
            this.settingsTableLayoutPanel.Controls.Add(this.screenshotButton, 15, 0);
            this.settingsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingsTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.settingsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.settingsTableLayoutPanel.Name = "settingsTableLayoutPanel";
            this.settingsTableLayoutPanel.RowCount = 1;
            this.settingsTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.settingsTableLayoutPanel.Size = new System.Drawing.Size(974, 35);
            this.settingsTableLayoutPanel.TabIndex = 34;
            // 
            // displayStyleComboBox
            // 
            this.displayStyleComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.displayStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayStyleComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.displayStyleComboBox.FormattingEnabled = true;
            this.displayStyleComboBox.Items.AddRange(new object[] {
            "Simple Curve",
            "Static Gradient",
            "Dynamic Gradient",
            "Old school"});
            this.displayStyleComboBox.Location = new System.Drawing.Point(789, 5);
            this.displayStyleComboBox.Name = "displayStyleComboBox";
            this.displayStyleComboBox.Size = new System.Drawing.Size(138, 24);
            this.displayStyleComboBox.TabIndex = 9;
            this.displayStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.displayStyleComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(511, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "RF Gain:";
            // 
            // playStopButton
            // 
            this.playStopButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.playStopButton.FlatAppearance.BorderSize = 0;
            this.playStopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.playStopButton.Image = global::SpectrumSpy.Properties.Resources.sdr_start;
            this.playStopButton.Location = new System.Drawing.Point(3, 3);
            this.playStopButton.Name = "playStopButton";
            this.playStopButton.Size = new System.Drawing.Size(30, 29);
            this.playStopButton.TabIndex = 0;
            this.playStopButton.Click += new System.EventHandler(this.OnPlayButtonClick);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Span:";
            // 
            // spanComboBox
            // 
            this.spanComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.spanComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.spanComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spanComboBox.FormattingEnabled = true;
            this.spanComboBox.Items.AddRange(new object[] {
            "10 MHz",
            "20 MHz",
            "50 MHz",
            "100 MHz",
            "200 MHz",
            "500 MHz",
            "1 GHz",
            "Full"});
            this.spanComboBox.Location = new System.Drawing.Point(80, 5);
            this.spanComboBox.Name = "spanComboBox";
            this.spanComboBox.Size = new System.Drawing.Size(76, 24);
            this.spanComboBox.TabIndex = 2;
            this.spanComboBox.SelectedIndexChanged += new System.EventHandler(this.spanComboBox_SelectedIndexChanged);
            // 
            // centerNumericUpDown
            // 
            this.centerNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.centerNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.centerNumericUpDown.Location = new System.Drawing.Point(209, 6);
            this.centerNumericUpDown.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.centerNumericUpDown.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.centerNumericUpDown.Name = "centerNumericUpDown";
            this.centerNumericUpDown.Size = new System.Drawing.Size(60, 23);
            this.centerNumericUpDown.TabIndex = 4;
            this.centerNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.centerNumericUpDown.ThousandsSeparator = true;
            this.centerNumericUpDown.Value = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.centerNumericUpDown.ValueChanged += new System.EventHandler(this.centerNumericUpDown_ValueChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(162, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Center:";
            // 
            // rfGainTrackBar
            // 
            this.rfGainTrackBar.Location = new System.Drawing.Point(566, 3);
            this.rfGainTrackBar.Maximum = 21;
            this.rfGainTrackBar.Name = "rfGainTrackBar";
            this.rfGainTrackBar.Size = new System.Drawing.Size(178, 29);
            this.rfGainTrackBar.TabIndex = 7;
            this.rfGainTrackBar.Value = 5;
            this.rfGainTrackBar.Scroll += new System.EventHandler(this.rfGainTrackBar_Scroll);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(750, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Style:";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(310, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Min Y:";
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(409, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Max Y:";
            // 
            // maxYNumericUpDown
            // 
            this.maxYNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.maxYNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxYNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxYNumericUpDown.Location = new System.Drawing.Point(455, 6);
            this.maxYNumericUpDown.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.maxYNumericUpDown.Minimum = new decimal(new int[] {
            80,
            0,
            0,
            -2147483648});
            this.maxYNumericUpDown.Name = "maxYNumericUpDown";
            this.maxYNumericUpDown.Size = new System.Drawing.Size(50, 23);
            this.maxYNumericUpDown.TabIndex = 4;
            this.maxYNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maxYNumericUpDown.ThousandsSeparator = true;
            this.maxYNumericUpDown.ValueChanged += new System.EventHandler(this.OnMaxYValueChanged);
            // 
            // minYNumericUpDown
            // 
            this.minYNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.minYNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.minYNumericUpDown.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.minYNumericUpDown.Location = new System.Drawing.Point(353, 6);
            this.minYNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.minYNumericUpDown.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.minYNumericUpDown.Name = "minYNumericUpDown";
            this.minYNumericUpDown.Size = new System.Drawing.Size(50, 23);
            this.minYNumericUpDown.TabIndex = 4;
            this.minYNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.minYNumericUpDown.ThousandsSeparator = true;
            this.minYNumericUpDown.Value = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
            this.minYNumericUpDown.ValueChanged += new System.EventHandler(this.OnMinYValueChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(275, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "MHz";
            // 
            // screenshotButton
            // 
            this.screenshotButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.screenshotButton.FlatAppearance.BorderSize = 0;
            this.screenshotButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.screenshotButton.Image = global::SpectrumSpy.Properties.Resources.camera;
            this.screenshotButton.Location = new System.Drawing.Point(941, 3);
            this.screenshotButton.Name = "screenshotButton";
            this.screenshotButton.Size = new System.Drawing.Size(30, 29);
            this.screenshotButton.TabIndex = 0;
            this.screenshotButton.Click += new System.EventHandler(this.screenshotButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 35);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.spectrumAnalyzer);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.waterfall);
            this.splitContainer.Size = new System.Drawing.Size(974, 726);
            this.splitContainer.SplitterDistance = 467;
            this.splitContainer.TabIndex = 38;
            // 
            // spectrumAnalyzer
            // 
            this.spectrumAnalyzer.Attack = 0.8F;
            this.spectrumAnalyzer.BandType = SDRSharp.PanView.BandType.Center;
            this.spectrumAnalyzer.CenterFrequency = ((long)(100000000));
            this.spectrumAnalyzer.Contrast = 0;
            this.spectrumAnalyzer.Decay = 0.5F;
            this.spectrumAnalyzer.DisplayOffset = 0;
            this.spectrumAnalyzer.DisplayRange = 90;
            this.spectrumAnalyzer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spectrumAnalyzer.EnableFilter = false;
            this.spectrumAnalyzer.EnableFilterMove = false;
            this.spectrumAnalyzer.EnableFrequencyMarker = false;
            this.spectrumAnalyzer.EnableHotTracking = true;
            this.spectrumAnalyzer.EnableSideFilterResize = false;
            this.spectrumAnalyzer.EnableSNR = false;
            this.spectrumAnalyzer.FilterBandwidth = 0;
            this.spectrumAnalyzer.FilterOffset = 0;
            this.spectrumAnalyzer.Frequency = ((long)(0));
            this.spectrumAnalyzer.Location = new System.Drawing.Point(0, 0);
            this.spectrumAnalyzer.MarkPeaks = false;
            this.spectrumAnalyzer.Name = "spectrumAnalyzer";
            this.spectrumAnalyzer.Size = new System.Drawing.Size(974, 467);
            this.spectrumAnalyzer.SpectrumStyle = SDRSharp.PanView.SpectrumStyle.StaticGradient;
            this.spectrumAnalyzer.SpectrumWidth = 100000000;
            this.spectrumAnalyzer.StatusText = null;
            this.spectrumAnalyzer.StepSize = 1000000;
            this.spectrumAnalyzer.TabIndex = 35;
            this.spectrumAnalyzer.UseSmoothing = true;
            this.spectrumAnalyzer.UseSnap = false;
            this.spectrumAnalyzer.UseStepSizeForDisplay = false;
            this.spectrumAnalyzer.Zoom = 0;
            this.spectrumAnalyzer.CenterFrequencyChanged += new SDRSharp.PanView.ManualFrequencyChangeEventHandler(this.OnCenterFrequencyChanged);
            // 
            // waterfall
            // 
            this.waterfall.Attack = 0F;
            this.waterfall.BandType = SDRSharp.PanView.BandType.Lower;
            this.waterfall.CenterFrequency = ((long)(0));
            this.waterfall.Contrast = 0;
            this.waterfall.Decay = 0F;
            this.waterfall.DisplayOffset = 0;
            this.waterfall.DisplayRange = 90;
            this.waterfall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.waterfall.EnableFilter = false;
            this.waterfall.EnableFilterMove = false;
            this.waterfall.EnableFrequencyMarker = false;
            this.waterfall.EnableHotTracking = true;
            this.waterfall.EnableSideFilterResize = false;
            this.waterfall.FilterBandwidth = 0;
            this.waterfall.FilterOffset = 0;
            this.waterfall.Frequency = ((long)(0));
            this.waterfall.Location = new System.Drawing.Point(0, 0);
            this.waterfall.Name = "waterfall";
            this.waterfall.Size = new System.Drawing.Size(974, 255);
            this.waterfall.SpectrumWidth = 0;
            this.waterfall.StepSize = 0;
            this.waterfall.TabIndex = 37;
            this.waterfall.TimestampInterval = 100;
            this.waterfall.UseSmoothing = false;
            this.waterfall.UseSnap = false;
            this.waterfall.UseTimestamps = true;
            this.waterfall.Zoom = 0;
            this.waterfall.CenterFrequencyChanged += new SDRSharp.PanView.ManualFrequencyChangeEventHandler(this.OnCenterFrequencyChanged);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(974, 761);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.settingsTableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(990, 800);
            this.Name = "MainForm";
            this.Text = "Spectrum Spy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Resize += new System.EventHandler(this.OnResize);
            this.Move += new System.EventHandler(this.OnMove);
            this.settingsTableLayoutPanel.ResumeLayout(false);
            this.settingsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.centerNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rfGainTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxYNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minYNumericUpDown)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
