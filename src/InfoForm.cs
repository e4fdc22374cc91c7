using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 109

/// <summary>
/// Imitates a message box with additional information fields.
/// </summary>
public sealed partial class InfoForm : Form
{
    /// <summary>
    /// Initializes a new instance of the <see cref="InfoForm"/> class.
    /// </summary>
    /// <param name="text">The message body.</param>
    /// <param name="caption">The caption.</param>
    /// <param name="dialogType">The kind of value the dialog edits.</param>
    public InfoForm(string text, string caption, CallbackHandler dialogType)
    {
        // Font is set after InitializeComponent so that the shared UI font replaces the designer's
        // font.
        InitializeComponent();
        this.Font = FontHolder.UiFont;
        this.Text = caption;
        this.labelMainText.Text = text;
        // Kept with the dialog.
        this.dialogType = dialogType;
    }

    private IContainer components;
    private MenuStrip menuStrip;
    private ToolStripButton toolStripButton1;
    private ToolStripButton toolStripButton2;
    private ToolStripButton toolStripButton3;
    private ToolStripButton toolStripButton4;
    private DockBorderPanel borderPanel;
    private Label labelMainText;
    private AutoSizeTablePanel tablePanel;
    private PictureBox pictureBox1;
    private Label label1;
    private PictureBox pictureBox2;
    private ContextTextBox textBox1;
    private Label label2;
    private ContextTextBox textBox2;
    private Label label3;
    private ContextTextBox textBox3;
    private Label label4;
    private Label label5;
    private ContextTextBox textBox4;
    /// <summary>
    /// Both sizes start as 0 by 0 until the initial layout is captured.
    /// </summary>
    private System.Drawing.Size InitialControlSizes = new System.Drawing.Size();
    private System.Drawing.Size InitialFormSizes = new System.Drawing.Size();
    CallbackHandler dialogType;
    /// <summary>
    /// Starts as black until some other code assigns a colour.
    /// </summary>
    private Color currentColor = Color.Black;

    protected override void Dispose(bool Disposing)
    {
        // The designer container is disposed only when Disposing is true. The finalizer path skips
        // it.
        if (Disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(Disposing);
    }

#pragma warning restore 109 // restore "this.Font" warning
}
