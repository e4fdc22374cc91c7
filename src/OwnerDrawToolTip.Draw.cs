using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Painting of the tooltip.
/// </summary>
public sealed partial class OwnerDrawToolTip
{
    /// <summary>
    /// Paints the background and text in the colours set by the constructor, inside a border.
    /// </summary>
    private void ToolTip_Draw(object sender, DrawToolTipEventArgs e)
    {
        using (SolidBrush background = new SolidBrush(BackColor))
        using (Pen border = new Pen(ThemeColors.BorderColor))
        {
            e.Graphics.FillRectangle(background, e.Bounds);
            e.Graphics.DrawRectangle(border, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
        }

        TextRenderer.DrawText(e.Graphics, e.ToolTipText, e.Font, e.Bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }
}
