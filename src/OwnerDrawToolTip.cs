using System.Windows.Forms;
#pragma warning disable 109

/// <summary>
/// A Tooltip in Aero Glass Customizer color scheme.
/// </summary>
public sealed partial class OwnerDrawToolTip : ToolTip
{
    /// <summary>
    /// Initializes a new instance of the <see cref="OwnerDrawToolTip"/> class.
    /// </summary>
    public OwnerDrawToolTip()
    {
        BackColor = ThemeColors.WhiteColor;
        ForeColor = ThemeColors.DarkTextColor;
        // OwnerDraw must be true or the Draw event never fires, and the colours above would not be
        // painted.
        OwnerDraw = true;

        // This hook is attached once per instance in the constructor.
        Draw += ToolTip_Draw;
    }
}
