using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Text box with its own edit menu. Built-in shortcuts are turned off so the menu handlers below
/// decide each edit action.
/// </summary>
public sealed class ContextTextBox : TextBox
{
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, string lp);
    private EditContextMenu editMenu;
    private string cueBanner = string.Empty;

    public ContextTextBox()
    {
        // Lifts the default length cap so long pasted or assigned text is not cut short.
        MaxLength = Int32.MaxValue;

        editMenu = new EditContextMenu();
        editMenu.TargetBox(this);
        ContextMenuStrip = editMenu;

        // With built-in shortcuts off, ProcessCmdKey's forwarding to the menu handlers is the only
        // path for these keys.
        ShortcutsEnabled = false;
        HideSelection = false;
    }

    protected override void Dispose(bool disposing)
    {
        // Control.Dispose does not release the ContextMenuStrip, and this one belongs to the box.
        if (disposing)
        {
            editMenu.Dispose();
        }
        base.Dispose(disposing);
    }

    public string CueBanner()
    {
        return cueBanner;
    }

    /// <summary>
    /// Stores the text and sends it to the native control as its cue banner, through message 5377
    /// (EM_SETCUEBANNER). Handle is created here if it does not exist yet.
    /// </summary>
    public void CueBanner(string val)
    {
        cueBanner = val;

        SendMessage(Handle, 5377, IntPtr.Zero, cueBanner);
    }

    /// <summary>
    /// The Items indexes assume the menu order Undo, separator, Cut, Copy, Paste, Delete,
    /// separator, Select All. Reordering the menu breaks these lookups.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        switch (keyData)
        {
            case (Keys.Control | Keys.Z):
                editMenu.OnUndoClick(editMenu.Items[0], new EventArgs());
                break;

            case (Keys.Control | Keys.X):
                editMenu.OnCutClick(editMenu.Items[2], new EventArgs());
                break;

            case (Keys.Control | Keys.C):
                editMenu.OnCopyClick(editMenu.Items[3], new EventArgs());
                break;

            case (Keys.Control | Keys.V):
                editMenu.OnPasteClick(editMenu.Items[4], new EventArgs());
                break;

            case (Keys.Delete):
                // The menu handler deletes only a selection, so a Delete without one is left to
                // the native control. A handled Delete must not reach it, or one more character goes.
                if (SelectionLength == 0)
                    break;

                editMenu.OnDeleteClick(editMenu.Items[5], new EventArgs());
                return true;

            case (Keys.Control | Keys.A):
                editMenu.OnSelectAllClick(editMenu.Items[7], new EventArgs());
                break;

            // These combinations are matched and then left for the base class.
            case (Keys.Control | Keys.B):
                break;

            case (Keys.Control | Keys.W):
                break;

            case (Keys.Control | Keys.Y):
                break;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void WndProc(ref Message m)
    {
        // Dropping this message stops the native menu, so only the strip shown from OnMouseUp and
        // OnKeyDown appears.
        if (m.Msg != 0x007B ) // WM_CONTEXTMENU
        {
            base.WndProc(ref m);
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        if (e.Button == MouseButtons.Right)
        {
            // Focus first so the menu's Opening checks read this box's selection.
            Focus();

            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(this, new Point(e.X, e.Y));
            }
        }
    }

    // Context menu key
    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);

        if (e.KeyCode == Keys.Apps && ContextMenuStrip != null)
        {
            ContextMenuStrip.Show(this, new Point(0, 0));
        }
    }

    // Disable the enter sound
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            e.Handled = true;

            return;
        }

        base.OnKeyPress(e);
    }
}
