using System.Linq;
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
        }

        using (Window window = new Window(0, 0, 0, 0, 0, 0, 2))
        {
            Assert.Equal("Glass Woven", window.Value(5));
        }
    }
}
