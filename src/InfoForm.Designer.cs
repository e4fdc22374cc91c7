using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Layout and value access of the colour dialog.
/// </summary>
public sealed partial class InfoForm
{
    /// <summary>
    /// The kind of value the dialog edits.
    /// </summary>
    public enum CallbackHandler
    {
        TYPE_ARGB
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
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.textBox1 = new ContextTextBox();
        this.textBox2 = new ContextTextBox();
        this.textBox3 = new ContextTextBox();
        this.textBox4 = new ContextTextBox();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.pictureBox2 = new System.Windows.Forms.PictureBox();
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
        
        // labelMainText
        this.labelMainText.AutoSize = true;
        this.labelMainText.Margin = new System.Windows.Forms.Padding(12, 12, 12, 6);
        this.labelMainText.MaximumSize = new System.Drawing.Size(336, 0);
        this.labelMainText.Name = "labelMainText";
        
        // label1
        this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label1.AutoSize = true;
        this.label1.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
        this.label1.Name = "label1";
        this.label1.Text = "Alpha";
        
        // label2
        this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label2.AutoSize = true;
        this.label2.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
        this.label2.Name = "label2";
        this.label2.Text = "Red";
        
        // label3
        this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label3.AutoSize = true;
        this.label3.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
        this.label3.Name = "label3";
        this.label3.Text = "Green";
        
        // label4
        this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label4.AutoSize = true;
        this.label4.Margin = new System.Windows.Forms.Padding(12, 0, 3, 0);
        this.label4.Name = "label4";
        this.label4.Text = "Blue";
        
        // label5
        this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.label5.AutoSize = true;
        this.label5.Name = "label5";
        this.label5.Text = "Old / New";
        
        // textBox1
        this.textBox1.Name = "textBox1";
        this.textBox1.TabIndex = 0;
        this.textBox1.TextChanged += new System.EventHandler(this.ColorBox_TextChanged);
        
        // textBox2
        this.textBox2.Name = "textBox2";
        this.textBox2.TabIndex = 1;
        this.textBox2.TextChanged += new System.EventHandler(this.ColorBox_TextChanged);
        
        // textBox3
        this.textBox3.Name = "textBox3";
        this.textBox3.TabIndex = 2;
        this.textBox3.TextChanged += new System.EventHandler(this.ColorBox_TextChanged);
        
        // textBox4
        this.textBox4.Name = "textBox4";
        this.textBox4.TabIndex = 3;
        this.textBox4.TextChanged += new System.EventHandler(this.ColorBox_TextChanged);
        
        // pictureBox1
        this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(60, 20);
        
        // pictureBox2
        this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pictureBox2.Name = "pictureBox2";
        this.pictureBox2.Size = new System.Drawing.Size(60, 20);
        
        // tablePanel
        this.tablePanel.ColumnCount = 3;
        this.tablePanel.Controls.Add(this.labelMainText, 0, 0);
        this.tablePanel.Controls.Add(this.label1, 0, 1);
        this.tablePanel.Controls.Add(this.textBox1, 1, 1);
        this.tablePanel.Controls.Add(this.label5, 2, 1);
        this.tablePanel.Controls.Add(this.label2, 0, 2);
        this.tablePanel.Controls.Add(this.textBox2, 1, 2);
        this.tablePanel.Controls.Add(this.pictureBox1, 2, 2);
        this.tablePanel.Controls.Add(this.label3, 0, 3);
        this.tablePanel.Controls.Add(this.textBox3, 1, 3);
        this.tablePanel.Controls.Add(this.pictureBox2, 2, 3);
        this.tablePanel.Controls.Add(this.label4, 0, 4);
        this.tablePanel.Controls.Add(this.textBox4, 1, 4);
        this.tablePanel.SetColumnSpan(this.labelMainText, 3);
        this.tablePanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.tablePanel.Name = "tablePanel";
        this.tablePanel.RowCount = 5;
        this.tablePanel.TabIndex = 0;
        
        // InfoForm
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(360, 200);
        this.Controls.Add(this.tablePanel);
        this.Controls.Add(this.borderPanel);
        this.Controls.Add(this.menuStrip);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "InfoForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        
        this.menuStrip.ResumeLayout(false);
        this.menuStrip.PerformLayout();
        this.tablePanel.ResumeLayout(false);
        this.tablePanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    
    /// <summary>
    /// Fills the four boxes with the colour's alpha, red, green and blue, and keeps it as the old
    /// colour.
    /// </summary>
    public void SetColorValue(Color color)
    {
        this.currentColor = color;
        this.pictureBox1.BackColor = color;
        this.textBox1.Text = color.A.ToString();
        this.textBox2.Text = color.R.ToString();
        this.textBox3.Text = color.G.ToString();
        this.textBox4.Text = color.B.ToString();
    }
    
    public Color GetARGB()
    {
        return Color.FromArgb(System.Convert.ToInt32(this.textBox1.Text), System.Convert.ToInt32(this.textBox2.Text), System.Convert.ToInt32(this.textBox3.Text), System.Convert.ToInt32(this.textBox4.Text));
    }
    
    /// <summary>
    /// Whether each box holds a whole number from 0 to 255.
    /// </summary>
    private bool ColorValueValid()
    {
        foreach (ContextTextBox box in new ContextTextBox[] { this.textBox1, this.textBox2, this.textBox3, this.textBox4 })
        {
            int value;
            if (!int.TryParse(box.Text, out value) || value < 0 || value > 255)
            {
                return false;
            }
        }
        
        return true;
    }
    
    private void ColorBox_TextChanged(object sender, EventArgs e)
    {
        // The new colour follows the boxes while they hold a valid colour.
        if (ColorValueValid())
        {
            this.pictureBox2.BackColor = GetARGB();
        }
    }
    
    private void OkButton_Click(object sender, EventArgs e)
    {
        if (ColorValueValid())
        {
            this.DialogResult = DialogResult.OK;
        }
    }
    
    private void CancelButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
}
