/*
 * A context menu of edit commands that acts on one ContextTextBox, set through TargetBox. Its
 * click handlers are public so ContextTextBox can also call them for keyboard shortcuts, passing
 * the items by position. Every item starts disabled, and OnOpening re-enables each one on every
 * opening from the box's selection, read-only flag and undo state and from the clipboard. Every
 * handler rechecks its own condition, so calling one in a state where its item would be disabled
 * does nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class EditContextMenu : ContextMenuStrip
{
    /// <summary>
    /// Must be set before the menu opens or any handler runs, since each of them dereferences it.
    /// </summary>
    private ContextTextBox targetBox;
    private ToolStripMenuItem ctmUndo;
    private ToolStripSeparator ctmSeparator1;
    private ToolStripMenuItem ctmCut;
    private ToolStripMenuItem ctmCopy;
    private ToolStripMenuItem ctmPaste;
    private ToolStripMenuItem ctmDelete;
    private ToolStripSeparator ctmSeparator2;
    private ToolStripMenuItem ctmSelectAll;

    /// <summary>
    /// Item order is fixed: Undo 0, separator 1, Cut 2, Copy 3, Paste 4, Delete 5, separator 6,
    /// Select All 7; ContextTextBox passes Items[n] by these indexes, so inserting or reordering
    /// items shifts them.
    /// </summary>
    public EditContextMenu()
    {
        ctmUndo = new ToolStripMenuItem();
        ctmSeparator1 = new ToolStripSeparator();
        ctmCut = new ToolStripMenuItem();
        ctmCopy = new ToolStripMenuItem();
        ctmPaste = new ToolStripMenuItem();
        ctmDelete = new ToolStripMenuItem();
        ctmSeparator2 = new ToolStripSeparator();
        ctmSelectAll = new ToolStripMenuItem();

        // 
        // ctmUndo
        // 
        ctmUndo.Enabled = false;
        // The shortcut hint and the caption of each item come from StringResolver by numeric id.
        ctmUndo.ShortcutKeyDisplayString = StringResolver.GetString(70969487);
        ctmUndo.Text = StringResolver.GetString(70971483);
        ctmUndo.Click += new EventHandler(OnUndoClick);
        // 
        // ctmCut
        // 
        ctmCut.Enabled = false;
        ctmCut.ShortcutKeyDisplayString = StringResolver.GetString(70969500);
        ctmCut.Text = StringResolver.GetString(70969513);
        ctmCut.Click += new EventHandler(OnCutClick);
        // 
        // ctmCopy
        // 
        ctmCopy.Enabled = false;
        ctmCopy.ShortcutKeyDisplayString = StringResolver.GetString(70969664);
        ctmCopy.Text = StringResolver.GetString(70969677);
        ctmCopy.Click += new EventHandler(OnCopyClick);
        // 
        // ctmPaste
        // 
        ctmPaste.Enabled = false;
        ctmPaste.ShortcutKeyDisplayString = StringResolver.GetString(70969704);
        ctmPaste.Text = StringResolver.GetString(70969717);
        ctmPaste.Click += new EventHandler(OnPasteClick);
        // 
        // ctmDelete
        // 
        ctmDelete.Enabled = false;
        ctmDelete.ShortcutKeyDisplayString = StringResolver.GetString(70969612);
        ctmDelete.Text = StringResolver.GetString(70969622);
        ctmDelete.Click += new EventHandler(OnDeleteClick);
        // 
        // ctmSelectAll
        // 
        ctmSelectAll.Enabled = false;
        ctmSelectAll.ShortcutKeyDisplayString = StringResolver.GetString(70969643);
        ctmSelectAll.Text = StringResolver.GetString(70969656);
        ctmSelectAll.Click += new EventHandler(OnSelectAllClick);
        // 
        // items
        // 
        Items.AddRange(new ToolStripItem[]
        {
            ctmUndo, ctmSeparator1, ctmCut, ctmCopy, ctmPaste, ctmDelete, ctmSeparator2, ctmSelectAll
        });
    }

    public ContextTextBox TargetBox()
    {
        return targetBox;
    }

    public void TargetBox(ContextTextBox val)
    {
        targetBox = val;
    }

    public void OnUndoClick(object sender, EventArgs e)
    {
        if (targetBox.CanUndo && !targetBox.ReadOnly)
        {
            targetBox.Undo();
        }
    }

    public void OnCutClick(object sender, EventArgs e)
    {
        if (targetBox.SelectionLength > 0 && !targetBox.ReadOnly)
        {
            targetBox.Cut();
        }
    }

    public void OnCopyClick(object sender, EventArgs e)
    {
        if (targetBox.SelectionLength > 0)
        {
            targetBox.Copy();
        }
    }

    /// <summary>
    /// Only pastes when the clipboard holds text, so other clipboard formats do nothing.
    /// </summary>
    public void OnPasteClick(object sender, EventArgs e)
    {
        if (System.Windows.Forms.Clipboard.ContainsText() && !targetBox.ReadOnly)
        {
            targetBox.Paste();
        }
    }

    /// <summary>
    /// Removes the selection by rebuilding Text, then puts the caret back at the old start.
    /// Example: "abcdef" with start 2 and length 3 becomes "abf" with the caret at 2.
    /// </summary>
    public void OnDeleteClick(object sender, EventArgs e)
    {
        if (targetBox.SelectionLength > 0 && !targetBox.ReadOnly)
        {
            int selectionStart = targetBox.SelectionStart;
            targetBox.Text = targetBox.Text.Remove(targetBox.SelectionStart, targetBox.SelectionLength);
            targetBox.SelectionStart = selectionStart;
        }
    }

    /// <summary>
    /// Does nothing when all text is already selected, which includes an empty box, where 0 equals
    /// 0.
    /// </summary>
    public void OnSelectAllClick(object sender, EventArgs e)
    {
        if (targetBox.SelectionLength != targetBox.TextLength)
        {
            targetBox.SelectAll();
        }
    }

    /// <summary>
    /// Copy needs only a selection, while Cut and Delete also need an editable box; Paste needs an
    /// editable box and text on the clipboard, Undo needs an editable box with something to undo,
    /// and Select All is off when the whole text is already selected, an empty box included.
    /// </summary>
    protected override void OnOpening(CancelEventArgs e)
    {
        base.OnOpening(e);

        if (targetBox.SelectionLength < 1)
        {
            ctmCut.Enabled = false;
            ctmCopy.Enabled = false;
            ctmDelete.Enabled = false;
        }
        else
        {
            if (targetBox.ReadOnly)
            {
                ctmCut.Enabled = false;
                ctmCopy.Enabled = true;
                ctmDelete.Enabled = false;
            }
            else
            {
                ctmCut.Enabled = true;
                ctmCopy.Enabled = true;
                ctmDelete.Enabled = true;
            }
        }

        if (Clipboard.ContainsText() && !targetBox.ReadOnly)
        {
            ctmPaste.Enabled = true;
        }
        else
        {
            ctmPaste.Enabled = false;
        }

        if (targetBox.CanUndo && !targetBox.ReadOnly)
        {
            ctmUndo.Enabled = true;
        }
        else
        {
            ctmUndo.Enabled = false;
        }

        if (targetBox.SelectionLength == targetBox.TextLength)
        {
            ctmSelectAll.Enabled = false;
        }
        else
        {
            ctmSelectAll.Enabled = true;
        }
    }
}
