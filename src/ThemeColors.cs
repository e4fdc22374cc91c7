/*
 * Shared, assignable colors for custom drawing; ApplyBorderColor switches BorderColor with the
 * user's visual-style setting.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

public static class ThemeColors
{
    public static Color BorderColor = Color.FromArgb(124, 124, 148);
    public static Color AccentColor = Color.FromArgb(229, 195, 101);
    public static Color HighlightLightColor = Color.FromArgb(255, 239, 187);
    public static Color HighlightColor = Color.FromArgb(249, 217, 128);
    public static Color SeparatorColor = Color.FromArgb(208, 212, 221);
    public static Color DarkGrayColor = Color.FromArgb(112, 118, 126);
    public static Color OffWhiteColor = Color.FromArgb(248, 248, 248);
    public static Color WhiteColor = Color.FromArgb(255, 255, 255);
    public static Color LightGrayColor = Color.FromArgb(239, 239, 239);
    public static Color PaleBlueColor = Color.FromArgb(243, 244, 250);
    public static Color MutedLavenderColor = Color.FromArgb(180, 178, 206);
    public static Color LavenderBorderColor = Color.FromArgb(218, 219, 231);
    public static Color DarkTextColor = Color.FromArgb(56, 63, 70);

    /// <summary>
    /// When the user has turned visual styles off, BorderColor becomes the system ToolStrip border
    /// color and false is returned; otherwise the default 124, 124, 148 is restored and true is
    /// returned. DockBorderPanel reads BorderColor at each paint, so existing borders change only
    /// when they are repainted.
    /// </summary>
    public static bool ApplyBorderColor()
    {
        if (!VisualStyleInformation.IsEnabledByUser)
        {
            BorderColor = ProfessionalColors.ToolStripBorder;

            return false;
        }

        BorderColor = Color.FromArgb(124, 124, 148);

        return true;
    }
}
