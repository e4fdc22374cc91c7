using System;
using System.Windows.Forms;

/// <summary>
/// Layout and buttons of the message dialog.
/// </summary>
public sealed partial class MessageForm
{
    /// <summary>
    /// Which buttons the dialog shows.
    /// </summary>
    public enum ActionHandler
    {
        TYPE_ABOUT,
        TYPE_GLASS_WOVEN,
        Ok
    }

    /// <summary>
    /// Initializes UI.
    /// </summary>
    private void InitializeComponent()
    {
        this.menuStrip = new System.Windows.Forms.MenuStrip();
        this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
        this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
        this.borderPanel = new DockBorderPanel();
        this.labelMainText = new System.Windows.Forms.Label();
        this.tablePanel = new AutoSizeTablePanel();
        this.menuStrip.SuspendLayout();
        this.tablePanel.SuspendLayout();
        this.SuspendLayout();
        
        // menuStrip
        this.menuStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripButton1,
        this.toolStripButton2,
        this.toolStripButton3,
        this.toolStripButton4});
        this.menuStrip.Name = "menuStrip";
        this.menuStrip.TabIndex = 1;
        
        // toolStripButton1
        this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripButton1.Name = "toolStripButton1";
        this.toolStripButton1.Tag = System.Windows.Forms.DialogResult.OK;
        this.toolStripButton1.Text = "OK";
        this.toolStripButton1.Click += new System.EventHandler(this.ToolStripButton_Click);
        
        // toolStripButton2
        this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripButton2.Name = "toolStripButton2";
        this.toolStripButton2.Tag = System.Windows.Forms.DialogResult.Yes;
        this.toolStripButton2.Text = "Active Glow";
        this.toolStripButton2.Click += new System.EventHandler(this.ToolStripButton_Click);
        
        // toolStripButton3
        this.toolStripButton3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripButton3.Name = "toolStripButton3";
        this.toolStripButton3.Tag = System.Windows.Forms.DialogResult.No;
        this.toolStripButton3.Text = "Glass Woven";
        this.toolStripButton3.Click += new System.EventHandler(this.ToolStripButton_Click);
        
        // toolStripButton4
        this.toolStripButton4.Name = "toolStripButton4";
        this.toolStripButton4.Visible = false;
        
        // borderPanel
        this.borderPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.borderPanel.Name = "borderPanel";
        
        // labelMainText
        this.labelMainText.AutoSize = true;
        this.labelMainText.Margin = new System.Windows.Forms.Padding(12);
        this.labelMainText.MaximumSize = new System.Drawing.Size(360, 0);
        this.labelMainText.Name = "labelMainText";
        
        // tablePanel
        this.tablePanel.ColumnCount = 1;
        this.tablePanel.Controls.Add(this.labelMainText, 0, 0);
        this.tablePanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.tablePanel.Name = "tablePanel";
        this.tablePanel.RowCount = 1;
        this.tablePanel.TabIndex = 0;
        
        // MessageForm
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(384, 120);
        this.Controls.Add(this.tablePanel);
        this.Controls.Add(this.borderPanel);
        this.Controls.Add(this.menuStrip);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MessageForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Load += new System.EventHandler(this.MessageForm_Load);
        
        this.menuStrip.ResumeLayout(false);
        this.menuStrip.PerformLayout();
        this.tablePanel.ResumeLayout(false);
        this.tablePanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    
    /// <summary>
    /// Ok and TYPE_ABOUT show OK alone. TYPE_GLASS_WOVEN shows the two choices instead.
    /// </summary>
    private void MessageForm_Load(object sender, EventArgs e)
    {
        this.toolStripButton1.Visible = this.dialogType != ActionHandler.TYPE_GLASS_WOVEN;
        this.toolStripButton2.Visible = this.dialogType == ActionHandler.TYPE_GLASS_WOVEN;
        this.toolStripButton3.Visible = this.toolStripButton2.Visible;
    }
    
    private void ToolStripButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = (DialogResult)((ToolStripItem)sender).Tag;
    }
}
