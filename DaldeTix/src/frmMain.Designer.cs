namespace DaldeTix
{
  partial class frmMain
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      this.btnMain = new System.Windows.Forms.Button();
      this.popUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.resizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.lockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.btnRight = new System.Windows.Forms.Button();
      this.btnDown = new System.Windows.Forms.Button();
      this.popUpMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnMain
      // 
      this.btnMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.btnMain.ContextMenuStrip = this.popUpMenu;
      this.btnMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnMain.FlatAppearance.BorderColor = System.Drawing.Color.White;
      this.btnMain.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
      this.btnMain.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
      this.btnMain.Location = new System.Drawing.Point(0, 0);
      this.btnMain.Name = "btnMain";
      this.btnMain.Size = new System.Drawing.Size(99, 41);
      this.btnMain.TabIndex = 0;
      this.btnMain.UseVisualStyleBackColor = true;
      this.btnMain.MouseLeave += new System.EventHandler(this.btnMain_MouseLeave);
      this.btnMain.Click += new System.EventHandler(this.btnMain_Click);
      this.btnMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMain_MouseDown);
      this.btnMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnMain_MouseMove);
      this.btnMain.MouseEnter += new System.EventHandler(this.btnMain_MouseEnter);
      // 
      // popUpMenu
      // 
      this.popUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem,
            this.resizeToolStripMenuItem,
            this.lockToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
      this.popUpMenu.Name = "popUpMenu";
      this.popUpMenu.Size = new System.Drawing.Size(113, 120);
      this.popUpMenu.Opening += new System.ComponentModel.CancelEventHandler(this.popUpMenu_Opening);
      // 
      // settingToolStripMenuItem
      // 
      this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
      this.settingToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
      this.settingToolStripMenuItem.Text = "&Setting";
      this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem_Click);
      // 
      // resizeToolStripMenuItem
      // 
      this.resizeToolStripMenuItem.Name = "resizeToolStripMenuItem";
      this.resizeToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
      this.resizeToolStripMenuItem.Text = "&Resize";
      this.resizeToolStripMenuItem.Click += new System.EventHandler(this.resizeToolStripMenuItem_Click);
      // 
      // lockToolStripMenuItem
      // 
      this.lockToolStripMenuItem.Name = "lockToolStripMenuItem";
      this.lockToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
      this.lockToolStripMenuItem.Text = "&Lock";
      this.lockToolStripMenuItem.CheckedChanged += new System.EventHandler(this.lockToolStripMenuItem_CheckedChanged);
      this.lockToolStripMenuItem.Click += new System.EventHandler(this.lockToolStripMenuItem_Click);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      this.aboutToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
      this.aboutToolStripMenuItem.Text = "&About";
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(109, 6);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
      this.exitToolStripMenuItem.Text = "E&xit";
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // btnRight
      // 
      this.btnRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.btnRight.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.btnRight.BackgroundImage = global::DaldeTix.Properties.Resources.resize_hover_V;
      this.btnRight.Cursor = System.Windows.Forms.Cursors.SizeWE;
      this.btnRight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.btnRight.FlatAppearance.BorderSize = 0;
      this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnRight.Location = new System.Drawing.Point(89, 11);
      this.btnRight.Name = "btnRight";
      this.btnRight.Size = new System.Drawing.Size(8, 20);
      this.btnRight.TabIndex = 1;
      this.btnRight.UseVisualStyleBackColor = false;
      this.btnRight.Visible = false;
      this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseDown);
      this.btnRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseMove);
      this.btnRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRight_MouseUp);
      // 
      // btnDown
      // 
      this.btnDown.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.btnDown.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.btnDown.BackgroundImage = global::DaldeTix.Properties.Resources.resize_hover_H;
      this.btnDown.Cursor = System.Windows.Forms.Cursors.SizeNS;
      this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.btnDown.FlatAppearance.BorderSize = 0;
      this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnDown.Location = new System.Drawing.Point(36, 31);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new System.Drawing.Size(20, 8);
      this.btnDown.TabIndex = 1;
      this.btnDown.UseVisualStyleBackColor = false;
      this.btnDown.Visible = false;
      this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);
      this.btnDown.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseMove);
      this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);
      // 
      // frmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(99, 41);
      this.Controls.Add(this.btnRight);
      this.Controls.Add(this.btnDown);
      this.Controls.Add(this.btnMain);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmMain";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Text = "N Button Lite";
      this.TopMost = true;
      this.TransparencyKey = System.Drawing.SystemColors.Control;
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
      this.Move += new System.EventHandler(this.frmMain_Move);
      this.Load += new System.EventHandler(this.frmMain_Load);
      this.popUpMenu.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnMain;
    private System.Windows.Forms.ContextMenuStrip popUpMenu;
    private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem lockToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.Button btnDown;
    private System.Windows.Forms.ToolStripMenuItem resizeToolStripMenuItem;
    private System.Windows.Forms.Button btnRight;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
  }
}
