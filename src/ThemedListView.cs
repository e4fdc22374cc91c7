/*
 * A details-view list that, once its window exists, applies a window theme and native double
 * buffering, and shows context menus itself. WndProc drops WM_CONTEXTMENU, so menus open only from
 * a right click or the Apps key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// A ListView that doesn't flicker.
/// </summary>
public sealed partial class ThemedListView : System.Windows.Forms.ListView
{
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public extern static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);


    [DllImport("uxtheme", CharSet = CharSet.Unicode)]
    public extern static int SetWindowTheme(IntPtr controlHandle,
                                string appName,
                                string idList);

    ContextMenuStrip itemMenu;

    public ThemedListView()
    {
        FullRowSelect = true;
        HideSelection = false;
        View = View.Details;
    }

    /// <summary>
    /// Applies the window theme and extended list view styles once the control is created.
    /// </summary>
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        SetWindowTheme(Handle, StringResolver.GetString(70973862), null);
        // LVM_SETEXTENDEDLISTVIEWSTYLE (0x1000 + 54) with mask and value both LVS_EX_DOUBLEBUFFER
        // sets only that style and leaves other extended styles unchanged.
        SendMessage(Handle, 0x1000 + 54, 0x00010000, 0x00010000);
    }

    protected override void WndProc(ref Message m)
    {
        // WM_VSCROLL or WM_HSCROLL moves focus into the list.
        if (m.Msg == 0x0115 || m.Msg == 0x0114) Focus();
        // WM_CONTEXTMENU never reaches the base, so the menus come only from the handlers below.
        if (m.Msg != 0x007b)
            base.WndProc(ref m);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (e.Button == MouseButtons.Right)
        {
            Focus();
            // With a selection but no item menu, nothing opens; ContextMenuStrip is used only when
            // nothing is selected.
            if (this.SelectedItems.Count > 0)
            {
                if (GetItemMenu() != null)
                {
                    GetItemMenu().Show(this, new Point(e.X, e.Y));
                }
            }
            else if (ContextMenuStrip != null)
                ContextMenuStrip.Show(this, new Point(e.X, e.Y));
        }
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        if (e.KeyCode == Keys.Apps)
        {
            if (this.SelectedItems.Count > 0)
            {
                if (GetItemMenu() != null)
                {
                    // Opens at the bottom-left of the last selected item; for example, bounds Left
                    // 4, Top 40, Height 17 give (4, 57).
                    GetItemMenu().Show(this, new Point(SelectedItems[SelectedItems.Count - 1].Bounds.Left, SelectedItems[SelectedItems.Count - 1].Bounds.Top + SelectedItems[SelectedItems.Count - 1].Bounds.Height));
                }
            }
            else if (ContextMenuStrip != null)
                ContextMenuStrip.Show(this, new Point(0, 0));
        }
    }
}
