namespace ZWavePCController
{
    partial class ScheduleEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.setPoint0Start = new System.Windows.Forms.DateTimePicker();
            this.groupBoxMain = new System.Windows.Forms.GroupBox();
            this.setPoint8State = new System.Windows.Forms.ComboBox();
            this.setPoint8StateLabel = new System.Windows.Forms.Label();
            this.setPoint8StartLabel = new System.Windows.Forms.Label();
            this.setPoint8Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint8Start = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.setPoint7State = new System.Windows.Forms.ComboBox();
            this.setPoint7StateLabel = new System.Windows.Forms.Label();
            this.setPoint7StartLabel = new System.Windows.Forms.Label();
            this.setPoint7Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint7Start = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.setPoint6State = new System.Windows.Forms.ComboBox();
            this.setPoint6StateLabel = new System.Windows.Forms.Label();
            this.setPoint6StartLabel = new System.Windows.Forms.Label();
            this.setPoint6Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint6Start = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.setPoint5State = new System.Windows.Forms.ComboBox();
            this.setPoint5StateLabel = new System.Windows.Forms.Label();
            this.setPoint5StartLabel = new System.Windows.Forms.Label();
            this.setPoint5Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint5Start = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.setPoint4State = new System.Windows.Forms.ComboBox();
            this.setPoint4StateLabel = new System.Windows.Forms.Label();
            this.setPoint4StartLabel = new System.Windows.Forms.Label();
            this.setPoint4Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint4Start = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.setPoint3State = new System.Windows.Forms.ComboBox();
            this.setPoint3StateLabel = new System.Windows.Forms.Label();
            this.setPoint3StartLabel = new System.Windows.Forms.Label();
            this.setPoint3Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint3Start = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.setPoint2State = new System.Windows.Forms.ComboBox();
            this.setPoint2StateLabel = new System.Windows.Forms.Label();
            this.setPoint2StartLabel = new System.Windows.Forms.Label();
            this.setPoint2Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint2Start = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.setPoint1State = new System.Windows.Forms.ComboBox();
            this.setPoint1StateLabel = new System.Windows.Forms.Label();
            this.setPoint1StartLabel = new System.Windows.Forms.Label();
            this.setPoint1Enabled = new System.Windows.Forms.CheckBox();
            this.setPoint1Start = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.setPoint0State = new System.Windows.Forms.ComboBox();
            this.setPoint0StateLabel = new System.Windows.Forms.Label();
            this.setPoint0StartLabel = new System.Windows.Forms.Label();
            this.setPoint0Enabled = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(275, 382);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(356, 382);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // setPoint0Start
            // 
            this.setPoint0Start.CustomFormat = "HH:mm";
            this.setPoint0Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint0Start.Location = new System.Drawing.Point(189, 24);
            this.setPoint0Start.Name = "setPoint0Start";
            this.setPoint0Start.ShowUpDown = true;
            this.setPoint0Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint0Start.TabIndex = 2;
            // 
            // groupBoxMain
            // 
            this.groupBoxMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxMain.Controls.Add(this.setPoint8State);
            this.groupBoxMain.Controls.Add(this.setPoint8StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint8StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint8Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint8Start);
            this.groupBoxMain.Controls.Add(this.label12);
            this.groupBoxMain.Controls.Add(this.setPoint7State);
            this.groupBoxMain.Controls.Add(this.setPoint7StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint7StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint7Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint7Start);
            this.groupBoxMain.Controls.Add(this.label11);
            this.groupBoxMain.Controls.Add(this.setPoint6State);
            this.groupBoxMain.Controls.Add(this.setPoint6StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint6StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint6Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint6Start);
            this.groupBoxMain.Controls.Add(this.label10);
            this.groupBoxMain.Controls.Add(this.setPoint5State);
            this.groupBoxMain.Controls.Add(this.setPoint5StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint5StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint5Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint5Start);
            this.groupBoxMain.Controls.Add(this.label9);
            this.groupBoxMain.Controls.Add(this.setPoint4State);
            this.groupBoxMain.Controls.Add(this.setPoint4StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint4StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint4Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint4Start);
            this.groupBoxMain.Controls.Add(this.label8);
            this.groupBoxMain.Controls.Add(this.setPoint3State);
            this.groupBoxMain.Controls.Add(this.setPoint3StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint3StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint3Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint3Start);
            this.groupBoxMain.Controls.Add(this.label7);
            this.groupBoxMain.Controls.Add(this.setPoint2State);
            this.groupBoxMain.Controls.Add(this.setPoint2StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint2StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint2Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint2Start);
            this.groupBoxMain.Controls.Add(this.label6);
            this.groupBoxMain.Controls.Add(this.setPoint1State);
            this.groupBoxMain.Controls.Add(this.setPoint1StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint1StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint1Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint1Start);
            this.groupBoxMain.Controls.Add(this.label5);
            this.groupBoxMain.Controls.Add(this.setPoint0State);
            this.groupBoxMain.Controls.Add(this.setPoint0StateLabel);
            this.groupBoxMain.Controls.Add(this.setPoint0StartLabel);
            this.groupBoxMain.Controls.Add(this.setPoint0Enabled);
            this.groupBoxMain.Controls.Add(this.setPoint0Start);
            this.groupBoxMain.Controls.Add(this.label1);
            this.groupBoxMain.Location = new System.Drawing.Point(12, 12);
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.Size = new System.Drawing.Size(419, 350);
            this.groupBoxMain.TabIndex = 3;
            this.groupBoxMain.TabStop = false;
            this.groupBoxMain.Text = "groupBox1";
            // 
            // setPoint8State
            // 
            this.setPoint8State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint8State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint8State.FormattingEnabled = true;
            this.setPoint8State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint8State.Location = new System.Drawing.Point(295, 311);
            this.setPoint8State.Name = "setPoint8State";
            this.setPoint8State.Size = new System.Drawing.Size(110, 21);
            this.setPoint8State.TabIndex = 23;
            // 
            // setPoint8StateLabel
            // 
            this.setPoint8StateLabel.AutoSize = true;
            this.setPoint8StateLabel.Location = new System.Drawing.Point(257, 316);
            this.setPoint8StateLabel.Name = "setPoint8StateLabel";
            this.setPoint8StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint8StateLabel.TabIndex = 22;
            this.setPoint8StateLabel.Text = "State";
            // 
            // setPoint8StartLabel
            // 
            this.setPoint8StartLabel.AutoSize = true;
            this.setPoint8StartLabel.Location = new System.Drawing.Point(153, 316);
            this.setPoint8StartLabel.Name = "setPoint8StartLabel";
            this.setPoint8StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint8StartLabel.TabIndex = 19;
            this.setPoint8StartLabel.Text = "Start";
            // 
            // setPoint8Enabled
            // 
            this.setPoint8Enabled.AutoSize = true;
            this.setPoint8Enabled.Location = new System.Drawing.Point(82, 315);
            this.setPoint8Enabled.Name = "setPoint8Enabled";
            this.setPoint8Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint8Enabled.TabIndex = 17;
            this.setPoint8Enabled.Text = "Enabled";
            this.setPoint8Enabled.UseVisualStyleBackColor = true;
            this.setPoint8Enabled.CheckedChanged += new System.EventHandler(this.setPoint8Enabled_CheckedChanged);
            // 
            // setPoint8Start
            // 
            this.setPoint8Start.CustomFormat = "HH:mm";
            this.setPoint8Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint8Start.Location = new System.Drawing.Point(189, 312);
            this.setPoint8Start.Name = "setPoint8Start";
            this.setPoint8Start.ShowUpDown = true;
            this.setPoint8Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint8Start.TabIndex = 18;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(6, 316);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(70, 13);
            this.label12.TabIndex = 16;
            this.label12.Text = "Set Point 8";
            // 
            // setPoint7State
            // 
            this.setPoint7State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint7State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint7State.FormattingEnabled = true;
            this.setPoint7State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint7State.Location = new System.Drawing.Point(295, 275);
            this.setPoint7State.Name = "setPoint7State";
            this.setPoint7State.Size = new System.Drawing.Size(110, 21);
            this.setPoint7State.TabIndex = 23;
            // 
            // setPoint7StateLabel
            // 
            this.setPoint7StateLabel.AutoSize = true;
            this.setPoint7StateLabel.Location = new System.Drawing.Point(257, 280);
            this.setPoint7StateLabel.Name = "setPoint7StateLabel";
            this.setPoint7StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint7StateLabel.TabIndex = 22;
            this.setPoint7StateLabel.Text = "State";
            // 
            // setPoint7StartLabel
            // 
            this.setPoint7StartLabel.AutoSize = true;
            this.setPoint7StartLabel.Location = new System.Drawing.Point(153, 280);
            this.setPoint7StartLabel.Name = "setPoint7StartLabel";
            this.setPoint7StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint7StartLabel.TabIndex = 19;
            this.setPoint7StartLabel.Text = "Start";
            // 
            // setPoint7Enabled
            // 
            this.setPoint7Enabled.AutoSize = true;
            this.setPoint7Enabled.Location = new System.Drawing.Point(82, 279);
            this.setPoint7Enabled.Name = "setPoint7Enabled";
            this.setPoint7Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint7Enabled.TabIndex = 17;
            this.setPoint7Enabled.Text = "Enabled";
            this.setPoint7Enabled.UseVisualStyleBackColor = true;
            this.setPoint7Enabled.CheckedChanged += new System.EventHandler(this.setPoint7Enabled_CheckedChanged);
            // 
            // setPoint7Start
            // 
            this.setPoint7Start.CustomFormat = "HH:mm";
            this.setPoint7Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint7Start.Location = new System.Drawing.Point(189, 276);
            this.setPoint7Start.Name = "setPoint7Start";
            this.setPoint7Start.ShowUpDown = true;
            this.setPoint7Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint7Start.TabIndex = 18;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(6, 280);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 16;
            this.label11.Text = "Set Point 7";
            // 
            // setPoint6State
            // 
            this.setPoint6State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint6State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint6State.FormattingEnabled = true;
            this.setPoint6State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint6State.Location = new System.Drawing.Point(295, 239);
            this.setPoint6State.Name = "setPoint6State";
            this.setPoint6State.Size = new System.Drawing.Size(110, 21);
            this.setPoint6State.TabIndex = 23;
            // 
            // setPoint6StateLabel
            // 
            this.setPoint6StateLabel.AutoSize = true;
            this.setPoint6StateLabel.Location = new System.Drawing.Point(257, 244);
            this.setPoint6StateLabel.Name = "setPoint6StateLabel";
            this.setPoint6StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint6StateLabel.TabIndex = 22;
            this.setPoint6StateLabel.Text = "State";
            // 
            // setPoint6StartLabel
            // 
            this.setPoint6StartLabel.AutoSize = true;
            this.setPoint6StartLabel.Location = new System.Drawing.Point(153, 244);
            this.setPoint6StartLabel.Name = "setPoint6StartLabel";
            this.setPoint6StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint6StartLabel.TabIndex = 19;
            this.setPoint6StartLabel.Text = "Start";
            // 
            // setPoint6Enabled
            // 
            this.setPoint6Enabled.AutoSize = true;
            this.setPoint6Enabled.Location = new System.Drawing.Point(82, 243);
            this.setPoint6Enabled.Name = "setPoint6Enabled";
            this.setPoint6Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint6Enabled.TabIndex = 17;
            this.setPoint6Enabled.Text = "Enabled";
            this.setPoint6Enabled.UseVisualStyleBackColor = true;
            this.setPoint6Enabled.CheckedChanged += new System.EventHandler(this.setPoint6Enabled_CheckedChanged);
            // 
            // setPoint6Start
            // 
            this.setPoint6Start.CustomFormat = "HH:mm";
            this.setPoint6Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint6Start.Location = new System.Drawing.Point(189, 240);
            this.setPoint6Start.Name = "setPoint6Start";
            this.setPoint6Start.ShowUpDown = true;
            this.setPoint6Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint6Start.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(6, 244);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 16;
            this.label10.Text = "Set Point 6";
            // 
            // setPoint5State
            // 
            this.setPoint5State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint5State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint5State.FormattingEnabled = true;
            this.setPoint5State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint5State.Location = new System.Drawing.Point(295, 203);
            this.setPoint5State.Name = "setPoint5State";
            this.setPoint5State.Size = new System.Drawing.Size(110, 21);
            this.setPoint5State.TabIndex = 23;
            // 
            // setPoint5StateLabel
            // 
            this.setPoint5StateLabel.AutoSize = true;
            this.setPoint5StateLabel.Location = new System.Drawing.Point(257, 208);
            this.setPoint5StateLabel.Name = "setPoint5StateLabel";
            this.setPoint5StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint5StateLabel.TabIndex = 22;
            this.setPoint5StateLabel.Text = "State";
            // 
            // setPoint5StartLabel
            // 
            this.setPoint5StartLabel.AutoSize = true;
            this.setPoint5StartLabel.Location = new System.Drawing.Point(153, 208);
            this.setPoint5StartLabel.Name = "setPoint5StartLabel";
            this.setPoint5StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint5StartLabel.TabIndex = 19;
            this.setPoint5StartLabel.Text = "Start";
            // 
            // setPoint5Enabled
            // 
            this.setPoint5Enabled.AutoSize = true;
            this.setPoint5Enabled.Location = new System.Drawing.Point(82, 207);
            this.setPoint5Enabled.Name = "setPoint5Enabled";
            this.setPoint5Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint5Enabled.TabIndex = 17;
            this.setPoint5Enabled.Text = "Enabled";
            this.setPoint5Enabled.UseVisualStyleBackColor = true;
            this.setPoint5Enabled.CheckedChanged += new System.EventHandler(this.setPoint5Enabled_CheckedChanged);
            // 
            // setPoint5Start
            // 
            this.setPoint5Start.CustomFormat = "HH:mm";
            this.setPoint5Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint5Start.Location = new System.Drawing.Point(189, 204);
            this.setPoint5Start.Name = "setPoint5Start";
            this.setPoint5Start.ShowUpDown = true;
            this.setPoint5Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint5Start.TabIndex = 18;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(6, 208);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(70, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "Set Point 5";
            // 
            // setPoint4State
            // 
            this.setPoint4State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint4State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint4State.FormattingEnabled = true;
            this.setPoint4State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint4State.Location = new System.Drawing.Point(295, 167);
            this.setPoint4State.Name = "setPoint4State";
            this.setPoint4State.Size = new System.Drawing.Size(110, 21);
            this.setPoint4State.TabIndex = 23;
            // 
            // setPoint4StateLabel
            // 
            this.setPoint4StateLabel.AutoSize = true;
            this.setPoint4StateLabel.Location = new System.Drawing.Point(257, 172);
            this.setPoint4StateLabel.Name = "setPoint4StateLabel";
            this.setPoint4StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint4StateLabel.TabIndex = 22;
            this.setPoint4StateLabel.Text = "State";
            // 
            // setPoint4StartLabel
            // 
            this.setPoint4StartLabel.AutoSize = true;
            this.setPoint4StartLabel.Location = new System.Drawing.Point(153, 172);
            this.setPoint4StartLabel.Name = "setPoint4StartLabel";
            this.setPoint4StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint4StartLabel.TabIndex = 19;
            this.setPoint4StartLabel.Text = "Start";
            // 
            // setPoint4Enabled
            // 
            this.setPoint4Enabled.AutoSize = true;
            this.setPoint4Enabled.Location = new System.Drawing.Point(82, 171);
            this.setPoint4Enabled.Name = "setPoint4Enabled";
            this.setPoint4Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint4Enabled.TabIndex = 17;
            this.setPoint4Enabled.Text = "Enabled";
            this.setPoint4Enabled.UseVisualStyleBackColor = true;
            this.setPoint4Enabled.CheckedChanged += new System.EventHandler(this.setPoint4Enabled_CheckedChanged);
            // 
            // setPoint4Start
            // 
            this.setPoint4Start.CustomFormat = "HH:mm";
            this.setPoint4Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint4Start.Location = new System.Drawing.Point(189, 168);
            this.setPoint4Start.Name = "setPoint4Start";
            this.setPoint4Start.ShowUpDown = true;
            this.setPoint4Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint4Start.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(6, 172);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Set Point 4";
            // 
            // setPoint3State
            // 
            this.setPoint3State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint3State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint3State.FormattingEnabled = true;
            this.setPoint3State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint3State.Location = new System.Drawing.Point(295, 131);
            this.setPoint3State.Name = "setPoint3State";
            this.setPoint3State.Size = new System.Drawing.Size(110, 21);
            this.setPoint3State.TabIndex = 23;
            // 
            // setPoint3StateLabel
            // 
            this.setPoint3StateLabel.AutoSize = true;
            this.setPoint3StateLabel.Location = new System.Drawing.Point(257, 136);
            this.setPoint3StateLabel.Name = "setPoint3StateLabel";
            this.setPoint3StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint3StateLabel.TabIndex = 22;
            this.setPoint3StateLabel.Text = "State";
            // 
            // setPoint3StartLabel
            // 
            this.setPoint3StartLabel.AutoSize = true;
            this.setPoint3StartLabel.Location = new System.Drawing.Point(153, 136);
            this.setPoint3StartLabel.Name = "setPoint3StartLabel";
            this.setPoint3StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint3StartLabel.TabIndex = 19;
            this.setPoint3StartLabel.Text = "Start";
            // 
            // setPoint3Enabled
            // 
            this.setPoint3Enabled.AutoSize = true;
            this.setPoint3Enabled.Location = new System.Drawing.Point(82, 135);
            this.setPoint3Enabled.Name = "setPoint3Enabled";
            this.setPoint3Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint3Enabled.TabIndex = 17;
            this.setPoint3Enabled.Text = "Enabled";
            this.setPoint3Enabled.UseVisualStyleBackColor = true;
            this.setPoint3Enabled.CheckedChanged += new System.EventHandler(this.setPoint3Enabled_CheckedChanged);
            // 
            // setPoint3Start
            // 
            this.setPoint3Start.CustomFormat = "HH:mm";
            this.setPoint3Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint3Start.Location = new System.Drawing.Point(189, 132);
            this.setPoint3Start.Name = "setPoint3Start";
            this.setPoint3Start.ShowUpDown = true;
            this.setPoint3Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint3Start.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(6, 136);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Set Point 3";
            // 
            // setPoint2State
            // 
            this.setPoint2State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint2State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint2State.FormattingEnabled = true;
            this.setPoint2State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint2State.Location = new System.Drawing.Point(295, 95);
            this.setPoint2State.Name = "setPoint2State";
            this.setPoint2State.Size = new System.Drawing.Size(110, 21);
            this.setPoint2State.TabIndex = 23;
            // 
            // setPoint2StateLabel
            // 
            this.setPoint2StateLabel.AutoSize = true;
            this.setPoint2StateLabel.Location = new System.Drawing.Point(257, 100);
            this.setPoint2StateLabel.Name = "setPoint2StateLabel";
            this.setPoint2StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint2StateLabel.TabIndex = 22;
            this.setPoint2StateLabel.Text = "State";
            // 
            // setPoint2StartLabel
            // 
            this.setPoint2StartLabel.AutoSize = true;
            this.setPoint2StartLabel.Location = new System.Drawing.Point(153, 100);
            this.setPoint2StartLabel.Name = "setPoint2StartLabel";
            this.setPoint2StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint2StartLabel.TabIndex = 19;
            this.setPoint2StartLabel.Text = "Start";
            // 
            // setPoint2Enabled
            // 
            this.setPoint2Enabled.AutoSize = true;
            this.setPoint2Enabled.Location = new System.Drawing.Point(82, 99);
            this.setPoint2Enabled.Name = "setPoint2Enabled";
            this.setPoint2Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint2Enabled.TabIndex = 17;
            this.setPoint2Enabled.Text = "Enabled";
            this.setPoint2Enabled.UseVisualStyleBackColor = true;
            this.setPoint2Enabled.CheckedChanged += new System.EventHandler(this.setPoint2Enabled_CheckedChanged);
            // 
            // setPoint2Start
            // 
            this.setPoint2Start.CustomFormat = "HH:mm";
            this.setPoint2Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint2Start.Location = new System.Drawing.Point(189, 96);
            this.setPoint2Start.Name = "setPoint2Start";
            this.setPoint2Start.ShowUpDown = true;
            this.setPoint2Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint2Start.TabIndex = 18;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Set Point 2";
            // 
            // setPoint1State
            // 
            this.setPoint1State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint1State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint1State.FormattingEnabled = true;
            this.setPoint1State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint1State.Location = new System.Drawing.Point(295, 59);
            this.setPoint1State.Name = "setPoint1State";
            this.setPoint1State.Size = new System.Drawing.Size(110, 21);
            this.setPoint1State.TabIndex = 15;
            // 
            // setPoint1StateLabel
            // 
            this.setPoint1StateLabel.AutoSize = true;
            this.setPoint1StateLabel.Location = new System.Drawing.Point(257, 64);
            this.setPoint1StateLabel.Name = "setPoint1StateLabel";
            this.setPoint1StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint1StateLabel.TabIndex = 14;
            this.setPoint1StateLabel.Text = "State";
            // 
            // setPoint1StartLabel
            // 
            this.setPoint1StartLabel.AutoSize = true;
            this.setPoint1StartLabel.Location = new System.Drawing.Point(153, 64);
            this.setPoint1StartLabel.Name = "setPoint1StartLabel";
            this.setPoint1StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint1StartLabel.TabIndex = 11;
            this.setPoint1StartLabel.Text = "Start";
            // 
            // setPoint1Enabled
            // 
            this.setPoint1Enabled.AutoSize = true;
            this.setPoint1Enabled.Location = new System.Drawing.Point(82, 63);
            this.setPoint1Enabled.Name = "setPoint1Enabled";
            this.setPoint1Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint1Enabled.TabIndex = 9;
            this.setPoint1Enabled.Text = "Enabled";
            this.setPoint1Enabled.UseVisualStyleBackColor = true;
            this.setPoint1Enabled.CheckedChanged += new System.EventHandler(this.setPoint1Enabled_CheckedChanged);
            // 
            // setPoint1Start
            // 
            this.setPoint1Start.CustomFormat = "HH:mm";
            this.setPoint1Start.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.setPoint1Start.Location = new System.Drawing.Point(189, 60);
            this.setPoint1Start.Name = "setPoint1Start";
            this.setPoint1Start.ShowUpDown = true;
            this.setPoint1Start.Size = new System.Drawing.Size(60, 20);
            this.setPoint1Start.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Set Point 1";
            // 
            // setPoint0State
            // 
            this.setPoint0State.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.setPoint0State.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.setPoint0State.FormattingEnabled = true;
            this.setPoint0State.Items.AddRange(new object[] {
            "Heating",
            "Energy Saving"});
            this.setPoint0State.Location = new System.Drawing.Point(295, 23);
            this.setPoint0State.Name = "setPoint0State";
            this.setPoint0State.Size = new System.Drawing.Size(110, 21);
            this.setPoint0State.TabIndex = 7;
            // 
            // setPoint0StateLabel
            // 
            this.setPoint0StateLabel.AutoSize = true;
            this.setPoint0StateLabel.Location = new System.Drawing.Point(257, 28);
            this.setPoint0StateLabel.Name = "setPoint0StateLabel";
            this.setPoint0StateLabel.Size = new System.Drawing.Size(32, 13);
            this.setPoint0StateLabel.TabIndex = 6;
            this.setPoint0StateLabel.Text = "State";
            // 
            // setPoint0StartLabel
            // 
            this.setPoint0StartLabel.AutoSize = true;
            this.setPoint0StartLabel.Location = new System.Drawing.Point(153, 28);
            this.setPoint0StartLabel.Name = "setPoint0StartLabel";
            this.setPoint0StartLabel.Size = new System.Drawing.Size(30, 13);
            this.setPoint0StartLabel.TabIndex = 3;
            this.setPoint0StartLabel.Text = "Start";
            // 
            // setPoint0Enabled
            // 
            this.setPoint0Enabled.AutoSize = true;
            this.setPoint0Enabled.Location = new System.Drawing.Point(82, 27);
            this.setPoint0Enabled.Name = "setPoint0Enabled";
            this.setPoint0Enabled.Size = new System.Drawing.Size(65, 17);
            this.setPoint0Enabled.TabIndex = 1;
            this.setPoint0Enabled.Text = "Enabled";
            this.setPoint0Enabled.UseVisualStyleBackColor = true;
            this.setPoint0Enabled.CheckedChanged += new System.EventHandler(this.setPoint0Enabled_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Set Point 0";
            // 
            // ScheduleEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 417);
            this.Controls.Add(this.groupBoxMain);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleEditForm";
            this.Text = "Edit Schedule";
            this.groupBoxMain.ResumeLayout(false);
            this.groupBoxMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DateTimePicker setPoint0Start;
        private System.Windows.Forms.GroupBox groupBoxMain;
        private System.Windows.Forms.Label setPoint0StartLabel;
        private System.Windows.Forms.CheckBox setPoint0Enabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox setPoint0State;
        private System.Windows.Forms.Label setPoint0StateLabel;
        private System.Windows.Forms.ComboBox setPoint1State;
        private System.Windows.Forms.Label setPoint1StateLabel;
        private System.Windows.Forms.Label setPoint1StartLabel;
        private System.Windows.Forms.CheckBox setPoint1Enabled;
        private System.Windows.Forms.DateTimePicker setPoint1Start;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox setPoint2State;
        private System.Windows.Forms.Label setPoint2StateLabel;
        private System.Windows.Forms.Label setPoint2StartLabel;
        private System.Windows.Forms.CheckBox setPoint2Enabled;
        private System.Windows.Forms.DateTimePicker setPoint2Start;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox setPoint3State;
        private System.Windows.Forms.Label setPoint3StateLabel;
        private System.Windows.Forms.Label setPoint3StartLabel;
        private System.Windows.Forms.CheckBox setPoint3Enabled;
        private System.Windows.Forms.DateTimePicker setPoint3Start;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox setPoint4State;
        private System.Windows.Forms.Label setPoint4StateLabel;
        private System.Windows.Forms.Label setPoint4StartLabel;
        private System.Windows.Forms.CheckBox setPoint4Enabled;
        private System.Windows.Forms.DateTimePicker setPoint4Start;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox setPoint5State;
        private System.Windows.Forms.Label setPoint5StateLabel;
        private System.Windows.Forms.Label setPoint5StartLabel;
        private System.Windows.Forms.CheckBox setPoint5Enabled;
        private System.Windows.Forms.DateTimePicker setPoint5Start;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox setPoint6State;
        private System.Windows.Forms.Label setPoint6StateLabel;
        private System.Windows.Forms.Label setPoint6StartLabel;
        private System.Windows.Forms.CheckBox setPoint6Enabled;
        private System.Windows.Forms.DateTimePicker setPoint6Start;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox setPoint7State;
        private System.Windows.Forms.Label setPoint7StateLabel;
        private System.Windows.Forms.Label setPoint7StartLabel;
        private System.Windows.Forms.CheckBox setPoint7Enabled;
        private System.Windows.Forms.DateTimePicker setPoint7Start;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox setPoint8State;
        private System.Windows.Forms.Label setPoint8StateLabel;
        private System.Windows.Forms.Label setPoint8StartLabel;
        private System.Windows.Forms.CheckBox setPoint8Enabled;
        private System.Windows.Forms.DateTimePicker setPoint8Start;
        private System.Windows.Forms.Label label12;
    }
}
