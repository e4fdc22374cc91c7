using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 109

/// <summary>
/// Creates an InputBox dialog to allow users to provide text input
/// </summary>
public sealed partial class DetailForm : Form
{

    /// <summary>
    /// Create a new InputBox dialog.
    /// </summary>
    /// <param name="Legend">The descriptive legend for the InputBox.</param>
    /// <param name="Caption">The caption for the message box.</param>
    /// <param name="dialogType">What OK accepts.</param>
    /// <param name="inputMode">Which keys the input box takes.</param>
    public DetailForm(string Legend, string Caption, SelectionHandler dialogType, ItemHandler inputMode)
    {
        // Font is assigned after InitializeComponent so that it replaces any font the designer
        // code set.
        InitializeComponent();
        this.Font = FontHolder.UiFont;
        this.Text = Caption;
        this.labelMainLegend.Text = Legend;
        // Read when OK is pressed.
        this.dialogType = dialogType;
        // Read on each key press in the input box.
        this.inputMode = inputMode;
    }

    /// <summary>
    /// Both sizes start as Size.Empty, 0 by 0, until something records the real initial layout.
    /// </summary>
    private Size InitialControlSizes = new Size();
    private Size InitialFormSizes = new Size();
    private SelectionHandler dialogType;
    private ItemHandler inputMode;
    private string initialValue;
    private int minimumValue;
    private int maximumValue;
    private IContainer components;
    private MenuStrip menuStrip;
    private ToolStripButton toolStripButton1;
    private ToolStripButton toolStripButton2;
    private ToolStripButton toolStripButton3;
    private ToolStripButton toolStripButton4;
    private DockBorderPanel borderPanel;
    private Label labelMainLegend;
    private AutoSizeTablePanel tablePanel;
    /// <summary>
    /// This field is public, so callers can reach the input text box directly.
    /// </summary>
    public ContextTextBox primaryControl;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool Disposing)
    {
        // Only the designer container is disposed here. Other handlers are only dropped as
        // references.
        if (Disposing)
        {
            if (components != null)
                components.Dispose();
        }
        base.Dispose(Disposing);
    }
}
