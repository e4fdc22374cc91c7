using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the main window on a DWM stand-in file that holds the given colorization, and reaches
/// its controls and dialogs the way a user does.
/// </summary>
public sealed class Window : IDisposable
{
    public readonly MainForm Form;
    private readonly string file = Path.GetTempFileName();

    public Window(params uint[] colorization)
    {
        File.WriteAllLines(file, colorization.Select(value => value.ToString()));
        Environment.SetEnvironmentVariable("DWM_STANDIN_FILE", file);
        Form = new MainForm();
        Form.Show();
        Application.DoEvents();
    }

    public ListView List
    {
        get { return Find<ListView>(Form); }
    }

    public string Value(int row)
    {
        return List.Items[row].SubItems[1].Text;
    }

    public static DwmInterop.ColorizationData Applied()
    {
        DwmInterop.ColorizationData data;
        DwmInterop.QueryFrame(out data);
        return data;
    }

    public ToolStripItem Menu(string menu, string item)
    {
        return ((ToolStripMenuItem)Form.MainMenuStrip.Items[menu]).DropDownItems[item];
    }

    public ToolStripItem Button(string name)
    {
        return Find<ToolStrip>(Find<ToolStripPanel>(Form)).Items[name];
    }

    public static T Find<T>(Control parent) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            T found = child as T ?? Find<T>(child);
            if (found != null)
                return found;
        }

        return null;
    }

    /// <summary>
    /// Clicks the dialog button with the given text.
    /// </summary>
    public static void Click(Form dialog, string text)
    {
        Find<MenuStrip>(dialog).Items.Cast<ToolStripItem>().Single(item => item.Text == text).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Hands a key press to the control the way the message loop does. The modifiers travel in the
    /// key itself.
    /// </summary>
    public static void Press(Control control, Keys keys)
    {
        Message message = Message.Create(control.Handle, 0x0100, (IntPtr)(int)keys, IntPtr.Zero);
        control.PreProcessMessage(ref message);
    }

    /// <summary>
    /// Selects the row and clicks Edit > Draw. The dialog that opens is answered from a timer.
    /// </summary>
    public void Edit<T>(int row, Action<T> answer) where T : Form
    {
        List.Items[row].Selected = true;
        Application.DoEvents();
        Answer(answer, () => Menu("editToolStripMenuItem", "drawToolStripMenuItem").PerformClick());
    }

    /// <summary>
    /// Runs open, which shows a dialog, and calls answer on that dialog. A failure in answer
    /// closes the dialog and is thrown here.
    /// </summary>
    public static void Answer<T>(Action<T> answer, Action open) where T : Form
    {
        Exception failure = null;
        bool answered = false;
        using (Timer timer = new Timer())
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog == null || answered)
                    return;
                answered = true;
                try
                {
                    answer(dialog);
                }
                catch (Exception e)
                {
                    failure = e;
                    dialog.Close();
                }
            };
            timer.Start();
            open();
        }

        if (failure != null)
            throw new Exception("The dialog's answer failed", failure);
        Assert.True(answered, "no dialog opened");
    }

    public void Dispose()
    {
        Form.Dispose();
        File.Delete(file);
    }
}
