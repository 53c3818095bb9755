namespace TelvoRix
{
  partial class Form1
  {
    /// <summary> 
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.buttonLibVersion = new System.Windows.Forms.Button();
      this.textBoxLibVersion = new System.Windows.Forms.TextBox();
      this.buttonFindReaders = new System.Windows.Forms.Button();
      this.listViewReaders = new System.Windows.Forms.ListView();
      this.columnSerial = new System.Windows.Forms.ColumnHeader();
      this.columnDescription = new System.Windows.Forms.ColumnHeader();
      this.columnPort = new System.Windows.Forms.ColumnHeader();
      this.buttonConnect = new System.Windows.Forms.Button();
      this.buttonDisconnect = new System.Windows.Forms.Button();
      this.labelConnection = new System.Windows.Forms.Label();
      this.labelSector = new System.Windows.Forms.Label();
      this.textBoxSector = new System.Windows.Forms.TextBox();
      this.labelBlock = new System.Windows.Forms.Label();
      this.textBoxBlock = new System.Windows.Forms.TextBox();
      this.labelKey = new System.Windows.Forms.Label();
      this.textBoxKey = new System.Windows.Forms.TextBox();
      this.radioButtonKeyA = new System.Windows.Forms.RadioButton();
      this.radioButtonKeyB = new System.Windows.Forms.RadioButton();
      this.labelData = new System.Windows.Forms.Label();
      this.textBoxData = new System.Windows.Forms.TextBox();
      this.buttonRead = new System.Windows.Forms.Button();
      this.buttonWrite = new System.Windows.Forms.Button();
      this.buttonPastText = new System.Windows.Forms.Button();
      this.buttonReadCardBuffer = new System.Windows.Forms.Button();
      this.buttonReadCardId = new System.Windows.Forms.Button();
      this.buttonReadSignature = new System.Windows.Forms.Button();
      this.buttonReadCardCode = new System.Windows.Forms.Button();
      this.textBoxCardInfo = new System.Windows.Forms.TextBox();
      this.textBoxCardCode = new System.Windows.Forms.TextBox();
      this.buttonWriteCardCode = new System.Windows.Forms.Button();
      this.richTextBoxMessage = new System.Windows.Forms.RichTextBox();
      this.SuspendLayout();
      // 
      // buttonLibVersion
      // 
      this.buttonLibVersion.Location = new System.Drawing.Point(12, 12);
      this.buttonLibVersion.Name = "buttonLibVersion";
      this.buttonLibVersion.Size = new System.Drawing.Size(130, 28);
      this.buttonLibVersion.TabIndex = 0;
      this.buttonLibVersion.Text = "Library Versions";
      this.buttonLibVersion.UseVisualStyleBackColor = true;
      this.buttonLibVersion.Click += new System.EventHandler(this.buttonLibVersion_Click);
      // 
      // textBoxLibVersion
      // 
      this.textBoxLibVersion.Location = new System.Drawing.Point(150, 12);
      this.textBoxLibVersion.Multiline = true;
      this.textBoxLibVersion.Name = "textBoxLibVersion";
      this.textBoxLibVersion.ReadOnly = true;
      this.textBoxLibVersion.Size = new System.Drawing.Size(590, 40);
      this.textBoxLibVersion.TabIndex = 1;
      // 
      // buttonFindReaders
      // 
      this.buttonFindReaders.Location = new System.Drawing.Point(12, 60);
      this.buttonFindReaders.Name = "buttonFindReaders";
      this.buttonFindReaders.Size = new System.Drawing.Size(130, 28);
      this.buttonFindReaders.TabIndex = 2;
      this.buttonFindReaders.Text = "Find Readers";
      this.buttonFindReaders.UseVisualStyleBackColor = true;
      this.buttonFindReaders.Click += new System.EventHandler(this.buttonFindReaders_Click);
      // 
      // listViewReaders
      // 
      this.listViewReaders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
      this.columnSerial,
      this.columnDescription,
      this.columnPort});
      this.listViewReaders.FullRowSelect = true;
      this.listViewReaders.HideSelection = false;
      this.listViewReaders.Location = new System.Drawing.Point(150, 60);
      this.listViewReaders.MultiSelect = false;
      this.listViewReaders.Name = "listViewReaders";
      this.listViewReaders.Size = new System.Drawing.Size(590, 110);
      this.listViewReaders.TabIndex = 3;
      this.listViewReaders.View = System.Windows.Forms.View.Details;
      // 
      // columnSerial
      // 
      this.columnSerial.Text = "Serial";
      this.columnSerial.Width = 180;
      // 
      // columnDescription
      // 
      this.columnDescription.Text = "Description";
      this.columnDescription.Width = 250;
      // 
      // columnPort
      // 
      this.columnPort.Text = "Port";
      this.columnPort.Width = 120;
      // 
      // buttonConnect
      // 
      this.buttonConnect.Location = new System.Drawing.Point(12, 94);
      this.buttonConnect.Name = "buttonConnect";
      this.buttonConnect.Size = new System.Drawing.Size(130, 28);
      this.buttonConnect.TabIndex = 4;
      this.buttonConnect.Text = "Connect";
      this.buttonConnect.UseVisualStyleBackColor = true;
      this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
      // 
      // buttonDisconnect
      // 
      this.buttonDisconnect.Location = new System.Drawing.Point(12, 128);
      this.buttonDisconnect.Name = "buttonDisconnect";
      this.buttonDisconnect.Size = new System.Drawing.Size(130, 28);
      this.buttonDisconnect.TabIndex = 5;
      this.buttonDisconnect.Text = "Disconnect";
      this.buttonDisconnect.UseVisualStyleBackColor = true;
      this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
      // 
      // labelConnection
      // 
      this.labelConnection.AutoSize = true;
      this.labelConnection.Location = new System.Drawing.Point(12, 162);
      this.labelConnection.Name = "labelConnection";
      this.labelConnection.Text = "Not connected";
      // 
      // labelSector
      // 
      this.labelSector.AutoSize = true;
      this.labelSector.Location = new System.Drawing.Point(12, 195);
      this.labelSector.Name = "labelSector";
      this.labelSector.Text = "Sector";
      // 
      // textBoxSector
      // 
      this.textBoxSector.Location = new System.Drawing.Point(60, 192);
      this.textBoxSector.MaxLength = 3;
      this.textBoxSector.Name = "textBoxSector";
      this.textBoxSector.Size = new System.Drawing.Size(60, 20);
      this.textBoxSector.TabIndex = 6;
      this.textBoxSector.Text = "0";
      // 
      // labelBlock
      // 
      this.labelBlock.AutoSize = true;
      this.labelBlock.Location = new System.Drawing.Point(135, 195);
      this.labelBlock.Name = "labelBlock";
      this.labelBlock.Text = "Block";
      // 
      // textBoxBlock
      // 
      this.textBoxBlock.Location = new System.Drawing.Point(180, 192);
      this.textBoxBlock.MaxLength = 3;
      this.textBoxBlock.Name = "textBoxBlock";
      this.textBoxBlock.Size = new System.Drawing.Size(60, 20);
      this.textBoxBlock.TabIndex = 7;
      this.textBoxBlock.Text = "0";
      // 
      // labelKey
      // 
      this.labelKey.AutoSize = true;
      this.labelKey.Location = new System.Drawing.Point(255, 195);
      this.labelKey.Name = "labelKey";
      this.labelKey.Text = "Key";
      // 
      // textBoxKey
      // 
      this.textBoxKey.Location = new System.Drawing.Point(290, 192);
      this.textBoxKey.MaxLength = 12;
      this.textBoxKey.Name = "textBoxKey";
      this.textBoxKey.Size = new System.Drawing.Size(145, 20);
      this.textBoxKey.TabIndex = 8;
      // 
      // radioButtonKeyA
      // 
      this.radioButtonKeyA.AutoSize = true;
      this.radioButtonKeyA.Checked = true;
      this.radioButtonKeyA.Location = new System.Drawing.Point(450, 193);
      this.radioButtonKeyA.Name = "radioButtonKeyA";
      this.radioButtonKeyA.TabIndex = 9;
      this.radioButtonKeyA.Text = "Key A";
      this.radioButtonKeyA.UseVisualStyleBackColor = true;
      // 
      // radioButtonKeyB
      // 
      this.radioButtonKeyB.AutoSize = true;
      this.radioButtonKeyB.Location = new System.Drawing.Point(520, 193);
      this.radioButtonKeyB.Name = "radioButtonKeyB";
      this.radioButtonKeyB.TabIndex = 10;
      this.radioButtonKeyB.Text = "Key B";
      this.radioButtonKeyB.UseVisualStyleBackColor = true;
      // 
      // labelData
      // 
      this.labelData.AutoSize = true;
      this.labelData.Location = new System.Drawing.Point(12, 229);
      this.labelData.Name = "labelData";
      this.labelData.Text = "Data";
      // 
      // textBoxData
      // 
      this.textBoxData.Location = new System.Drawing.Point(60, 226);
      this.textBoxData.MaxLength = 32;
      this.textBoxData.Name = "textBoxData";
      this.textBoxData.Size = new System.Drawing.Size(375, 20);
      this.textBoxData.TabIndex = 11;
      // 
      // buttonRead
      // 
      this.buttonRead.Location = new System.Drawing.Point(450, 222);
      this.buttonRead.Name = "buttonRead";
      this.buttonRead.Size = new System.Drawing.Size(90, 28);
      this.buttonRead.TabIndex = 12;
      this.buttonRead.Text = "Read";
      this.buttonRead.UseVisualStyleBackColor = true;
      this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
      // 
      // buttonWrite
      // 
      this.buttonWrite.Location = new System.Drawing.Point(545, 222);
      this.buttonWrite.Name = "buttonWrite";
      this.buttonWrite.Size = new System.Drawing.Size(90, 28);
      this.buttonWrite.TabIndex = 13;
      this.buttonWrite.Text = "Write";
      this.buttonWrite.UseVisualStyleBackColor = true;
      this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
      // 
      // buttonPastText
      // 
      this.buttonPastText.Location = new System.Drawing.Point(640, 222);
      this.buttonPastText.Name = "buttonPastText";
      this.buttonPastText.Size = new System.Drawing.Size(100, 28);
      this.buttonPastText.TabIndex = 14;
      this.buttonPastText.Text = "Past Text";
      this.buttonPastText.UseVisualStyleBackColor = true;
      this.buttonPastText.Click += new System.EventHandler(this.buttonPastText_Click);
      // 
      // buttonReadCardBuffer
      // 
      this.buttonReadCardBuffer.Location = new System.Drawing.Point(12, 266);
      this.buttonReadCardBuffer.Name = "buttonReadCardBuffer";
      this.buttonReadCardBuffer.Size = new System.Drawing.Size(140, 28);
      this.buttonReadCardBuffer.TabIndex = 15;
      this.buttonReadCardBuffer.Text = "Read Card Buffer";
      this.buttonReadCardBuffer.UseVisualStyleBackColor = true;
      this.buttonReadCardBuffer.Click += new System.EventHandler(this.buttonReadCardBuffer_Click);
      // 
      // buttonReadCardId
      // 
      this.buttonReadCardId.Location = new System.Drawing.Point(157, 266);
      this.buttonReadCardId.Name = "buttonReadCardId";
      this.buttonReadCardId.Size = new System.Drawing.Size(140, 28);
      this.buttonReadCardId.TabIndex = 16;
      this.buttonReadCardId.Text = "Read Card ID";
      this.buttonReadCardId.UseVisualStyleBackColor = true;
      this.buttonReadCardId.Click += new System.EventHandler(this.buttonReadCardId_Click);
      // 
      // buttonReadSignature
      // 
      this.buttonReadSignature.Location = new System.Drawing.Point(302, 266);
      this.buttonReadSignature.Name = "buttonReadSignature";
      this.buttonReadSignature.Size = new System.Drawing.Size(140, 28);
      this.buttonReadSignature.TabIndex = 17;
      this.buttonReadSignature.Text = "Read Signature";
      this.buttonReadSignature.UseVisualStyleBackColor = true;
      this.buttonReadSignature.Click += new System.EventHandler(this.buttonReadSignature_Click);
      // 
      // buttonReadCardCode
      // 
      this.buttonReadCardCode.Location = new System.Drawing.Point(447, 266);
      this.buttonReadCardCode.Name = "buttonReadCardCode";
      this.buttonReadCardCode.Size = new System.Drawing.Size(140, 28);
      this.buttonReadCardCode.TabIndex = 18;
      this.buttonReadCardCode.Text = "Read Card Code";
      this.buttonReadCardCode.UseVisualStyleBackColor = true;
      this.buttonReadCardCode.Click += new System.EventHandler(this.buttonReadCardCode_Click);
      // 
      // textBoxCardInfo
      // 
      this.textBoxCardInfo.Location = new System.Drawing.Point(12, 302);
      this.textBoxCardInfo.Name = "textBoxCardInfo";
      this.textBoxCardInfo.ReadOnly = true;
      this.textBoxCardInfo.Size = new System.Drawing.Size(575, 20);
      this.textBoxCardInfo.TabIndex = 19;
      // 
      // textBoxCardCode
      // 
      this.textBoxCardCode.Location = new System.Drawing.Point(12, 336);
      this.textBoxCardCode.MaxLength = 54;
      this.textBoxCardCode.Name = "textBoxCardCode";
      this.textBoxCardCode.Size = new System.Drawing.Size(430, 20);
      this.textBoxCardCode.TabIndex = 20;
      // 
      // buttonWriteCardCode
      // 
      this.buttonWriteCardCode.Location = new System.Drawing.Point(447, 332);
      this.buttonWriteCardCode.Name = "buttonWriteCardCode";
      this.buttonWriteCardCode.Size = new System.Drawing.Size(140, 28);
      this.buttonWriteCardCode.TabIndex = 21;
      this.buttonWriteCardCode.Text = "Write Card Code";
      this.buttonWriteCardCode.UseVisualStyleBackColor = true;
      this.buttonWriteCardCode.Click += new System.EventHandler(this.buttonWriteCardCode_Click);
      // 
      // richTextBoxMessage
      // 
      this.richTextBoxMessage.Location = new System.Drawing.Point(12, 372);
      this.richTextBoxMessage.Name = "richTextBoxMessage";
      this.richTextBoxMessage.ReadOnly = true;
      this.richTextBoxMessage.Size = new System.Drawing.Size(728, 316);
      this.richTextBoxMessage.TabIndex = 22;
      this.richTextBoxMessage.Text = "";
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(752, 700);
      this.Controls.Add(this.richTextBoxMessage);
      this.Controls.Add(this.buttonWriteCardCode);
      this.Controls.Add(this.textBoxCardCode);
      this.Controls.Add(this.textBoxCardInfo);
      this.Controls.Add(this.buttonReadCardCode);
      this.Controls.Add(this.buttonReadSignature);
      this.Controls.Add(this.buttonReadCardId);
      this.Controls.Add(this.buttonReadCardBuffer);
      this.Controls.Add(this.buttonPastText);
      this.Controls.Add(this.buttonWrite);
      this.Controls.Add(this.buttonRead);
      this.Controls.Add(this.textBoxData);
      this.Controls.Add(this.labelData);
      this.Controls.Add(this.radioButtonKeyB);
      this.Controls.Add(this.radioButtonKeyA);
      this.Controls.Add(this.textBoxKey);
      this.Controls.Add(this.labelKey);
      this.Controls.Add(this.textBoxBlock);
      this.Controls.Add(this.labelBlock);
      this.Controls.Add(this.textBoxSector);
      this.Controls.Add(this.labelSector);
      this.Controls.Add(this.labelConnection);
      this.Controls.Add(this.buttonDisconnect);
      this.Controls.Add(this.buttonConnect);
      this.Controls.Add(this.listViewReaders);
      this.Controls.Add(this.buttonFindReaders);
      this.Controls.Add(this.textBoxLibVersion);
      this.Controls.Add(this.buttonLibVersion);
      this.Name = "Form1";
      this.Text = "TelvoRix - Mifare Classic";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button buttonLibVersion;
    private System.Windows.Forms.TextBox textBoxLibVersion;
    private System.Windows.Forms.Button buttonFindReaders;
    private System.Windows.Forms.ListView listViewReaders;
    private System.Windows.Forms.ColumnHeader columnSerial;
    private System.Windows.Forms.ColumnHeader columnDescription;
    private System.Windows.Forms.ColumnHeader columnPort;
    private System.Windows.Forms.Button buttonConnect;
    private System.Windows.Forms.Button buttonDisconnect;
    private System.Windows.Forms.Label labelConnection;
    private System.Windows.Forms.Label labelSector;
    private System.Windows.Forms.TextBox textBoxSector;
    private System.Windows.Forms.Label labelBlock;
    private System.Windows.Forms.TextBox textBoxBlock;
    private System.Windows.Forms.Label labelKey;
    private System.Windows.Forms.TextBox textBoxKey;
    private System.Windows.Forms.RadioButton radioButtonKeyA;
    private System.Windows.Forms.RadioButton radioButtonKeyB;
    private System.Windows.Forms.Label labelData;
    private System.Windows.Forms.TextBox textBoxData;
    private System.Windows.Forms.Button buttonRead;
    private System.Windows.Forms.Button buttonWrite;
    private System.Windows.Forms.Button buttonPastText;
    private System.Windows.Forms.Button buttonReadCardBuffer;
    private System.Windows.Forms.Button buttonReadCardId;
    private System.Windows.Forms.Button buttonReadSignature;
    private System.Windows.Forms.Button buttonReadCardCode;
    private System.Windows.Forms.TextBox textBoxCardInfo;
    private System.Windows.Forms.TextBox textBoxCardCode;
    private System.Windows.Forms.Button buttonWriteCardCode;
    private System.Windows.Forms.RichTextBox richTextBoxMessage;

  }
}
