/*
 * Draws a one-pixel border line along whichever edge the panel is docked to, in
 * ThemeColors.BorderColor read at each paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class DockBorderPanel : Panel
{
    public DockBorderPanel()
    {
        Dock = DockStyle.Left;
    }

    /// <summary>
    /// The constructor's Dock = Left already raises this, so the panel starts one pixel wide; Fill
    /// or None keep their size and paint no line.
    /// </summary>
    protected override void OnDockChanged(EventArgs e)
    {
        base.OnDockChanged(e);

        if(Dock == DockStyle.Left || Dock == DockStyle.Right)
        {
            Width = 1;
        }

        if(Dock == DockStyle.Top || Dock == DockStyle.Bottom)
        {
            Height = 1;
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        if(Dock == DockStyle.Left || Dock == DockStyle.Right)
        {
            using (Pen pen = new Pen(ThemeColors.BorderColor))
                e.Graphics.DrawLine(pen, new Point(0, 0), new Point(0, Height - 1));
        }

        if(Dock == DockStyle.Top || Dock == DockStyle.Bottom)
        {
            using (Pen pen = new Pen(ThemeColors.BorderColor))
                e.Graphics.DrawLine(pen, new Point(0, 0), new Point(Width - 1, Height - 1));
        }
    }
}
