/*
 * A TableLayoutPanel that grows and shrinks with its contents, is a tab stop, and swallows every
 * WM_CONTEXTMENU message.
 */
using System.Windows.Forms;

public sealed class AutoSizeTablePanel : TableLayoutPanel
{
    public AutoSizeTablePanel()
    {
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        TabStop = true;
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg != 0x007B ) // WM_CONTEXTMENU
        {
            base.WndProc(ref m);
        }
    }
}
