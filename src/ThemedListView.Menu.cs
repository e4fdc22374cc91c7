using System.Windows.Forms;

/// <summary>
/// The menu that opens over selected items.
/// </summary>
public sealed partial class ThemedListView
{
    /// <summary>
    /// Sets the item menu. Null leaves selected items without a menu.
    /// </summary>
    public void AttachContextMenu(ContextMenuStrip menu)
    {
        itemMenu = menu;
    }

    private ContextMenuStrip GetItemMenu()
    {
        return itemMenu;
    }
}
