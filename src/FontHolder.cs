/*
 * Holds one shared UI font; it stays null until some code assigns it.
 */
using System.Drawing;
using System.Media;
using System.Windows.Forms;

internal static class FontHolder
{
    internal static System.Drawing.Font UiFont;
}
