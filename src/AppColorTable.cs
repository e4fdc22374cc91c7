/*
 * Supplies the colors a professional tool strip renderer paints with; AppToolStripRenderer passes
 * a new instance to its base constructor. Every getter returns a ThemeColors value, read on each
 * call rather than cached, so the table holds no state of its own. Most fills return one color for
 * the gradient begin, middle and end, which paints flat instead of shaded. Borders take
 * AccentColor, checked or pressed fills take HighlightColor, and hovered fills take the lighter
 * HighlightLightColor. Only the tool strip background mixes three different colors.
 */
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A color table with more modern colors
/// </summary>
public sealed class AppColorTable : System.Windows.Forms.ProfessionalColorTable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="AppColorTable"/> class.
    /// </summary>
    public AppColorTable()
    {
    }

    /// <summary>
    /// The begin, end and middle stops of the checked-button gradient all return HighlightColor, so
    /// a checked button is filled with one flat color; giving any one of them a different value
    /// brings back a visible gradient.
    /// </summary>
    public override Color ButtonCheckedGradientBegin
    {
        get { return ThemeColors.HighlightColor; }
    }

    public override Color ButtonCheckedGradientEnd
    {
        get { return ThemeColors.HighlightColor; }
    }

    public override Color ButtonCheckedGradientMiddle
    {
        get { return ThemeColors.HighlightColor; }
    }

    /// <summary>
    /// The checked highlight shares the fill color, so a checked button shows no separate highlight
    /// tone.
    /// </summary>
    public override Color ButtonCheckedHighlight
    {
        get { return ThemeColors.HighlightColor; }
    }

    /// <summary>
    /// Borders of checked, pressed and selected buttons all use AccentColor, so the outline stays
    /// the same across states and only the fill changes.
    /// </summary>
    public override Color ButtonCheckedHighlightBorder
    {
        get
        {
            return ThemeColors.AccentColor;
        }
    }

    public override Color ButtonPressedBorder
    {
        get
        {
            return ThemeColors.AccentColor;
        }
    }

    /// <summary>
    /// Pressed buttons reuse the checked fill, HighlightColor, so pressing and checking look alike.
    /// </summary>
    public override Color ButtonPressedGradientBegin
    {
        get
        {
            return ThemeColors.HighlightColor;
        }
    }

    public override Color ButtonPressedGradientEnd
    {
        get
        {
            return ThemeColors.HighlightColor;
        }
    }

    public override Color ButtonPressedGradientMiddle
    {
        get
        {
            return ThemeColors.HighlightColor;
        }
    }

    public override Color ButtonPressedHighlight
    {
        get
        {
            return ThemeColors.HighlightColor;
        }
    }

    public override Color ButtonPressedHighlightBorder
    {
        get
        {
            return ThemeColors.AccentColor;
        }
    }

    public override Color ButtonSelectedBorder
    {
        get
        {
            return ThemeColors.AccentColor;
        }
    }

    /// <summary>
    /// Hovered buttons use HighlightLightColor for every stop, lighter than the pressed fill, so
    /// hover and press stay distinguishable.
    /// </summary>
    public override Color ButtonSelectedGradientBegin
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    public override Color ButtonSelectedGradientEnd
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    public override Color ButtonSelectedGradientMiddle
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    public override Color ButtonSelectedHighlight
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    public override Color ButtonSelectedHighlightBorder
    {
        get
        {
            return ThemeColors.AccentColor;
        }
    }

    /// <summary>
    /// Check backgrounds follow the button rule: HighlightColor when checked or pressed,
    /// HighlightLightColor when hovered.
    /// </summary>
    public override Color CheckBackground
    {
        get
        {
            return ThemeColors.HighlightColor;
        }
    }

    public override Color CheckPressedBackground
    {
        get
        {
            return ThemeColors.HighlightColor;
        }
    }

    public override Color CheckSelectedBackground
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    /// <summary>
    /// Grips and separators pair DarkGrayColor with OffWhiteColor as their dark and light lines;
    /// swapping the two inverts the etched look.
    /// </summary>
    public override Color GripDark
    {
        get
        {
            return ThemeColors.DarkGrayColor;
        }
    }

    public override Color GripLight
    {
        get
        {
            return ThemeColors.OffWhiteColor;
        }
    }

    /// <summary>
    /// The image margin beside drop-down items uses LightGrayColor for every stop, in both the
    /// normal and the revealed variants, giving one flat strip.
    /// </summary>
    public override Color ImageMarginGradientBegin
    {
        get
        {
            return ThemeColors.LightGrayColor;
        }
    }

    public override Color ImageMarginGradientEnd
    {
        get
        {
            return ThemeColors.LightGrayColor;
        }
    }

    public override Color ImageMarginGradientMiddle
    {
        get
        {
            return ThemeColors.LightGrayColor;
        }
    }

    public override Color ImageMarginRevealedGradientBegin
    {
        get
        {
            return ThemeColors.LightGrayColor;
        }
    }

    public override Color ImageMarginRevealedGradientEnd
    {
        get
        {
            return ThemeColors.LightGrayColor;
        }
    }

    public override Color ImageMarginRevealedGradientMiddle
    {
        get
        {
            return ThemeColors.LightGrayColor;
        }
    }

    /// <summary>
    /// The outer menu border uses BorderColor, while highlighted menu items are outlined with
    /// AccentColor.
    /// </summary>
    public override Color MenuBorder
    {
        get
        {
            return ThemeColors.BorderColor;
        }
    }

    public override Color MenuItemBorder
    {
        get
        {
            return ThemeColors.AccentColor;
        }
    }

    /// <summary>
    /// A pressed menu item fills with WhiteColor, the same color ToolStripDropDownBackground
    /// returns, so the two read as one surface.
    /// </summary>
    public override Color MenuItemPressedGradientBegin
    {
        get
        {
            return ThemeColors.WhiteColor;
        }
    }

    public override Color MenuItemPressedGradientEnd
    {
        get
        {
            return ThemeColors.WhiteColor;
        }
    }

    public override Color MenuItemPressedGradientMiddle
    {
        get
        {
            return ThemeColors.WhiteColor;
        }
    }

    /// <summary>
    /// The plain and the gradient selected-item properties all return HighlightLightColor, so the
    /// hover color is the same whichever of them is read.
    /// </summary>
    public override Color MenuItemSelected
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    public override Color MenuItemSelectedGradientBegin
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    public override Color MenuItemSelectedGradientEnd
    {
        get
        {
            return ThemeColors.HighlightLightColor;
        }
    }

    /// <summary>
    /// Menu strip, rafting container, status strip, content panel and tool strip panel backgrounds
    /// all use SeparatorColor for both stops, giving every container the same flat background.
    /// </summary>
    public override Color MenuStripGradientBegin
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color MenuStripGradientEnd
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color OverflowButtonGradientBegin
    {
        get
        {
            return ThemeColors.BorderColor;
        }
    }

    public override Color OverflowButtonGradientEnd
    {
        get
        {
            return ThemeColors.BorderColor;
        }
    }

    public override Color OverflowButtonGradientMiddle
    {
        get
        {
            return ThemeColors.BorderColor;
        }
    }

    public override Color RaftingContainerGradientBegin
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color RaftingContainerGradientEnd
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color SeparatorDark
    {
        get
        {
            return ThemeColors.DarkGrayColor;
        }
    }

    public override Color SeparatorLight
    {
        get
        {
            return ThemeColors.OffWhiteColor;
        }
    }

    public override Color StatusStripGradientBegin
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color StatusStripGradientEnd
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    /// <summary>
    /// ToolStripBorder matches MenuBorder, so tool strips and menus share one outline color.
    /// </summary>
    public override Color ToolStripBorder
    {
        get
        {
            return ThemeColors.BorderColor;
        }
    }

    public override Color ToolStripContentPanelGradientBegin
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color ToolStripContentPanelGradientEnd
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color ToolStripDropDownBackground
    {
        get
        {
            return ThemeColors.WhiteColor;
        }
    }

    /// <summary>
    /// Unlike the other gradients, the tool strip background takes three different colors,
    /// PaleBlueColor at the start, LavenderBorderColor in the middle and MutedLavenderColor at the
    /// end, so it is the one area painted as a real gradient.
    /// </summary>
    public override Color ToolStripGradientBegin
    {
        get
        {
            return ThemeColors.PaleBlueColor;
        }
    }

    public override Color ToolStripGradientEnd
    {
        get
        {
            return ThemeColors.MutedLavenderColor;
        }
    }

    public override Color ToolStripGradientMiddle
    {
        get
        {
            return ThemeColors.LavenderBorderColor;
        }
    }

    public override Color ToolStripPanelGradientBegin
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }

    public override Color ToolStripPanelGradientEnd
    {
        get
        {
            return ThemeColors.SeparatorColor;
        }
    }
}
