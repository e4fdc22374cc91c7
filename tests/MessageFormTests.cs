/*
 * Exercises the message dialog in two uses: the row 5 glass choice, which shows Active Glow and
 * Glass Woven, and the About box, which shows OK alone. The tests check that a choice updates the
 * list, the applied GlassEffect and the undo state. They also check that undo steps back through
 * edits newest first.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MessageFormTests
{
    [Fact]
    public void GlassEffectChoice()
    {
        using (Window window = new Window(0xFF0080FF, 0x80FFFFFF, 40, 50, 60, 70, 1))
        {
            ToolStripItem undo = window.Menu("editToolStripMenuItem", "undoToolStripMenuItem");
            // The last value 1 starts row 5 at Glass Woven, so choosing Glass Woven changes
            // nothing and Undo stays disabled.
            window.Edit<MessageForm>(5, dialog => Window.Click(dialog, "Glass Woven"));
            Assert.False(undo.Enabled);

            window.Edit<MessageForm>(5, dialog =>
            {
                // Sorting makes the check ignore the order of the strip's items.
                Assert.Equal(new[] { "Active Glow", "Glass Woven" }, Shown(dialog).OrderBy(text => text));
                Window.Click(dialog, "Active Glow");
            });
            Assert.Equal("Active Glow", window.Value(5));
            // Active Glow is applied as GlassEffect 0, and Glass Woven as 1.
            Assert.Equal(0u, Window.Applied().GlassEffect);
            Assert.True(undo.Enabled);

            window.Edit<MessageForm>(5, dialog => Window.Click(dialog, "Glass Woven"));
            Assert.Equal("Glass Woven", window.Value(5));
            Assert.Equal(1u, Window.Applied().GlassEffect);
        }
    }

    [Fact]
    public void UndoRestoresInReverseOrder()
    {
        using (Window window = new Window(0xFF0080FF, 0x80FFFFFF, 40, 50, 60, 70, 1))
        {
            window.Edit<MessageForm>(5, dialog => Window.Click(dialog, "Active Glow"));
            window.Edit<DetailForm>(3, dialog =>
            {
                dialog.primaryControl.Text = "9";
                Window.Click(dialog, "OK");
            });
            ToolStripItem undoMenu = window.Menu("editToolStripMenuItem", "undoToolStripMenuItem");
            ToolStripItem undoButton = window.Button("undoToolStripButton");

            // The menu item and the toolbar button step through one shared history. The first undo
            // reverts only the later edit, row 3, while row 5 keeps Active Glow.
            undoMenu.PerformClick();
            Assert.Equal("50", window.Value(3));
            Assert.Equal("Active Glow", window.Value(5));
            Assert.Equal(50u, Window.Applied().BlurBalance);
            Assert.Equal(0u, Window.Applied().GlassEffect);
            Assert.True(undoButton.Enabled);

            undoButton.PerformClick();
            Assert.Equal("Glass Woven", window.Value(5));
            Assert.Equal(1u, Window.Applied().GlassEffect);
            // With both edits undone, both undo controls are disabled.
            Assert.False(undoMenu.Enabled);
            Assert.False(undoButton.Enabled);
        }
    }

    [Fact]
    public void AboutOpensAndOkCloses()
    {
        using (Window window = new Window(0xFF0080FF, 0x80FFFFFF, 40, 50, 60, 70, 1))
        {
            MessageForm about = null;
            // Answer is called directly because About opens from the Tools menu rather than
            // through Edit > Draw.
            Window.Answer<MessageForm>(dialog =>
            {
                about = dialog;
                Assert.Equal(new[] { "OK" }, Shown(dialog));
                Window.Click(dialog, "OK");
            }, () => window.Menu("toolsToolStripMenuItem", "aboutToolStripMenuItem").PerformClick());
            // The OK button's Tag becomes the DialogResult, and the dialog is no longer visible
            // afterwards.
            Assert.Equal(DialogResult.OK, about.DialogResult);
            Assert.False(about.Visible);
        }
    }

    /// <summary>
    /// Returns the texts of the visible items on the dialog's menu strip, in item order.
    /// </summary>
    private static string[] Shown(Form dialog)
    {
        return Window.Find<MenuStrip>(dialog).Items.Cast<ToolStripItem>().Where(item => item.Visible).Select(item => item.Text).ToArray();
    }
}
