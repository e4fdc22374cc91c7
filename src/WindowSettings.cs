/*
 * Loads and saves the window placement and two column widths in a text settings file whose path,
 * line prefixes and value strings all come from StringResolver. LoadSettings checks a fixed
 * six-line layout and turns any mismatch or parse failure into loadFailed; on failure it reports
 * the problem, deletes the file and clears settingsFileFound. SaveSettings writes the same six
 * entries back, and the public fields carry the values between the two.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal static class WindowSettings
{
    public static bool settingsFileFound = false;
    public static bool hasChanges = false;
    public static bool loadFailed = false;
    public static bool hasSavedBounds = false;
    public static Point WindowLocation = new Point(0, 0);
    public static System.Drawing.Size WindowSize = new System.Drawing.Size(0, 0);
    public static FormWindowState WindowState = FormWindowState.Normal;
    public static int leftColumnWidth = 10;
    public static int rightColumnWidth = 10;

    public static void LoadSettings()
    {
        try
        {
            if (File.Exists(StringResolver.GetString(70969815)))
            {
                settingsFileFound = true;

                string[] list = File.ReadAllLines(StringResolver.GetString(70969815));

                // Exactly six lines are required; any other count throws an ApplicationException
                // that the catch turns into loadFailed.
                if (list.Length == 6)
                {
                    int i = 0;

                    // Each line starts with a fixed-width prefix (6, 6, 6, 8, 7 and 7 characters)
                    // that is compared to a resolved string, and the rest of the line is the
                    // value. A shorter line makes Substring throw, and the catch turns that into
                    // loadFailed as well.
                    if (list[i].Substring(0, 6) == StringResolver.GetString(70969834))
                    {
                        hasSavedBounds = ParseBool(list[i].Substring(6));
                    }
                    else
                    {
                        throw new ApplicationException();
                    }

                    i++;

                    // When the first value is false, the remaining five lines are not parsed and
                    // those fields keep their current values.
                    if (hasSavedBounds)
                    {
                        if (list[i].Substring(0, 6) == StringResolver.GetString(70969847))
                        {
                            // The location is stored in size form, so ParseSize reads it and its
                            // width and height become X and Y.
                            WindowLocation = new Point(ParseSize(list[i].Substring(6)));
                        }
                        else
                        {
                            throw new ApplicationException();
                        }

                        i++;

                        if (list[i].Substring(0, 6) == StringResolver.GetString(70969732))
                        {
                            WindowSize = ParseSize(list[i].Substring(6));
                        }
                        else
                        {
                            throw new ApplicationException();
                        }

                        i++;

                        if (list[i].Substring(0, 8) == StringResolver.GetString(70969745))
                        {
                            WindowState = ParseWindowState(list[i].Substring(8));
                        }
                        else
                        {
                            throw new ApplicationException();
                        }

                        i++;

                        if (list[i].Substring(0, 7) == StringResolver.GetString(70969760))
                        {
                            // Convert.ToInt32 throws on bad text, and that exception lands in the
                            // catch like the ApplicationExceptions.
                            leftColumnWidth = Convert.ToInt32(list[i].Substring(7));
                        }
                        else
                        {
                            throw new ApplicationException();
                        }

                        i++;

                        if (list[i].Substring(0, 7) == StringResolver.GetString(70969774))
                        {
                            rightColumnWidth = Convert.ToInt32(list[i].Substring(7));
                        }
                        else
                        {
                            throw new ApplicationException();
                        }
                    }
                }
                else
                {
                    throw new ApplicationException();
                }
            }
            else
            {
                settingsFileFound = false;
            }
        }
        catch
        {
            loadFailed = true;
        }

        // ParseSize and ParseWindowState also set loadFailed without throwing, so the flag is
        // checked here and not only in the catch.
        if (loadFailed)
        {
            MessageForm forms = new MessageForm(StringResolver.GetString(70969788), StringResolver.GetString(70974081), MessageForm.ActionHandler.Ok);
            forms.ShowDialog();

            try
            {
                // The bad file is deleted so a later load does not hit it again; if deletion
                // fails, a second message is shown.
                File.Delete(StringResolver.GetString(70969815));
            }
            catch
            {
                forms = new MessageForm(StringResolver.GetString(70971075), StringResolver.GetString(70974081), MessageForm.ActionHandler.Ok);
                forms.ShowDialog();
            }

            settingsFileFound = false;
        }
    }

    /// <summary>
    /// Only the exact string that FormatValue(true) writes counts as true; anything else, malformed
    /// text included, is false and sets no failure flag.
    /// </summary>
    private static bool ParseBool(string val)
    {
        if (val == StringResolver.GetString(70971254))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Splits on the separator that FormatValue(Size) writes, and any extra parts are ignored. A
    /// missing part or a bad number sets loadFailed and returns what was parsed so far, so the
    /// width may be set while the height stays 0.
    /// </summary>
    private static System.Drawing.Size ParseSize(string val)
    {
        System.Drawing.Size tmp = new System.Drawing.Size();

        try
        {
            string[] parts = val.Split(new string[] { StringResolver.GetString(70971137) }, StringSplitOptions.None);

            tmp.Width = Convert.ToInt32(parts[0]);
            tmp.Height = Convert.ToInt32(parts[1]);
        }
        catch
        {
            loadFailed = true;
        }

        return tmp;
    }

    /// <summary>
    /// Accepts the three strings that FormatValue(FormWindowState) writes; anything else sets
    /// loadFailed and gives Normal.
    /// </summary>
    private static FormWindowState ParseWindowState(string val)
    {
        if (val == StringResolver.GetString(70971146))
        {
            return FormWindowState.Normal;
        }

        if (val == StringResolver.GetString(70971159))
        {
            return FormWindowState.Maximized;
        }

        if (val == StringResolver.GetString(70971175))
        {
            return FormWindowState.Minimized;
        }

        loadFailed = true;

        return FormWindowState.Normal;
    }

    /// <summary>
    /// Writes all six entries in the order LoadSettings reads them, even when hasSavedBounds is
    /// false, joined by one separator with none after the last. Any failure while building or
    /// writing the text shows a message instead of throwing.
    /// </summary>
    public static void SaveSettings()
    {
        try
        {
            string data = string.Empty;

            data += StringResolver.GetString(70969834) + FormatValue(hasSavedBounds) + StringResolver.GetString(70971191);
            // The location goes through the Size formatter so that it shares the
            // width-separator-height form that ParseSize reads.
            data += StringResolver.GetString(70969847) + FormatValue(new System.Drawing.Size(WindowLocation.X, WindowLocation.Y)) + StringResolver.GetString(70971191);
            data += StringResolver.GetString(70969732) + FormatValue(WindowSize) + StringResolver.GetString(70971191);
            data += StringResolver.GetString(70969745) + FormatValue(WindowState) + StringResolver.GetString(70971191);
            data += StringResolver.GetString(70969760) + leftColumnWidth.ToString() + StringResolver.GetString(70971191);
            data += StringResolver.GetString(70969774) + rightColumnWidth.ToString();

            File.WriteAllText(StringResolver.GetString(70969815), data);
        }
        catch
        {
            MessageForm forms = new MessageForm(StringResolver.GetString(70971328), StringResolver.GetString(70974081), MessageForm.ActionHandler.Ok);
            forms.ShowDialog();
        }
    }

    private static string FormatValue(bool val)
    {
        if (val)
        {
            return StringResolver.GetString(70971254);
        }

        return StringResolver.GetString(70971305);
    }

    private static string FormatValue(Size val)
    {
        return val.Width + StringResolver.GetString(70971137) + val.Height;
    }

    private static string FormatValue(FormWindowState val)
    {
        switch (val)
        {
            case FormWindowState.Normal:
                return StringResolver.GetString(70971146);

            case FormWindowState.Maximized:
                return StringResolver.GetString(70971159);

            case FormWindowState.Minimized:
                return StringResolver.GetString(70971175);

            // Any state outside the three named ones is saved as Normal.
            default:
                return StringResolver.GetString(70971146);
        }
    }
}
