namespace TelvoRix
{
  partial class Form2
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
      this.textBoxPastText = new System.Windows.Forms.TextBox();
      this.radioButtonPastTextNormal = new System.Windows.Forms.RadioButton();
      this.radioButtonPastTextReverse = new System.Windows.Forms.RadioButton();
      this.buttonPastTextOK = new System.Windows.Forms.Button();
      this.buttonPastTextCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // textBoxPastText
      // 
      this.textBoxPastText.Location = new System.Drawing.Point(16, 60);
      this.textBoxPastText.Margin = new System.Windows.Forms.Padding(4);
      this.textBoxPastText.MaxLength = 32;
      this.textBoxPastText.Name = "textBoxPastText";
      this.textBoxPastText.Size = new System.Drawing.Size(339, 22);
      this.textBoxPastText.TabIndex = 0;
      // 
      // radioButtonPastTextNormal
      // 
      this.radioButtonPastTextNormal.AutoSize = true;
      this.radioButtonPastTextNormal.Checked = true;
      this.radioButtonPastTextNormal.Location = new System.Drawing.Point(419, 53);
      this.radioButtonPastTextNormal.Margin = new System.Windows.Forms.Padding(4);
      this.radioButtonPastTextNormal.Name = "radioButtonPastTextNormal";
      this.radioButtonPastTextNormal.Size = new System.Drawing.Size(74, 21);
      this.radioButtonPastTextNormal.TabIndex = 1;
      this.radioButtonPastTextNormal.TabStop = true;
      this.radioButtonPastTextNormal.Text = "Normal";
      this.radioButtonPastTextNormal.UseVisualStyleBackColor = true;
      // 
      // radioButtonPastTextReverse
      // 
      this.radioButtonPastTextReverse.AutoSize = true;
      this.radioButtonPastTextReverse.Location = new System.Drawing.Point(419, 81);
      this.radioButtonPastTextReverse.Margin = new System.Windows.Forms.Padding(4);
      this.radioButtonPastTextReverse.Name = "radioButtonPastTextReverse";
      this.radioButtonPastTextReverse.Size = new System.Drawing.Size(82, 21);
      this.radioButtonPastTextReverse.TabIndex = 2;
      this.radioButtonPastTextReverse.Text = "Reverse";
      this.radioButtonPastTextReverse.UseVisualStyleBackColor = true;
      // 
      // buttonPastTextOK
      // 
      this.buttonPastTextOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonPastTextOK.Location = new System.Drawing.Point(415, 160);
      this.buttonPastTextOK.Margin = new System.Windows.Forms.Padding(4);
      this.buttonPastTextOK.Name = "buttonPastTextOK";
      this.buttonPastTextOK.Size = new System.Drawing.Size(100, 32);
      this.buttonPastTextOK.TabIndex = 3;
      this.buttonPastTextOK.Text = "OK";
      this.buttonPastTextOK.UseVisualStyleBackColor = true;
      this.buttonPastTextOK.Click += new System.EventHandler(this.buttonPastTextOK_Click);
      // 
      // buttonPastTextCancel
      // 
      this.buttonPastTextCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonPastTextCancel.Location = new System.Drawing.Point(307, 160);
      this.buttonPastTextCancel.Margin = new System.Windows.Forms.Padding(4);
      this.buttonPastTextCancel.Name = "buttonPastTextCancel";
      this.buttonPastTextCancel.Size = new System.Drawing.Size(100, 32);
      this.buttonPastTextCancel.TabIndex = 3;
      this.buttonPastTextCancel.Text = "Cancel";
      this.buttonPastTextCancel.UseVisualStyleBackColor = true;
      // 
      // Form2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(579, 222);
      this.Controls.Add(this.buttonPastTextCancel);
      this.Controls.Add(this.buttonPastTextOK);
      this.Controls.Add(this.radioButtonPastTextReverse);
      this.Controls.Add(this.radioButtonPastTextNormal);
      this.Controls.Add(this.textBoxPastText);
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "Form2";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Mifare Classic - Past Text";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    
    private System.Windows.Forms.RadioButton radioButtonPastTextNormal;
    private System.Windows.Forms.RadioButton radioButtonPastTextReverse;
    private System.Windows.Forms.Button buttonPastTextOK;
    private System.Windows.Forms.Button buttonPastTextCancel;
    private System.Windows.Forms.TextBox textBoxPastText;

  }
}
