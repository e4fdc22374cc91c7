using System.Windows.Forms;

/// <summary>
/// A renderer that uses the modern color table.
/// </summary>
public sealed class AppToolStripRenderer : ToolStripProfessionalRenderer
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AppToolStripRenderer"/> class.
    /// </summary>
    public AppToolStripRenderer()
        : base(new AppColorTable())
    {
    }

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        // Item text is forced to the dark text colour before base drawing, which overrides each
        // item's own ForeColor, disabled items included.
        e.TextColor = ThemeColors.DarkTextColor;
        base.OnRenderItemText(e);
    }
}
