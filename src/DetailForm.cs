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
    /// <param name="OKPressed">The method to be called if OK is pressed.</param>
    /// <param name="ItemCallback">The method to be called for an item.</param>
    public DetailForm(string Legend, string Caption, SelectionHandler OKPressed, ItemHandler ItemCallback)
    {
        // Font is assigned after InitializeComponent so that it replaces any font the designer
        // code set.
        InitializeComponent();
        this.Font = FontHolder.UiFont;
        this.Text = Caption;
        this.labelMainLegend.Text = Legend;
        // OK callback, held for use when OK is pressed. It is not checked for null here.
        this.OKPressed = OKPressed;
        // Per-item callback, also stored without a null check.
        this.ItemCallback = ItemCallback;
    }

    /// <summary>
    /// Both sizes start as Size.Empty, 0 by 0, until something records the real initial layout.
    /// </summary>
    private Size InitialControlSizes = new Size();
    private Size InitialFormSizes = new Size();
    private SelectionHandler OKPressed;
    private ItemHandler ItemCallback;
    private object firstValue;
    private object secondValue;
    private object thirdValue;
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
