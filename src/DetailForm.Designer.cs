using System;
using System.Windows.Forms;

/// <summary>
/// Layout, input rules and value access of the input dialog.
/// </summary>
public sealed partial class DetailForm
{
    /// <summary>
    /// What OK accepts.
    /// </summary>
    public enum SelectionHandler
    {
        TYPE_NUMERIC
    }

    /// <summary>
    /// Which keys the input box takes.
    /// </summary>
    public enum ItemHandler
    {
        IPMODE_NUM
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
        this.labelMainLegend = new System.Windows.Forms.Label();
        this.tablePanel = new AutoSizeTablePanel();
        this.primaryControl = new ContextTextBox();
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
        this.toolStripButton1.Text = "OK";
        this.toolStripButton1.Click += new System.EventHandler(this.OkButton_Click);
        
        // toolStripButton2
        this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripButton2.Name = "toolStripButton2";
        this.toolStripButton2.Text = "Cancel";
        this.toolStripButton2.Click += new System.EventHandler(this.CancelButton_Click);
        
        // toolStripButton3
        this.toolStripButton3.Name = "toolStripButton3";
        this.toolStripButton3.Visible = false;
        
        // toolStripButton4
        this.toolStripButton4.Name = "toolStripButton4";
        this.toolStripButton4.Visible = false;
        
        // borderPanel
        this.borderPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.borderPanel.Name = "borderPanel";
        
        // labelMainLegend
        this.labelMainLegend.AutoSize = true;
        this.labelMainLegend.Margin = new System.Windows.Forms.Padding(12, 12, 12, 6);
        this.labelMainLegend.MaximumSize = new System.Drawing.Size(336, 0);
        this.labelMainLegend.Name = "labelMainLegend";
        
        // primaryControl
        this.primaryControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.primaryControl.Margin = new System.Windows.Forms.Padding(12, 0, 12, 12);
        this.primaryControl.Name = "primaryControl";
        this.primaryControl.TabIndex = 0;
        this.primaryControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PrimaryControl_KeyPress);
        
        // tablePanel
        this.tablePanel.ColumnCount = 1;
        this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tablePanel.Controls.Add(this.labelMainLegend, 0, 0);
        this.tablePanel.Controls.Add(this.primaryControl, 0, 1);
        this.tablePanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.tablePanel.Name = "tablePanel";
        this.tablePanel.RowCount = 2;
        this.tablePanel.TabIndex = 0;
        
        // DetailForm
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(360, 120);
        this.Controls.Add(this.tablePanel);
        this.Controls.Add(this.borderPanel);
        this.Controls.Add(this.menuStrip);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DetailForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        
        this.menuStrip.ResumeLayout(false);
        this.menuStrip.PerformLayout();
        this.tablePanel.ResumeLayout(false);
        this.tablePanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    
    public void SetNumericValue(string value)
    {
        this.initialValue = value;
        this.primaryControl.Text = value;
    }
    
    public void SetNumericMinimum(int value)
    {
        this.minimumValue = value;
    }
    
    public void SetNumericMaximum(int value)
    {
        this.maximumValue = value;
    }
    
    public int GetNumericValue()
    {
        return System.Convert.ToInt32(this.primaryControl.Text);
    }
    
    /// <summary>
    /// Whether the box holds a number within the bounds, one that can be applied.
    /// </summary>
    public bool NumericValueChanged()
    {
        int value;
        return int.TryParse(this.primaryControl.Text, out value) && value >= this.minimumValue && value <= this.maximumValue;
    }
    
    private void PrimaryControl_KeyPress(object sender, KeyPressEventArgs e)
    {
        // IPMODE_NUM takes digits and control keys only.
        if (this.inputMode == ItemHandler.IPMODE_NUM && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
        {
            e.Handled = true;
        }
    }
    
    private void OkButton_Click(object sender, EventArgs e)
    {
        // TYPE_NUMERIC accepts only a number within the bounds. Otherwise the dialog stays open.
        if (this.dialogType == SelectionHandler.TYPE_NUMERIC && NumericValueChanged())
        {
            this.DialogResult = DialogResult.OK;
        }
    }
    
    private void CancelButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
}
