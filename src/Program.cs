/*
 * Stores the system message box font in FontHolder.UiFont, then runs the main window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        FontHolder.UiFont = SystemFonts.MessageBoxFont;
        Application.Run(new MainForm());
    }
}
