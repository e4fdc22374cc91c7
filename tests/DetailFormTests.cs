/*
 * Checks the number dialog through the main window. Typed values reach the frame at once, and
 * Cancel restores the old value. OK refuses empty or out-of-bounds text but accepts a valid
 * number, which enables Save and Undo. The input box handles Delete and Ctrl+A editing.
 */
using System.Windows.Forms;
using Xunit;

public class DetailFormTests
{
    [Fact]
    public void NumericValueChangesListAndFrame()
    {
        // The seven values fill list rows 0 to 6, so row 2 starts at 40 and row 6 at 70.
        using (Window window = new Window(0xFF0080FF, 0x80FFFFFF, 40, 50, 60, 70, 0))
        {
            window.Edit<DetailForm>(2, dialog =>
            {
                Assert.Equal("40", dialog.primaryControl.Text);
                dialog.primaryControl.Text = "7";
                // The dialog is still open here, so the typed value is applied to the frame before
                // any OK.
                Assert.Equal(7u, Window.Applied().AfterglowBalance);
                Window.Click(dialog, "Cancel");
            });
            // Cancel puts both the list and the applied frame back to 40 and leaves Save disabled.
            Assert.Equal("40", window.Value(2));
            Assert.Equal(40u, Window.Applied().AfterglowBalance);
            Assert.False(window.Menu("fileToolStripMenuItem", "saveToolStripMenuItem").Enabled);

            window.Edit<DetailForm>(6, dialog =>
            {
                // 150 parses but is out of bounds and the empty text fails int.TryParse, so OK
                // leaves DialogResult at None and the dialog open.
                foreach (string refused in new[] { "150", "" })
                {
                    dialog.primaryControl.Text = refused;
                    Window.Click(dialog, "OK");
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                }

                dialog.primaryControl.Text = "75";
                Window.Click(dialog, "OK");
            });
            Assert.Equal("75", window.Value(6));
            Assert.Equal(75u, Window.Applied().ColorPrevalence);
            Assert.True(window.Menu("fileToolStripMenuItem", "saveToolStripMenuItem").Enabled);
            Assert.True(window.Menu("editToolStripMenuItem", "undoToolStripMenuItem").Enabled);
        }
    }

    [Fact]
    public void TextBoxEditKeys()
    {
        using (Window window = new Window(0xFF0080FF, 0x80FFFFFF, 40, 50, 60, 70, 0))
        {
            window.Edit<DetailForm>(4, dialog =>
            {
                ContextTextBox box = dialog.primaryControl;
                box.Text = "123456";
                box.Select(2, 2);
                // Keys go through Window.Press, the control's message preprocessing. Deleting the
                // selected 34 leaves 1256 with the caret at 2.
                Window.Press(box, Keys.Delete);
                Assert.Equal("1256", box.Text);
                Assert.Equal(2, box.SelectionStart);

                Window.Press(box, Keys.Control | Keys.A);
                Assert.Equal(0, box.SelectionStart);
                Assert.Equal(4, box.SelectionLength);
                Window.Click(dialog, "Cancel");
            });
        }
    }
}
