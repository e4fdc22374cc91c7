using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainWindowListsTheColorization()
    {
        using (Window window = new Window(0xFF0080FF, 0x80FFFFFF, 40, 50, 60, 70, 0))
        {
            Assert.Equal(new[] { "255.0.128.255", "128.255.255.255", "40", "50", "60", "Active Glow", "70" },
                new[] { 0, 1, 2, 3, 4, 5, 6 }.Select(window.Value));

            // Mono never moves a button of a docked toolbar into its overflow menu, so the test
            // moves one in and out as a narrowed and widened window does.
            ToolStripItem button = window.Button("drawToolStripButton");
            ToolStripDropDown overflow = ((ToolStrip)button.Owner).OverflowButton.DropDown;
            Color stripColor = button.Owner.BackColor;
            overflow.Items.Add(button);
            overflow.Items.Remove(button);
            Assert.Equal(stripColor, button.BackColor);
        }

        using (Window window = new Window(0, 0, 0, 0, 0, 0, 2))
        {
            Assert.Equal("Glass Woven", window.Value(5));
        }
    }
}
