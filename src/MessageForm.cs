using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 109

/// <summary>
/// Creates a MessageBox dialog similar to the Windows MessageBox
/// </summary>
public sealed partial class MessageForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MessageForm"/> class.
    /// </summary>
    /// <param name="text">The main message body.</param>
    /// <param name="caption">The dialog caption.</param>
    /// <param name="dialogType">Which buttons the dialog shows.</param>
    public MessageForm(string text, string caption, ActionHandler dialogType)
    {
        // Font is set after InitializeComponent so that the shared UI font wins over the
        // designer's font.
        InitializeComponent();
        this.Font = FontHolder.UiFont;
        this.Text = caption;
        this.labelMainText.Text = text;
        // Read when the form loads.
        this.dialogType = dialogType;
    }

    /// <summary>
    /// Both sizes start as 0 by 0 until the initial layout is recorded.
    /// </summary>
    System.Drawing.Size InitialControlSizes = new System.Drawing.Size();
    System.Drawing.Size InitialFormSizes = new System.Drawing.Size();

    ActionHandler dialogType;

    private IContainer components;
    private MenuStrip menuStrip;
    private ToolStripButton toolStripButton1;
    private ToolStripButton toolStripButton2;
    private ToolStripButton toolStripButton3;
    private ToolStripButton toolStripButton4;
    private DockBorderPanel borderPanel;
    private Label labelMainText;
    private AutoSizeTablePanel tablePanel;

    protected override void Dispose(bool Disposing)
    {
        // Managed components are released only on an explicit Dispose, not from the finalizer
        // path.
        if (Disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(Disposing);
    }
}
