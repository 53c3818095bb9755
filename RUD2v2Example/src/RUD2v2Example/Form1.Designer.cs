namespace RUD2v2Example
{
	partial class Form1
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonReadProxy;
        private System.Windows.Forms.TextBox textBoxReadProxy;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBoxGetVersion;
        private System.Windows.Forms.Button buttonGetVersion;
        private System.Windows.Forms.Button usbButtonConnect;
        private System.Windows.Forms.Button buttonDeviceList;
        private System.Windows.Forms.DataGridView deviceList;
        private System.Windows.Forms.DataGridViewTextBoxColumn Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn Serial;
        private System.Windows.Forms.DataGridViewTextBoxColumn Description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Port;
        private System.Windows.Forms.Button buttonReadMifare;
        private System.Windows.Forms.TextBox textBoxReadMifare;
        private System.Windows.Forms.Button buttonReadEM;
        private System.Windows.Forms.TextBox textBoxReadEM;
        private System.Windows.Forms.Button buttonBuzzerON;
        private System.Windows.Forms.Button buttonBuzzerOff;
        private System.Windows.Forms.Button buttonRelayOff;
        private System.Windows.Forms.Button buttonLedRedOff;
        private System.Windows.Forms.Button buttonLedRedOn;
        private System.Windows.Forms.Button buttonLedGreenOff;
        private System.Windows.Forms.Button buttonLedGreenOn;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
        {
            this.buttonReadProxy = new System.Windows.Forms.Button();
            this.textBoxReadProxy = new System.Windows.Forms.TextBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBoxGetVersion = new System.Windows.Forms.TextBox();
            this.buttonGetVersion = new System.Windows.Forms.Button();
            this.usbButtonConnect = new System.Windows.Forms.Button();
            this.buttonDeviceList = new System.Windows.Forms.Button();
            this.deviceList = new System.Windows.Forms.DataGridView();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Port = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonReadMifare = new System.Windows.Forms.Button();
            this.textBoxReadMifare = new System.Windows.Forms.TextBox();
            this.buttonReadEM = new System.Windows.Forms.Button();
            this.textBoxReadEM = new System.Windows.Forms.TextBox();
            this.buttonBuzzerON = new System.Windows.Forms.Button();
            this.buttonBuzzerOff = new System.Windows.Forms.Button();
            this.buttonRelayOff = new System.Windows.Forms.Button();
            this.buttonLedRedOff = new System.Windows.Forms.Button();
            this.buttonLedRedOn = new System.Windows.Forms.Button();
            this.buttonLedGreenOff = new System.Windows.Forms.Button();
            this.buttonLedGreenOn = new System.Windows.Forms.Button();
            System.Windows.Forms.Button buttonRelayON = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.deviceList)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonReadProxy
            // 
            this.buttonReadProxy.Location = new System.Drawing.Point(43, 298);
            this.buttonReadProxy.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReadProxy.Name = "buttonReadProxy";
            this.buttonReadProxy.Size = new System.Drawing.Size(139, 30);
            this.buttonReadProxy.TabIndex = 8;
            this.buttonReadProxy.Text = "Read Proxy";
            this.buttonReadProxy.UseVisualStyleBackColor = true;
            this.buttonReadProxy.Click += new System.EventHandler(this.buttonReadProxy_Click);
            // 
            // textBoxReadProxy
            // 
            this.textBoxReadProxy.Location = new System.Drawing.Point(239, 302);
            this.textBoxReadProxy.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxReadProxy.MaxLength = 16;
            this.textBoxReadProxy.Name = "textBoxReadProxy";
            this.textBoxReadProxy.ReadOnly = true;
            this.textBoxReadProxy.Size = new System.Drawing.Size(572, 22);
            this.textBoxReadProxy.TabIndex = 7;
            // 
            // buttonExit
            // 
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonExit.Location = new System.Drawing.Point(672, 684);
            this.buttonExit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(139, 30);
            this.buttonExit.TabIndex = 8;
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(239, 66);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.MaxLength = 16;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(452, 22);
            this.textBox1.TabIndex = 7;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(43, 63);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(139, 30);
            this.button1.TabIndex = 8;
            this.button1.Text = "Read Proxy";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBoxGetVersion
            // 
            this.textBoxGetVersion.Location = new System.Drawing.Point(239, 66);
            this.textBoxGetVersion.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxGetVersion.MaxLength = 16;
            this.textBoxGetVersion.Name = "textBoxGetVersion";
            this.textBoxGetVersion.ReadOnly = true;
            this.textBoxGetVersion.Size = new System.Drawing.Size(572, 22);
            this.textBoxGetVersion.TabIndex = 7;
            // 
            // buttonGetVersion
            // 
            this.buttonGetVersion.Location = new System.Drawing.Point(43, 63);
            this.buttonGetVersion.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGetVersion.Name = "buttonGetVersion";
            this.buttonGetVersion.Size = new System.Drawing.Size(139, 30);
            this.buttonGetVersion.TabIndex = 8;
            this.buttonGetVersion.Text = "Get Version";
            this.buttonGetVersion.UseVisualStyleBackColor = true;
            this.buttonGetVersion.Click += new System.EventHandler(this.buttonGetVersion_Click);
            // 
            // usbButtonConnect
            // 
            this.usbButtonConnect.Location = new System.Drawing.Point(43, 229);
            this.usbButtonConnect.Margin = new System.Windows.Forms.Padding(4);
            this.usbButtonConnect.Name = "usbButtonConnect";
            this.usbButtonConnect.Size = new System.Drawing.Size(139, 46);
            this.usbButtonConnect.TabIndex = 11;
            this.usbButtonConnect.Text = "Connect with the selected device";
            this.usbButtonConnect.UseVisualStyleBackColor = true;
            this.usbButtonConnect.Click += new System.EventHandler(this.usbButtonConnect_Click);
            // 
            // buttonDeviceList
            // 
            this.buttonDeviceList.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDeviceList.Location = new System.Drawing.Point(43, 138);
            this.buttonDeviceList.Margin = new System.Windows.Forms.Padding(0);
            this.buttonDeviceList.Name = "buttonDeviceList";
            this.buttonDeviceList.Size = new System.Drawing.Size(139, 28);
            this.buttonDeviceList.TabIndex = 10;
            this.buttonDeviceList.Text = "Device List";
            this.buttonDeviceList.UseVisualStyleBackColor = true;
            this.buttonDeviceList.Click += new System.EventHandler(this.buttonDeviceList_Click);
            // 
            // deviceList
            // 
            this.deviceList.AllowUserToAddRows = false;
            this.deviceList.AllowUserToDeleteRows = false;
            this.deviceList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.deviceList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.deviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.deviceList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Number,
            this.Serial,
            this.Description,
            this.Port});
            this.deviceList.Location = new System.Drawing.Point(239, 138);
            this.deviceList.Margin = new System.Windows.Forms.Padding(0);
            this.deviceList.Name = "deviceList";
            this.deviceList.ReadOnly = true;
            this.deviceList.Size = new System.Drawing.Size(573, 137);
            this.deviceList.TabIndex = 9;
            // 
            // Number
            // 
            this.Number.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Number.HeaderText = "Number";
            this.Number.Name = "Number";
            this.Number.ReadOnly = true;
            this.Number.Width = 83;
            // 
            // Serial
            // 
            this.Serial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Serial.HeaderText = "SerialNumber";
            this.Serial.Name = "Serial";
            this.Serial.ReadOnly = true;
            this.Serial.Width = 119;
            // 
            // Description
            // 
            this.Description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.Width = 104;
            // 
            // Port
            // 
            this.Port.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Port.HeaderText = "Port";
            this.Port.Name = "Port";
            this.Port.ReadOnly = true;
            this.Port.Width = 59;
            // 
            // buttonReadMifare
            // 
            this.buttonReadMifare.Location = new System.Drawing.Point(43, 350);
            this.buttonReadMifare.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReadMifare.Name = "buttonReadMifare";
            this.buttonReadMifare.Size = new System.Drawing.Size(139, 30);
            this.buttonReadMifare.TabIndex = 13;
            this.buttonReadMifare.Text = "Read Mifare";
            this.buttonReadMifare.UseVisualStyleBackColor = true;
            this.buttonReadMifare.Click += new System.EventHandler(this.buttonReadMifare_Click);
            // 
            // textBoxReadMifare
            // 
            this.textBoxReadMifare.Location = new System.Drawing.Point(239, 354);
            this.textBoxReadMifare.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxReadMifare.MaxLength = 16;
            this.textBoxReadMifare.Name = "textBoxReadMifare";
            this.textBoxReadMifare.ReadOnly = true;
            this.textBoxReadMifare.Size = new System.Drawing.Size(572, 22);
            this.textBoxReadMifare.TabIndex = 12;
            // 
            // buttonReadEM
            // 
            this.buttonReadEM.Location = new System.Drawing.Point(43, 402);
            this.buttonReadEM.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReadEM.Name = "buttonReadEM";
            this.buttonReadEM.Size = new System.Drawing.Size(139, 30);
            this.buttonReadEM.TabIndex = 15;
            this.buttonReadEM.Text = "Read EM Card";
            this.buttonReadEM.UseVisualStyleBackColor = true;
            this.buttonReadEM.Click += new System.EventHandler(this.buttonReadEM_Click);
            // 
            // textBoxReadEM
            // 
            this.textBoxReadEM.Location = new System.Drawing.Point(239, 406);
            this.textBoxReadEM.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxReadEM.MaxLength = 16;
            this.textBoxReadEM.Name = "textBoxReadEM";
            this.textBoxReadEM.ReadOnly = true;
            this.textBoxReadEM.Size = new System.Drawing.Size(572, 22);
            this.textBoxReadEM.TabIndex = 14;
            // 
            // buttonBuzzerON
            // 
            this.buttonBuzzerON.Location = new System.Drawing.Point(43, 516);
            this.buttonBuzzerON.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBuzzerON.Name = "buttonBuzzerON";
            this.buttonBuzzerON.Size = new System.Drawing.Size(139, 30);
            this.buttonBuzzerON.TabIndex = 16;
            this.buttonBuzzerON.Text = "buzzer On";
            this.buttonBuzzerON.UseVisualStyleBackColor = true;
            this.buttonBuzzerON.Click += new System.EventHandler(this.buttonBuzzerON_Click);
            // 
            // buttonBuzzerOff
            // 
            this.buttonBuzzerOff.Location = new System.Drawing.Point(190, 516);
            this.buttonBuzzerOff.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBuzzerOff.Name = "buttonBuzzerOff";
            this.buttonBuzzerOff.Size = new System.Drawing.Size(139, 30);
            this.buttonBuzzerOff.TabIndex = 17;
            this.buttonBuzzerOff.Text = "buzzer Off";
            this.buttonBuzzerOff.UseVisualStyleBackColor = true;
            this.buttonBuzzerOff.Click += new System.EventHandler(this.buttonBuzzerOff_Click);
            // 
            // buttonRelayOff
            // 
            this.buttonRelayOff.Location = new System.Drawing.Point(563, 516);
            this.buttonRelayOff.Margin = new System.Windows.Forms.Padding(4);
            this.buttonRelayOff.Name = "buttonRelayOff";
            this.buttonRelayOff.Size = new System.Drawing.Size(139, 30);
            this.buttonRelayOff.TabIndex = 19;
            this.buttonRelayOff.Text = "relay Off";
            this.buttonRelayOff.UseVisualStyleBackColor = true;
            this.buttonRelayOff.Click += new System.EventHandler(this.buttonRelayOff_Click);
            // 
            // buttonRelayON
            // 
            buttonRelayON.Location = new System.Drawing.Point(416, 516);
            buttonRelayON.Margin = new System.Windows.Forms.Padding(4);
            buttonRelayON.Name = "buttonRelayON";
            buttonRelayON.Size = new System.Drawing.Size(139, 30);
            buttonRelayON.TabIndex = 18;
            buttonRelayON.Text = "relay On";
            buttonRelayON.UseVisualStyleBackColor = true;
            buttonRelayON.Click += new System.EventHandler(this.buttonRelayON_Click);
            // 
            // buttonLedRedOff
            // 
            this.buttonLedRedOff.Cursor = System.Windows.Forms.Cursors.Cross;
            this.buttonLedRedOff.Location = new System.Drawing.Point(190, 600);
            this.buttonLedRedOff.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLedRedOff.Name = "buttonLedRedOff";
            this.buttonLedRedOff.Size = new System.Drawing.Size(139, 30);
            this.buttonLedRedOff.TabIndex = 21;
            this.buttonLedRedOff.Text = "led Red Off";
            this.buttonLedRedOff.UseVisualStyleBackColor = true;
            this.buttonLedRedOff.Click += new System.EventHandler(this.buttonLedRedOff_Click);
            // 
            // buttonLedRedOn
            // 
            this.buttonLedRedOn.Location = new System.Drawing.Point(43, 600);
            this.buttonLedRedOn.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLedRedOn.Name = "buttonLedRedOn";
            this.buttonLedRedOn.Size = new System.Drawing.Size(139, 30);
            this.buttonLedRedOn.TabIndex = 20;
            this.buttonLedRedOn.Text = "led Red On";
            this.buttonLedRedOn.UseVisualStyleBackColor = true;
            this.buttonLedRedOn.Click += new System.EventHandler(this.buttonLedRedOn_Click);
            // 
            // buttonLedGreenOff
            // 
            this.buttonLedGreenOff.Location = new System.Drawing.Point(190, 638);
            this.buttonLedGreenOff.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLedGreenOff.Name = "buttonLedGreenOff";
            this.buttonLedGreenOff.Size = new System.Drawing.Size(139, 30);
            this.buttonLedGreenOff.TabIndex = 23;
            this.buttonLedGreenOff.Text = "led Green Off";
            this.buttonLedGreenOff.UseVisualStyleBackColor = true;
            this.buttonLedGreenOff.Click += new System.EventHandler(this.buttonLedGreenOff_Click);
            // 
            // buttonLedGreenOn
            // 
            this.buttonLedGreenOn.Location = new System.Drawing.Point(43, 638);
            this.buttonLedGreenOn.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLedGreenOn.Name = "buttonLedGreenOn";
            this.buttonLedGreenOn.Size = new System.Drawing.Size(139, 30);
            this.buttonLedGreenOn.TabIndex = 22;
            this.buttonLedGreenOn.Text = "led Green On";
            this.buttonLedGreenOn.UseVisualStyleBackColor = true;
            this.buttonLedGreenOn.Click += new System.EventHandler(this.buttonLedGreenOn_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 727);
            this.Controls.Add(this.buttonLedGreenOff);
            this.Controls.Add(this.buttonLedGreenOn);
            this.Controls.Add(this.buttonLedRedOff);
            this.Controls.Add(this.buttonLedRedOn);
            this.Controls.Add(this.buttonRelayOff);
            this.Controls.Add(buttonRelayON);
            this.Controls.Add(this.buttonBuzzerOff);
            this.Controls.Add(this.buttonBuzzerON);
            this.Controls.Add(this.buttonReadEM);
            this.Controls.Add(this.textBoxReadEM);
            this.Controls.Add(this.buttonReadMifare);
            this.Controls.Add(this.textBoxReadMifare);
            this.Controls.Add(this.usbButtonConnect);
            this.Controls.Add(this.buttonDeviceList);
            this.Controls.Add(this.deviceList);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonGetVersion);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.buttonReadProxy);
            this.Controls.Add(this.textBoxGetVersion);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.textBoxReadProxy);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.Text = "RUD4Tester";
            ((System.ComponentModel.ISupportInitialize)(this.deviceList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
