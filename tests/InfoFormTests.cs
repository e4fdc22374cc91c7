/*
 * Checks the colour dialog. It shows the row's colour as alpha, red, green and blue, and refuses a
 * channel that is not a number or lies outside 0 to 255. On OK it writes the new colour to the
 * list and the frame.
 */
using System.Windows.Forms;
using Xunit;

public class InfoFormTests
{
    [Fact]
    public void ColorValueChangesListAndFrame()
    {
        using (Window window = new Window(0xFF0080FF, 0x80FFFFFF, 40, 50, 60, 70, 0))
        {
            window.Edit<InfoForm>(1, dialog =>
            {
                TextBox[] boxes = { Box(dialog, "textBox1"), Box(dialog, "textBox2"), Box(dialog, "textBox3"), Box(dialog, "textBox4") };
                // Row 1 holds 0x80FFFFFF, so alpha is 0x80 = 128 and the other channels are 255.
                Assert.Equal(new[] { "128", "255", "255", "255" }, System.Array.ConvertAll(boxes, box => box.Text));
                boxes[0].Text = "200";
                boxes[1].Text = "10";
                boxes[2].Text = "20";
                // 256 is over 255 and x is not a number, so ColorValueValid fails and OK leaves
                // DialogResult at None.
                foreach (string refused in new[] { "256", "x" })
                {
                    boxes[3].Text = refused;
                    Window.Click(dialog, "OK");
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                }

                boxes[3].Text = "30";
                Window.Click(dialog, "OK");
            });
            Assert.Equal("200.10.20.30", window.Value(1));
            // 200, 10, 20, 30 are C8, 0A, 14, 1E in hex, giving 0xC80A141E. The row 0 colour stays
            // as it was.
            Assert.Equal(0xC80A141Eu, Window.Applied().AfterglowColor);
            Assert.Equal(0xFF0080FFu, Window.Applied().ColorizationColor);
            Assert.True(window.Menu("editToolStripMenuItem", "undoToolStripMenuItem").Enabled);
        }
    }

    private static TextBox Box(Form dialog, string name)
    {
        return (TextBox)dialog.Controls.Find(name, true)[0];
    }
}
