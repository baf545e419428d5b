namespace DaldeTix
{
  partial class frmSetting
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblDeviceType = new System.Windows.Forms.Label();
      this.cboDeviceType = new System.Windows.Forms.ComboBox();
      this.lblRelayID = new System.Windows.Forms.Label();
      this.nudRelayID = new System.Windows.Forms.NumericUpDown();
      this.lblAction = new System.Windows.Forms.Label();
      this.cboAction = new System.Windows.Forms.ComboBox();
      this.lblPortName = new System.Windows.Forms.Label();
      this.txtPortName = new System.Windows.Forms.TextBox();
      this.lblBaudrate = new System.Windows.Forms.Label();
      this.nudBaudrate = new System.Windows.Forms.NumericUpDown();
      this.lblCaption = new System.Windows.Forms.Label();
      this.txtCaption = new System.Windows.Forms.TextBox();
      this.lblText = new System.Windows.Forms.Label();
      this.lblFore = new System.Windows.Forms.Label();
      this.lblBack = new System.Windows.Forms.Label();
      this.lblShowBack = new System.Windows.Forms.Label();
      this.lblFont = new System.Windows.Forms.Label();
      this.lblOn = new System.Windows.Forms.Label();
      this.txtOnText = new System.Windows.Forms.TextBox();
      this.btnOnFore = new System.Windows.Forms.Button();
      this.btnOnBack = new System.Windows.Forms.Button();
      this.chkOnShowBack = new System.Windows.Forms.CheckBox();
      this.btnOnFont = new System.Windows.Forms.Button();
      this.lblOff = new System.Windows.Forms.Label();
      this.txtOffText = new System.Windows.Forms.TextBox();
      this.btnOffFore = new System.Windows.Forms.Button();
      this.btnOffBack = new System.Windows.Forms.Button();
      this.chkOffShowBack = new System.Windows.Forms.CheckBox();
      this.btnOffFont = new System.Windows.Forms.Button();
      this.lblUnknown = new System.Windows.Forms.Label();
      this.txtUnknownText = new System.Windows.Forms.TextBox();
      this.btnUnknownFore = new System.Windows.Forms.Button();
      this.btnUnknownBack = new System.Windows.Forms.Button();
      this.chkUnknownShowBack = new System.Windows.Forms.CheckBox();
      this.btnUnknownFont = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.colorDialog = new System.Windows.Forms.ColorDialog();
      this.fontDialog = new System.Windows.Forms.FontDialog();
      ((System.ComponentModel.ISupportInitialize)(this.nudRelayID)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudBaudrate)).BeginInit();
      this.SuspendLayout();
      // 
      // lblDeviceType
      // 
      this.lblDeviceType.AutoSize = true;
      this.lblDeviceType.Location = new System.Drawing.Point(12, 15);
      this.lblDeviceType.Name = "lblDeviceType";
      this.lblDeviceType.Size = new System.Drawing.Size(80, 15);
      this.lblDeviceType.TabIndex = 0;
      this.lblDeviceType.Text = "Device";
      // 
      // cboDeviceType
      // 
      this.cboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDeviceType.Location = new System.Drawing.Point(100, 12);
      this.cboDeviceType.Name = "cboDeviceType";
      this.cboDeviceType.Size = new System.Drawing.Size(150, 21);
      this.cboDeviceType.TabIndex = 1;
      // 
      // lblRelayID
      // 
      this.lblRelayID.AutoSize = true;
      this.lblRelayID.Location = new System.Drawing.Point(12, 42);
      this.lblRelayID.Name = "lblRelayID";
      this.lblRelayID.Size = new System.Drawing.Size(80, 15);
      this.lblRelayID.TabIndex = 2;
      this.lblRelayID.Text = "Relay";
      // 
      // nudRelayID
      // 
      this.nudRelayID.Location = new System.Drawing.Point(100, 39);
      this.nudRelayID.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.nudRelayID.Name = "nudRelayID";
      this.nudRelayID.Size = new System.Drawing.Size(150, 21);
      this.nudRelayID.TabIndex = 3;
      // 
      // lblAction
      // 
      this.lblAction.AutoSize = true;
      this.lblAction.Location = new System.Drawing.Point(12, 69);
      this.lblAction.Name = "lblAction";
      this.lblAction.Size = new System.Drawing.Size(80, 15);
      this.lblAction.TabIndex = 4;
      this.lblAction.Text = "Action";
      // 
      // cboAction
      // 
      this.cboAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboAction.Location = new System.Drawing.Point(100, 66);
      this.cboAction.Name = "cboAction";
      this.cboAction.Size = new System.Drawing.Size(150, 21);
      this.cboAction.TabIndex = 5;
      // 
      // lblPortName
      // 
      this.lblPortName.AutoSize = true;
      this.lblPortName.Location = new System.Drawing.Point(12, 96);
      this.lblPortName.Name = "lblPortName";
      this.lblPortName.Size = new System.Drawing.Size(80, 15);
      this.lblPortName.TabIndex = 6;
      this.lblPortName.Text = "Port";
      // 
      // txtPortName
      // 
      this.txtPortName.Location = new System.Drawing.Point(100, 93);
      this.txtPortName.Name = "txtPortName";
      this.txtPortName.Size = new System.Drawing.Size(150, 21);
      this.txtPortName.TabIndex = 7;
      // 
      // lblBaudrate
      // 
      this.lblBaudrate.AutoSize = true;
      this.lblBaudrate.Location = new System.Drawing.Point(12, 123);
      this.lblBaudrate.Name = "lblBaudrate";
      this.lblBaudrate.Size = new System.Drawing.Size(80, 15);
      this.lblBaudrate.TabIndex = 8;
      this.lblBaudrate.Text = "Baud rate";
      // 
      // nudBaudrate
      // 
      this.nudBaudrate.Location = new System.Drawing.Point(100, 120);
      this.nudBaudrate.Maximum = new decimal(new int[] { 921600, 0, 0, 0 });
      this.nudBaudrate.Minimum = new decimal(new int[] { 300, 0, 0, 0 });
      this.nudBaudrate.Name = "nudBaudrate";
      this.nudBaudrate.Size = new System.Drawing.Size(150, 21);
      this.nudBaudrate.TabIndex = 9;
      this.nudBaudrate.Value = new decimal(new int[] { 9600, 0, 0, 0 });
      // 
      // lblCaption
      // 
      this.lblCaption.AutoSize = true;
      this.lblCaption.Location = new System.Drawing.Point(12, 150);
      this.lblCaption.Name = "lblCaption";
      this.lblCaption.Size = new System.Drawing.Size(80, 15);
      this.lblCaption.TabIndex = 10;
      this.lblCaption.Text = "Caption";
      // 
      // txtCaption
      // 
      this.txtCaption.Location = new System.Drawing.Point(100, 147);
      this.txtCaption.Name = "txtCaption";
      this.txtCaption.Size = new System.Drawing.Size(150, 21);
      this.txtCaption.TabIndex = 11;
      // 
      // lblText
      // 
      this.lblText.AutoSize = true;
      this.lblText.Location = new System.Drawing.Point(100, 180);
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size(120, 15);
      this.lblText.TabIndex = 12;
      this.lblText.Text = "Button text";
      // 
      // lblFore
      // 
      this.lblFore.AutoSize = true;
      this.lblFore.Location = new System.Drawing.Point(230, 180);
      this.lblFore.Name = "lblFore";
      this.lblFore.Size = new System.Drawing.Size(50, 15);
      this.lblFore.TabIndex = 13;
      this.lblFore.Text = "Fore";
      // 
      // lblBack
      // 
      this.lblBack.AutoSize = true;
      this.lblBack.Location = new System.Drawing.Point(290, 180);
      this.lblBack.Name = "lblBack";
      this.lblBack.Size = new System.Drawing.Size(50, 15);
      this.lblBack.TabIndex = 14;
      this.lblBack.Text = "Back";
      // 
      // lblShowBack
      // 
      this.lblShowBack.AutoSize = true;
      this.lblShowBack.Location = new System.Drawing.Point(350, 180);
      this.lblShowBack.Name = "lblShowBack";
      this.lblShowBack.Size = new System.Drawing.Size(45, 15);
      this.lblShowBack.TabIndex = 15;
      this.lblShowBack.Text = "Back on";
      // 
      // lblFont
      // 
      this.lblFont.AutoSize = true;
      this.lblFont.Location = new System.Drawing.Point(400, 180);
      this.lblFont.Name = "lblFont";
      this.lblFont.Size = new System.Drawing.Size(150, 15);
      this.lblFont.TabIndex = 16;
      this.lblFont.Text = "Font";
      // 
      // lblOn
      // 
      this.lblOn.AutoSize = true;
      this.lblOn.Location = new System.Drawing.Point(12, 203);
      this.lblOn.Name = "lblOn";
      this.lblOn.Size = new System.Drawing.Size(80, 15);
      this.lblOn.TabIndex = 17;
      this.lblOn.Text = "ON";
      // 
      // txtOnText
      // 
      this.txtOnText.Location = new System.Drawing.Point(100, 200);
      this.txtOnText.Name = "txtOnText";
      this.txtOnText.Size = new System.Drawing.Size(120, 21);
      this.txtOnText.TabIndex = 18;
      // 
      // btnOnFore
      // 
      this.btnOnFore.Location = new System.Drawing.Point(230, 200);
      this.btnOnFore.Name = "btnOnFore";
      this.btnOnFore.Size = new System.Drawing.Size(50, 23);
      this.btnOnFore.TabIndex = 19;
      this.btnOnFore.UseVisualStyleBackColor = false;
      this.btnOnFore.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // btnOnBack
      // 
      this.btnOnBack.Location = new System.Drawing.Point(290, 200);
      this.btnOnBack.Name = "btnOnBack";
      this.btnOnBack.Size = new System.Drawing.Size(50, 23);
      this.btnOnBack.TabIndex = 20;
      this.btnOnBack.UseVisualStyleBackColor = false;
      this.btnOnBack.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // chkOnShowBack
      // 
      this.chkOnShowBack.Location = new System.Drawing.Point(365, 203);
      this.chkOnShowBack.Name = "chkOnShowBack";
      this.chkOnShowBack.Size = new System.Drawing.Size(15, 15);
      this.chkOnShowBack.TabIndex = 21;
      // 
      // btnOnFont
      // 
      this.btnOnFont.Location = new System.Drawing.Point(400, 200);
      this.btnOnFont.Name = "btnOnFont";
      this.btnOnFont.Size = new System.Drawing.Size(150, 23);
      this.btnOnFont.TabIndex = 22;
      this.btnOnFont.Click += new System.EventHandler(this.btnFont_Click);
      // 
      // lblOff
      // 
      this.lblOff.AutoSize = true;
      this.lblOff.Location = new System.Drawing.Point(12, 233);
      this.lblOff.Name = "lblOff";
      this.lblOff.Size = new System.Drawing.Size(80, 15);
      this.lblOff.TabIndex = 23;
      this.lblOff.Text = "OFF";
      // 
      // txtOffText
      // 
      this.txtOffText.Location = new System.Drawing.Point(100, 230);
      this.txtOffText.Name = "txtOffText";
      this.txtOffText.Size = new System.Drawing.Size(120, 21);
      this.txtOffText.TabIndex = 24;
      // 
      // btnOffFore
      // 
      this.btnOffFore.Location = new System.Drawing.Point(230, 230);
      this.btnOffFore.Name = "btnOffFore";
      this.btnOffFore.Size = new System.Drawing.Size(50, 23);
      this.btnOffFore.TabIndex = 25;
      this.btnOffFore.UseVisualStyleBackColor = false;
      this.btnOffFore.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // btnOffBack
      // 
      this.btnOffBack.Location = new System.Drawing.Point(290, 230);
      this.btnOffBack.Name = "btnOffBack";
      this.btnOffBack.Size = new System.Drawing.Size(50, 23);
      this.btnOffBack.TabIndex = 26;
      this.btnOffBack.UseVisualStyleBackColor = false;
      this.btnOffBack.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // chkOffShowBack
      // 
      this.chkOffShowBack.Location = new System.Drawing.Point(365, 233);
      this.chkOffShowBack.Name = "chkOffShowBack";
      this.chkOffShowBack.Size = new System.Drawing.Size(15, 15);
      this.chkOffShowBack.TabIndex = 27;
      // 
      // btnOffFont
      // 
      this.btnOffFont.Location = new System.Drawing.Point(400, 230);
      this.btnOffFont.Name = "btnOffFont";
      this.btnOffFont.Size = new System.Drawing.Size(150, 23);
      this.btnOffFont.TabIndex = 28;
      this.btnOffFont.Click += new System.EventHandler(this.btnFont_Click);
      // 
      // lblUnknown
      // 
      this.lblUnknown.AutoSize = true;
      this.lblUnknown.Location = new System.Drawing.Point(12, 263);
      this.lblUnknown.Name = "lblUnknown";
      this.lblUnknown.Size = new System.Drawing.Size(80, 15);
      this.lblUnknown.TabIndex = 29;
      this.lblUnknown.Text = "Unknown";
      // 
      // txtUnknownText
      // 
      this.txtUnknownText.Location = new System.Drawing.Point(100, 260);
      this.txtUnknownText.Name = "txtUnknownText";
      this.txtUnknownText.Size = new System.Drawing.Size(120, 21);
      this.txtUnknownText.TabIndex = 30;
      // 
      // btnUnknownFore
      // 
      this.btnUnknownFore.Location = new System.Drawing.Point(230, 260);
      this.btnUnknownFore.Name = "btnUnknownFore";
      this.btnUnknownFore.Size = new System.Drawing.Size(50, 23);
      this.btnUnknownFore.TabIndex = 31;
      this.btnUnknownFore.UseVisualStyleBackColor = false;
      this.btnUnknownFore.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // btnUnknownBack
      // 
      this.btnUnknownBack.Location = new System.Drawing.Point(290, 260);
      this.btnUnknownBack.Name = "btnUnknownBack";
      this.btnUnknownBack.Size = new System.Drawing.Size(50, 23);
      this.btnUnknownBack.TabIndex = 32;
      this.btnUnknownBack.UseVisualStyleBackColor = false;
      this.btnUnknownBack.Click += new System.EventHandler(this.btnColor_Click);
      // 
      // chkUnknownShowBack
      // 
      this.chkUnknownShowBack.Location = new System.Drawing.Point(365, 263);
      this.chkUnknownShowBack.Name = "chkUnknownShowBack";
      this.chkUnknownShowBack.Size = new System.Drawing.Size(15, 15);
      this.chkUnknownShowBack.TabIndex = 33;
      // 
      // btnUnknownFont
      // 
      this.btnUnknownFont.Location = new System.Drawing.Point(400, 260);
      this.btnUnknownFont.Name = "btnUnknownFont";
      this.btnUnknownFont.Size = new System.Drawing.Size(150, 23);
      this.btnUnknownFont.TabIndex = 34;
      this.btnUnknownFont.Click += new System.EventHandler(this.btnFont_Click);
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(394, 300);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 35;
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(475, 300);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 36;
      this.btnCancel.Text = "Cancel";
      // 
      // frmSetting
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(562, 335);
      this.Controls.Add(this.lblDeviceType);
      this.Controls.Add(this.cboDeviceType);
      this.Controls.Add(this.lblRelayID);
      this.Controls.Add(this.nudRelayID);
      this.Controls.Add(this.lblAction);
      this.Controls.Add(this.cboAction);
      this.Controls.Add(this.lblPortName);
      this.Controls.Add(this.txtPortName);
      this.Controls.Add(this.lblBaudrate);
      this.Controls.Add(this.nudBaudrate);
      this.Controls.Add(this.lblCaption);
      this.Controls.Add(this.txtCaption);
      this.Controls.Add(this.lblText);
      this.Controls.Add(this.lblFore);
      this.Controls.Add(this.lblBack);
      this.Controls.Add(this.lblShowBack);
      this.Controls.Add(this.lblFont);
      this.Controls.Add(this.lblOn);
      this.Controls.Add(this.txtOnText);
      this.Controls.Add(this.btnOnFore);
      this.Controls.Add(this.btnOnBack);
      this.Controls.Add(this.chkOnShowBack);
      this.Controls.Add(this.btnOnFont);
      this.Controls.Add(this.lblOff);
      this.Controls.Add(this.txtOffText);
      this.Controls.Add(this.btnOffFore);
      this.Controls.Add(this.btnOffBack);
      this.Controls.Add(this.chkOffShowBack);
      this.Controls.Add(this.btnOffFont);
      this.Controls.Add(this.lblUnknown);
      this.Controls.Add(this.txtUnknownText);
      this.Controls.Add(this.btnUnknownFore);
      this.Controls.Add(this.btnUnknownBack);
      this.Controls.Add(this.chkUnknownShowBack);
      this.Controls.Add(this.btnUnknownFont);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmSetting";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Setting";
      ((System.ComponentModel.ISupportInitialize)(this.nudRelayID)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudBaudrate)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label lblDeviceType;
    private System.Windows.Forms.ComboBox cboDeviceType;
    private System.Windows.Forms.Label lblRelayID;
    private System.Windows.Forms.NumericUpDown nudRelayID;
    private System.Windows.Forms.Label lblAction;
    private System.Windows.Forms.ComboBox cboAction;
    private System.Windows.Forms.Label lblPortName;
    private System.Windows.Forms.TextBox txtPortName;
    private System.Windows.Forms.Label lblBaudrate;
    private System.Windows.Forms.NumericUpDown nudBaudrate;
    private System.Windows.Forms.Label lblCaption;
    private System.Windows.Forms.TextBox txtCaption;
    private System.Windows.Forms.Label lblText;
    private System.Windows.Forms.Label lblFore;
    private System.Windows.Forms.Label lblBack;
    private System.Windows.Forms.Label lblShowBack;
    private System.Windows.Forms.Label lblFont;
    private System.Windows.Forms.Label lblOn;
    private System.Windows.Forms.TextBox txtOnText;
    private System.Windows.Forms.Button btnOnFore;
    private System.Windows.Forms.Button btnOnBack;
    private System.Windows.Forms.CheckBox chkOnShowBack;
    private System.Windows.Forms.Button btnOnFont;
    private System.Windows.Forms.Label lblOff;
    private System.Windows.Forms.TextBox txtOffText;
    private System.Windows.Forms.Button btnOffFore;
    private System.Windows.Forms.Button btnOffBack;
    private System.Windows.Forms.CheckBox chkOffShowBack;
    private System.Windows.Forms.Button btnOffFont;
    private System.Windows.Forms.Label lblUnknown;
    private System.Windows.Forms.TextBox txtUnknownText;
    private System.Windows.Forms.Button btnUnknownFore;
    private System.Windows.Forms.Button btnUnknownBack;
    private System.Windows.Forms.CheckBox chkUnknownShowBack;
    private System.Windows.Forms.Button btnUnknownFont;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.ColorDialog colorDialog;
    private System.Windows.Forms.FontDialog fontDialog;
  }
}
