/*
 * Shows the desktop window manager colorization settings as seven list rows, lets the user edit
 * one row at a time through modal dialogs, and applies each change to the live desktop at once.
 * Values flow from DwmInterop.QueryFrame into the ColorizationData field and are rendered as text
 * by LoadSettingsIntoList. They are edited as text in the list, then parsed back by
 * SaveListToSettings and pushed with DwmInterop.ApplyFrame, so between edits the list text is the
 * state the form works from. Each accepted edit pushes the row's previous text on an undo stack,
 * and saving writes the applied values as DWORDs under a current-user registry key. The form also
 * keeps its normal-state bounds and column widths through WindowSettings, capturing the bounds in
 * WndProc before the window is minimized or maximized.
 */
using ColorizationData = DwmInterop.ColorizationData;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Main form of Windows 7 Aero Glass Customizer.
/// </summary>
public sealed class MainForm : Form
{
    /// <summary>
    /// Win32 message and system command values that WndProc watches; HTCAPTION is the hit-test code
    /// carried in WParam when a non-client double click lands on the title bar.
    /// </summary>
    private const int WM_NCLBUTTONDBLCLK = 0x00A3;
    private const int WM_SYSCOMMAND = 0x0112;
    private const int SC_MINIMIZE = 0xF020;
    private const int SC_MAXIMIZE = 0xF030;
    private const int HTCAPTION = 2;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripPanel toolStripMain;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.MenuStrip statusStrip;
    private AutoSizeTablePanel tableLayoutPanel;
    private ThemedListView tweakManager;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private OwnerDrawToolTip toolTip;
    private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem drawToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItemSep2;
    private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItemSep1;
    private System.Windows.Forms.ToolStripButton saveToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton drawToolStripButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton undoToolStripButton;
    private System.Windows.Forms.ToolStripLabel statusToolStripLabel;
    private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem rememberLayoutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem colorPickerToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItemAfterSep3;

    /// <summary>
    /// Color of Active Glow string.
    /// </summary>
    private string colorActiveGlow = "Active Glow";

    /// <summary>
    /// Color of Glass Woven string.
    /// </summary>
    private string colorGlassWoven = "Glass Woven";

    /// <summary>
    /// DWM Settings.
    /// </summary>
    private ColorizationData settings;
    
    /// <summary>
    /// DWM Settings at startup.
    /// </summary>
    private ColorizationData initialSettings;
    
    /// <summary>
    /// Tweak stack.
    /// </summary>
    private Stack tweakStack;
    
    /// <summary>
    /// Stack tweak struct.
    /// </summary>
    public struct UndoEntry
    {
        /// <summary>
        /// Row index into tweakManager.Items, 0 to 6, whose value column is restored on undo.
        /// </summary>
        public int itemIndex;
        /// <summary>
        /// The row's value-column text before the edit, in the same format the row displays, so
        /// undo can put it back and SaveListToSettings can parse it again.
        /// </summary>
        public string tweakValue;
    }
    
    /// <summary>
    /// Saved window size.
    /// </summary>
    private Size savedSize;
    
    /// <summary>
    /// Saved window location.
    /// </summary>
    private Point savedLocation;
    
    /// <summary>
    /// Inputting window.
    /// </summary>
    private DetailForm inputWindow;
    
    /// <summary>
    /// Changing window.
    /// </summary>
    private InfoForm changeWindow;
    
    /// <summary>
    /// Changing item.
    /// </summary>
    private ListViewItem changingItem;
    
    public MainForm()
    {
        // Must run first: it creates the seven list rows that LoadSettingsIntoList indexes as
        // Items[0] to Items[6], and the tool strip items the loop below hooks.
        InitializeComponent();
        
        Font = FontHolder.UiFont;
        
        // Each button gets hover handlers so the owner-drawn toolTip shows its text; AutoToolTip
        // is off on these buttons, so this is the only tooltip they get.
        foreach (ToolStripItem item in toolStrip.Items)
        {
            // Only process non-separator toolstrip items
            if (!(item is ToolStripSeparator))
            {
                // Moving over an item that is not yet selected focuses the strip and selects the
                // item, so the highlight follows the mouse.
                item.MouseMove += ToolStripItemFocus;
                item.MouseHover += ToolStripItemSelected;
                item.MouseLeave += ToolStripLabel_MouseLeave;
                // When a button is enabled or disabled while the cursor is over it, its tooltip is
                // hidden.
                item.EnabledChanged += ToolStripItemDeselected;
            }
        }
        
        // Items pushed into the overflow drop-down get the drop-down background colour; items
        // moved back out are reset to the strip's own colour.
        toolStrip.OverflowButton.DropDown.ItemAdded += ToolStripItemSelected;
        toolStrip.OverflowButton.DropDown.ItemRemoved += ToolStripItemDeselected;
        
        // Keeps the options drop-down open after a click so its checkable layout item can be
        // toggled without the menu closing.
        optionsToolStripMenuItem.DropDown.Closing += ToolStripDropDown_Closing;
        
        // Allocate structure to save DWM Settings
        this.settings = default(ColorizationData);
        // initialSettings receives the startup snapshot from QueryFrame; settings itself is filled
        // by the query inside LoadSettingsIntoList.
        this.initialSettings = default(ColorizationData);
        
        // Get DWM Settings
        DwmInterop.QueryFrame(out this.initialSettings);
        
        // Update ListView control with DWM Settings
        LoadSettingsIntoList();
        
        // Create a Stack for Tweak Manager
        this.tweakStack = new Stack();
        
        // Save current size and location of the form
        this.savedSize = this.Size;
        // Baseline normal-state bounds, used by MainWindow_Closed if the window is closed
        // minimized or maximized before WndProc has recorded newer ones.
        this.savedLocation = this.Location;
    }
    
    /// <summary>
    /// Releases the unmanaged resources used by the Form and optionally 
    /// releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged 
    /// resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // components is disposed only on the Dispose() path, not from a finalizer, as in the
        // standard dispose pattern.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// Initializes UI.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        System.Windows.Forms.ListViewItem tweakColorizationAfterglow = new System.Windows.Forms.ListViewItem("Colorization ARGB");
        System.Windows.Forms.ListViewItem tweakAfterglowBalance = new System.Windows.Forms.ListViewItem("Afterglow Balance");
        System.Windows.Forms.ListViewItem tweakBlurBalance = new System.Windows.Forms.ListViewItem("Blur Balance");
        System.Windows.Forms.ListViewItem tweakGlassReflection = new System.Windows.Forms.ListViewItem("Glass Reflection Intensity");
        System.Windows.Forms.ListViewItem tweakGlassWoven = new System.Windows.Forms.ListViewItem("Glass Effect");
        System.Windows.Forms.ListViewItem tweakGlassOpaque = new System.Windows.Forms.ListViewItem("Glass Opacity");
        System.Windows.Forms.ListViewItem tweakColorPrevalence = new System.Windows.Forms.ListViewItem("Color Prevalence");
        
        this.menuStrip = new System.Windows.Forms.MenuStrip();
        this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemSep1 = new System.Windows.Forms.ToolStripSeparator();
        this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.drawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemSep2 = new System.Windows.Forms.ToolStripSeparator();
        this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.rememberLayoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMain = new System.Windows.Forms.ToolStripPanel();
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.drawToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
        this.statusStrip = new System.Windows.Forms.MenuStrip();
        this.statusToolStripLabel = new System.Windows.Forms.ToolStripLabel();
        this.tableLayoutPanel = new AutoSizeTablePanel();
        this.tweakManager = new ThemedListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.toolTip = new OwnerDrawToolTip();
        this.colorPickerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemAfterSep3 = new System.Windows.Forms.ToolStripSeparator();
        this.menuStrip.SuspendLayout();
        this.toolStripMain.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.statusStrip.SuspendLayout();
        this.tableLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        
        // menuStrip
        this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.fileToolStripMenuItem,
        this.editToolStripMenuItem,
        this.viewToolStripMenuItem,
        this.toolsToolStripMenuItem});
        this.menuStrip.Location = new System.Drawing.Point(0, 0);
        this.menuStrip.Name = "menuStrip";
        this.menuStrip.Size = new System.Drawing.Size(584, 24);
        this.menuStrip.TabIndex = 0;
        
        // fileToolStripMenuItem
        this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.saveToolStripMenuItem,
        this.toolStripMenuItemSep1,
        this.exitToolStripMenuItem});
        this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
        this.fileToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
        this.fileToolStripMenuItem.Text = "File";
        
        // saveToolStripMenuItem
        this.saveToolStripMenuItem.Enabled = false;
        this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveImage.Image")));
        this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
        this.saveToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
        this.saveToolStripMenuItem.Text = "Save";
        this.saveToolStripMenuItem.Click += new System.EventHandler(this.ToolStrip_Save);
        
        // toolStripMenuItemSep1
        this.toolStripMenuItemSep1.Name = "toolStripMenuItemSep1";
        this.toolStripMenuItemSep1.Size = new System.Drawing.Size(129, 6);
        
        // exitToolStripMenuItem
        this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
        this.exitToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
        this.exitToolStripMenuItem.Text = "Exit";
        this.exitToolStripMenuItem.Click += new System.EventHandler(this.ToolStrip_Exit);
        
        // editToolStripMenuItem
        this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.drawToolStripMenuItem,
        this.toolStripMenuItemSep2,
        this.undoToolStripMenuItem});
        this.editToolStripMenuItem.Name = "editToolStripMenuItem";
        this.editToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
        this.editToolStripMenuItem.Text = "Edit";
        
        // drawToolStripMenuItem
        this.drawToolStripMenuItem.Enabled = false;
        this.drawToolStripMenuItem.Name = "drawToolStripMenuItem";
        this.drawToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.drawToolStripMenuItem.Text = "Draw";
        this.drawToolStripMenuItem.Click += new System.EventHandler(this.ToolStrip_Draw);
        
        // toolStripMenuItemSep2
        this.toolStripMenuItemSep2.Name = "toolStripMenuItemSep2";
        this.toolStripMenuItemSep2.Size = new System.Drawing.Size(166, 6);
        
        // undoToolStripMenuItem
        this.undoToolStripMenuItem.Enabled = false;
        this.undoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("undoImage.Image")));
        this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
        this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
        this.undoToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        this.undoToolStripMenuItem.Text = "Undo";
        this.undoToolStripMenuItem.Click += new System.EventHandler(this.ToolStrip_Undo);
        
        // viewToolStripMenuItem
        this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.optionsToolStripMenuItem});
        this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
        this.viewToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
        this.viewToolStripMenuItem.Text = "View";
        
        // optionsToolStripMenuItem
        this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.rememberLayoutToolStripMenuItem});
        this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
        this.optionsToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
        this.optionsToolStripMenuItem.Text = "About";
        
        // rememberLayoutToolStripMenuItem
        this.rememberLayoutToolStripMenuItem.CheckOnClick = true;
        this.rememberLayoutToolStripMenuItem.Name = "rememberLayoutToolStripMenuItem";
        this.rememberLayoutToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
        this.rememberLayoutToolStripMenuItem.Text = "About this software";
        this.rememberLayoutToolStripMenuItem.CheckedChanged += new System.EventHandler(this.RememberLayout_CheckedChanged);
        
        // toolsToolStripMenuItem
        this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.colorPickerToolStripMenuItem,
        this.toolStripMenuItemAfterSep3,
        this.aboutToolStripMenuItem});
        this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
        this.toolsToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
        this.toolsToolStripMenuItem.Text = "Tools";
        
        // aboutToolStripMenuItem
        this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
        this.aboutToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
        this.aboutToolStripMenuItem.Text = "About Glass8";
        this.aboutToolStripMenuItem.Click += new System.EventHandler(this.ShowAboutWindow);
        
        // toolStripMain
        this.toolStripMain.Controls.Add(this.toolStrip);
        this.toolStripMain.Dock = System.Windows.Forms.DockStyle.Top;
        this.toolStripMain.Location = new System.Drawing.Point(0, 24);
        this.toolStripMain.Name = "toolStripMain";
        this.toolStripMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
        this.toolStripMain.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
        this.toolStripMain.Size = new System.Drawing.Size(584, 25);
        
        // toolStrip
        this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.saveToolStripButton,
        this.toolStripSeparator1,
        this.drawToolStripButton,
        this.toolStripSeparator2,
        this.undoToolStripButton});
        this.toolStrip.Location = new System.Drawing.Point(3, 0);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new System.Drawing.Size(264, 25);
        this.toolStrip.TabIndex = 0;
        this.toolStrip.TabStop = true;
        
        // saveToolStripButton
        this.saveToolStripButton.AutoToolTip = false;
        this.saveToolStripButton.Enabled = false;
        this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveImage.Image")));
        this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.saveToolStripButton.Name = "saveToolStripButton";
        this.saveToolStripButton.Size = new System.Drawing.Size(85, 22);
        this.saveToolStripButton.Text = "Save Tweaks";
        this.saveToolStripButton.Click += new System.EventHandler(this.ToolStrip_Save);
        
        // toolStripSeparator1
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
        
        // drawToolStripButton
        this.drawToolStripButton.AutoToolTip = false;
        this.drawToolStripButton.Enabled = false;
        this.drawToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.drawToolStripButton.Name = "drawToolStripButton";
        this.drawToolStripButton.Size = new System.Drawing.Size(74, 22);
        this.drawToolStripButton.Text = "Draw Color";
        this.drawToolStripButton.Click += new System.EventHandler(this.ToolStrip_Draw);
        
        // toolStripSeparator2
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        
        // undoToolStripButton
        this.undoToolStripButton.AutoToolTip = false;
        this.undoToolStripButton.Enabled = false;
        this.undoToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("gradientImage.Image")));
        this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.undoToolStripButton.Name = "undoToolStripButton";
        this.undoToolStripButton.Size = new System.Drawing.Size(81, 22);
        this.undoToolStripButton.Text = "Undo Tweak";
        this.undoToolStripButton.Click += new System.EventHandler(this.ToolStrip_Undo);
        
        // statusStrip
        this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.statusToolStripLabel});
        this.statusStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.statusStrip.Location = new System.Drawing.Point(0, 388);
        this.statusStrip.Name = "statusStrip";
        this.statusStrip.Size = new System.Drawing.Size(584, 24);
        this.statusStrip.TabIndex = 2;
        
        // statusToolStripLabel
        this.statusToolStripLabel.Name = "statusToolStripLabel";
        this.statusToolStripLabel.Size = new System.Drawing.Size(45, 17);
        this.statusToolStripLabel.Text = "Ready";
        
        // tableLayoutPanel
        this.tableLayoutPanel.AutoSize = true;
        this.tableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel.ColumnCount = 1;
        this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.Controls.Add(this.tweakManager, 0, 0);
        this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel.Location = new System.Drawing.Point(0, 49);
        this.tableLayoutPanel.Name = "tableLayoutPanel";
        this.tableLayoutPanel.RowCount = 1;
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel.Size = new System.Drawing.Size(584, 339);
        this.tableLayoutPanel.TabIndex = 3;
        this.tableLayoutPanel.TabStop = true;
        
        // tweakManager
        this.tweakManager.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2});
        this.tweakManager.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tweakManager.FullRowSelect = true;
        this.tweakManager.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
        this.tweakManager.HideSelection = false;
        this.tweakManager.AttachContextMenu(null);
        this.tweakManager.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
        tweakColorizationAfterglow,
        tweakAfterglowBalance,
        tweakBlurBalance,
        tweakGlassReflection,
        tweakGlassWoven,
        tweakGlassOpaque,
        tweakColorPrevalence});
        this.tweakManager.Location = new System.Drawing.Point(4, 0);
        this.tweakManager.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        this.tweakManager.MultiSelect = false;
        this.tweakManager.Name = "tweakManager";
        this.tweakManager.Size = new System.Drawing.Size(576, 339);
        this.tweakManager.TabIndex = 0;
        this.tweakManager.UseCompatibleStateImageBehavior = false;
        this.tweakManager.View = System.Windows.Forms.View.Details;
        this.tweakManager.ItemActivate += new System.EventHandler(this.TweakManager_ItemActivate);
        this.tweakManager.SelectedIndexChanged += new System.EventHandler(this.TweakManager_SelectedIndexChanged);
        
        // columnHeader1
        this.columnHeader1.Text = "Tweak";
        this.columnHeader1.Width = 360;
        
        // columnHeader2
        this.columnHeader2.Text = "Value";
        this.columnHeader2.Width = 140;
        
        // toolTip
        this.toolTip.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        this.toolTip.ForeColor = System.Drawing.Color.FromArgb(56, 63, 70);
        this.toolTip.OwnerDraw = true;
        
        // colorPickerToolStripMenuItem
        this.colorPickerToolStripMenuItem.Name = "colorPickerToolStripMenuItem";
        this.colorPickerToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
        this.colorPickerToolStripMenuItem.Text = "About this software";
        this.colorPickerToolStripMenuItem.Click += new System.EventHandler(this.ShowColorPicker_Click);
        
        // toolStripMenuItemAfterSep3
        this.toolStripMenuItemAfterSep3.Name = "toolStripMenuItemAfterSep3";
        this.toolStripMenuItemAfterSep3.Size = new System.Drawing.Size(176, 6);
        
        // MainForm
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(584, 412);
        this.Controls.Add(this.tableLayoutPanel);
        this.Controls.Add(this.toolStripMain);
        this.Controls.Add(this.menuStrip);
        this.Controls.Add(this.statusStrip);
        this.MainMenuStrip = this.menuStrip;
        this.Name = "MainWindow";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Windows 7 Aero Glass Customizer";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainWindow_Closed);
        this.Load += new System.EventHandler(this.Window_Load);
        this.SystemColorsChanged += new System.EventHandler(this.MainForm_SystemColorsChanged);
        
        this.menuStrip.ResumeLayout(false);
        this.menuStrip.PerformLayout();
        this.toolStripMain.ResumeLayout(false);
        this.toolStripMain.PerformLayout();
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.statusStrip.ResumeLayout(false);
        this.statusStrip.PerformLayout();
        this.tableLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    
    /// <summary>
    /// ItemRemoved handler of the overflow drop-down: an item returning to the main strip gets the
    /// strip's background colour back.
    /// </summary>
    private void ToolStripItemDeselected(object sender, ToolStripItemEventArgs e)
    {
        e.Item.BackColor = this.toolStrip.BackColor;
    }
    
    private void ToolStripItemSelected(object sender, ToolStripItemEventArgs e)
    {
        // The cast requires ToolStripManager.Renderer to be a ToolStripProfessionalRenderer or a
        // derived type, otherwise it throws InvalidCastException; Window_Load and
        // MainForm_SystemColorsChanged choose the renderer.
        e.Item.BackColor = ((ToolStripProfessionalRenderer)ToolStripManager.Renderer).ColorTable.ToolStripDropDownBackground;
    }
    
    private void ToolStripDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
    {
        // Only clicks on items are cancelled; closing by Escape, focus loss or clicking elsewhere
        // still closes the drop-down.
        if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
        {
            e.Cancel = true;
            // renders whole drop down menu based on whether ToolStripMenuItem is checked or not
            ((ToolStripDropDownMenu)sender).Invalidate();
        }
    }
    
    /// <summary>
    /// Converts System.Drawing.Color to argument hex color format string.
    /// </summary>
    /// <param name="color">Color to convert</param>
    /// <returns>String of argument hex color</returns>
    public string ColorToString(Color color)
    {
        return string.Concat(color.A, ".", color.R, ".", color.G, ".", color.B);
    }
    
    /// <summary>
    /// Converts string to System.Drawing.Color.
    /// </summary>
    /// <param name="colorString">String to convert</param>
    /// <returns>Argument color of System.Drawing.Color</returns>
    public Color StringToColor(string colorString)
    {
        // Empty parts are dropped, so "255..10.20.30" still yields four parts; fewer than four
        // parts throws IndexOutOfRangeException, and a part that is not an integer throws
        // FormatException.
        string[] colorArray = colorString.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
        // Each component must be 0 to 255 or Color.FromArgb throws ArgumentException; parts after
        // the fourth are ignored.
        return Color.FromArgb(Convert.ToInt32(colorArray[0]), Convert.ToInt32(colorArray[1]), Convert.ToInt32(colorArray[2]), Convert.ToInt32(colorArray[3]));
    }
    
    /// <summary>
    /// Updates ListView control with current DWM Settings.
    /// </summary>
    public void LoadSettingsIntoList()
    {
        // Get DWM Settings
        DwmInterop.QueryFrame(out this.settings);
        
        // Update ListView control
        if (this.tweakManager.Items[0].SubItems.Count > 1)
        {
            this.tweakManager.Items[0].SubItems[1].Text = ColorToString(Color.FromArgb((int)this.settings.ColorizationColor));
        }
        else
        {
            this.tweakManager.Items[0].SubItems.Add(ColorToString(Color.FromArgb((int)this.settings.ColorizationColor)));
        }
        
        if (this.tweakManager.Items[1].SubItems.Count > 1)
        {
            this.tweakManager.Items[1].SubItems[1].Text = ColorToString(Color.FromArgb((int)this.settings.AfterglowColor));
        }
        else
        {
            this.tweakManager.Items[1].SubItems.Add(ColorToString(Color.FromArgb((int)this.settings.AfterglowColor)));
        }
        
        if (this.tweakManager.Items[2].SubItems.Count > 1)
        {
            // Shown as plain decimal text, which SaveListToSettings parses back with
            // Convert.ToUInt32.
            this.tweakManager.Items[2].SubItems[1].Text = ((int)this.settings.AfterglowBalance).ToString();
        }
        else
        {
            this.tweakManager.Items[2].SubItems.Add(((int)this.settings.AfterglowBalance).ToString());
        }
        
        if (this.tweakManager.Items[3].SubItems.Count > 1)
        {
            this.tweakManager.Items[3].SubItems[1].Text = ((int)this.settings.BlurBalance).ToString();
        }
        else
        {
            this.tweakManager.Items[3].SubItems.Add(((int)this.settings.BlurBalance).ToString());
        }
        
        if (this.tweakManager.Items[4].SubItems.Count > 1)
        {
            this.tweakManager.Items[4].SubItems[1].Text = ((int)this.settings.GlassReflectionIntensity).ToString();
        }
        else
        {
            this.tweakManager.Items[4].SubItems.Add(((int)this.settings.GlassReflectionIntensity).ToString());
        }
        
        if (this.tweakManager.Items[5].SubItems.Count > 1)
        {
            // GlassEffect of 0 is shown as Active Glow, and every other value as Glass Woven.
            if (this.settings.GlassEffect == 0)
            {
                // The shown text is the state itself: SaveListToSettings maps this exact text back
                // to GlassEffect 0, and ToolStrip_Draw compares against the same fields, so the
                // text must always come from colorActiveGlow or colorGlassWoven.
                this.tweakManager.Items[5].SubItems[1].Text = this.colorActiveGlow;
            }
            
            else
            {
                this.tweakManager.Items[5].SubItems[1].Text = this.colorGlassWoven;
            }
        }
        
        else
        {
            if (this.settings.GlassEffect == 0)
            {
                this.tweakManager.Items[5].SubItems.Add(this.colorActiveGlow);
            }
            
            else
            {
                this.tweakManager.Items[5].SubItems.Add(this.colorGlassWoven);
            }
        }
        
        // Row 6 maps to ColorPrevalence while row 5 maps to GlassEffect. The order of rows and
        // fields differs, and the same pairing is used when saving and in the registry writes.
        if (this.tweakManager.Items[6].SubItems.Count > 1)
        {
            // Written with uint.ToString, without the int cast used for the other numeric rows.
            this.tweakManager.Items[6].SubItems[1].Text = this.settings.ColorPrevalence.ToString();
        }
        
        else
        {
            this.tweakManager.Items[6].SubItems.Add(this.settings.ColorPrevalence.ToString());
        }
    }
    
    /// <summary>
    /// Save DWM Settings based on ListView control.
    /// </summary>
    public void SaveListToSettings()
    {
        // Rebuilds all seven fields from the value columns and applies them in one call, so every
        // row must already hold text in the format LoadSettingsIntoList writes; a row that fails
        // to parse throws before ApplyFrame runs, leaving settings partly updated.
        this.settings.ColorizationColor = (uint)StringToColor(this.tweakManager.Items[0].SubItems[1].Text).ToArgb();
        
        this.settings.AfterglowColor = (uint)StringToColor(this.tweakManager.Items[1].SubItems[1].Text).ToArgb();
        
        // Convert.ToUInt32 throws FormatException on non-numeric text and OverflowException on
        // negative text.
        this.settings.AfterglowBalance = System.Convert.ToUInt32(this.tweakManager.Items[2].SubItems[1].Text);
        
        this.settings.BlurBalance = System.Convert.ToUInt32(this.tweakManager.Items[3].SubItems[1].Text);
        
        this.settings.GlassReflectionIntensity = System.Convert.ToUInt32(this.tweakManager.Items[4].SubItems[1].Text);
        
        // Only the exact colorActiveGlow text maps to 0; any other text maps to 1.
        if (this.tweakManager.Items[5].SubItems[1].Text == this.colorActiveGlow)
        {
            this.settings.GlassEffect = 0;
        }
        
        else
        {
            this.settings.GlassEffect = 1;
        }
        
        this.settings.ColorPrevalence = System.Convert.ToUInt32(this.tweakManager.Items[6].SubItems[1].Text);
        
        // Apply new DWM Settings
        DwmInterop.ApplyFrame(ref this.settings, true);
    }
    
    /// <summary>
    /// EnabledChanged handler: the tooltip is hidden only when the item that changed is the one
    /// under the cursor, so a button toggled elsewhere leaves a visible tooltip alone.
    /// </summary>
    private void ToolStripItemDeselected(object sender, EventArgs e)
    {
        // Check if the mouse cursor is currently over item
        Point cursorPosition = ((ToolStripItem)sender).Owner.PointToClient(Cursor.Position);
        // GetItemAt takes client coordinates of the owning strip, hence the PointToClient
        // conversion of the screen cursor position.
        if (sender == ((ToolStripItem)sender).Owner.GetItemAt(cursorPosition))
        {
            
            this.toolTip.Hide(((ToolStripItem)sender).Owner);
        }
    }
    
    private void ToolStripItemFocus(object sender, MouseEventArgs e)
    {
        // Selecting only when not already selected avoids refocusing the strip on every mouse-move
        // event.
        if (!((ToolStripItem)sender).Selected)
        {
            ((ToolStripItem)sender).Owner.Focus();
            ((ToolStripItem)sender).Select();
        }
    }
    
    private void ToolStripItemSelected(object sender, EventArgs e)
    {
        Point cursorPosition = ((ToolStripItem)sender).Owner.PointToClient(Cursor.Position);
        
        // The tooltip is placed at the cursor, pushed down by the cursor's height so the pointer
        // does not cover the text; coordinates are relative to the owning strip.
        this.toolTip.Show(((ToolStripItem)sender).Text, ((ToolStripItem)sender).Owner, cursorPosition.X, cursorPosition.Y + this.Cursor.Size.Height);
    }

    private void ToolStripLabel_MouseLeave(object sender, EventArgs e)
    {
        // The tooltip is shown against the owner strip, so Hide must target that same control.
        this.toolTip.Hide(((ToolStripItem)sender).Owner);
    }
    
    private void Window_Load(object sender, EventArgs e)
    {
        // ApplyBorderColor picks between the themed renderer with the separator colour as form
        // background and the professional renderer with the system control colour;
        // MainForm_SystemColorsChanged repeats the same choice.
        if (ThemeColors.ApplyBorderColor())
        {
            this.BackColor = ThemeColors.SeparatorColor;
            ToolStripManager.Renderer = new AppToolStripRenderer();
        }
        
        else
        {
            this.BackColor = SystemColors.Control;
            ToolStripManager.Renderer = new ToolStripProfessionalRenderer();
        }
        
        // Inherit last saved Tweak Manager and Form sizes
        WindowSettings.LoadSettings();
        
        // Bounds are restored only when a settings file was read and it records that layout
        // remembering was on.
        if (WindowSettings.settingsFileFound && WindowSettings.hasSavedBounds)
        {
            // Setting Checked raises CheckedChanged, so RememberLayout_CheckedChanged also runs
            // here and marks WindowSettings as changed.
            rememberLayoutToolStripMenuItem.Checked = true;
            this.Location = WindowSettings.WindowLocation;
            this.Size = WindowSettings.WindowSize;
            // Location and Size are set while the window is still in its normal state, before
            // WindowState, so they become the bounds it returns to when restored.
            this.WindowState = WindowSettings.WindowState;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.columnHeader1.Width = WindowSettings.leftColumnWidth;
            this.columnHeader2.Width = WindowSettings.rightColumnWidth;
        }
    }
    
    /// <summary>
    /// Re-runs the theme choice from Window_Load when system colours change, so the renderer and
    /// background follow the current theme without a restart.
    /// </summary>
    private void MainForm_SystemColorsChanged(object sender, EventArgs e)
    {
        if (ThemeColors.ApplyBorderColor())
        {
            this.BackColor = ThemeColors.SeparatorColor;
            ToolStripManager.Renderer = new AppToolStripRenderer();
        }
        
        else
        {
            this.BackColor = SystemColors.Control;
            ToolStripManager.Renderer = new ToolStripProfessionalRenderer();
        }
    }
    
    private void ToolStrip_Exit(object sender, EventArgs e)
    {
        // Close raises FormClosed, so MainWindow_Closed writes the layout before the form goes
        // away.
        Close();
    }
    
    private void ShowAboutWindow(object sender, EventArgs e)
    {
        // Shown modally; title and body text come from StringResolver ids.
        MessageForm aboutWindow = new MessageForm(StringResolver.GetString(70971662), StringResolver.GetString(70973045), MessageForm.ActionHandler.TYPE_ABOUT);
        aboutWindow.ShowDialog();
    }
    
    /// <summary>
    /// Writes the settings field, not the list text, so it stores whatever SaveListToSettings or a
    /// live preview last applied.
    /// </summary>
    private void ToolStrip_Save(object sender, EventArgs e)
    {
        // Save DWM Settings to Registry
        RegistryKey subKey = Registry.CurrentUser.OpenSubKey(StringResolver.GetString(70972946), true);
        // OpenSubKey returns null when the key is missing, and then nothing is written; the save
        // buttons stay enabled, so saving can be tried again.
        if (subKey != null)
        {
            // Each value is stored as a DWORD; the uint is cast to int because SetValue with
            // RegistryValueKind.DWord takes an int, and the cast keeps the same 32 bits, so
            // 0xC4112233 is stored unchanged.
            subKey.SetValue(StringResolver.GetString(70972984), (int)this.settings.ColorizationColor, RegistryValueKind.DWord);
            subKey.SetValue(StringResolver.GetString(70973136), (int)this.settings.AfterglowColor, RegistryValueKind.DWord);
            subKey.SetValue(StringResolver.GetString(70973164), (int)this.settings.AfterglowBalance, RegistryValueKind.DWord);
            subKey.SetValue(StringResolver.GetString(70973067), (int)this.settings.BlurBalance, RegistryValueKind.DWord);
            subKey.SetValue(StringResolver.GetString(70973102), (int)this.settings.GlassReflectionIntensity, RegistryValueKind.DWord);
            subKey.SetValue(StringResolver.GetString(70973260), (int)this.settings.GlassEffect, RegistryValueKind.DWord);
            subKey.SetValue(StringResolver.GetString(70973290), (int)this.settings.ColorPrevalence, RegistryValueKind.DWord);
            
            // Close the key after finishing writing
            subKey.Close();
            
            // Disable saving
            this.saveToolStripMenuItem.Enabled = false;
            // Undo stays enabled after saving, so undoing an already saved edit turns saving back
            // on.
            this.saveToolStripButton.Enabled = false;
        }
    }
    
    private void ToolStrip_Undo(object sender, EventArgs e)
    {
        // Pop throws InvalidOperationException on an empty stack; the undo buttons are disabled
        // whenever the stack empties, and they are only enabled after a push.
        UndoEntry undo = (UndoEntry)tweakStack.Pop();
        
        // Only the list text is put back; SaveListToSettings then reparses all rows and applies
        // them, so the desktop matches the list again.
        this.tweakManager.Items[undo.itemIndex].SubItems[1].Text = undo.tweakValue;
        
        SaveListToSettings();
        
        // Enable saving
        this.saveToolStripMenuItem.Enabled = true;
        // Saving is enabled because the applied values may now differ from what the last save
        // wrote.
        this.saveToolStripButton.Enabled = true;
        
        // Disable undo if there are no pending changes
        if (tweakStack.Count == 0)
        {
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripButton.Enabled = false;
        }
    }
    
    private void ToolStrip_Draw(object sender, EventArgs e)
    {
        // SelectedItems[0] needs a selection; the draw buttons are enabled only while one exists,
        // and ItemActivate fires on a selected row.
        this.changingItem = this.tweakManager.SelectedItems[0];
        MessageForm messageForm;
        bool dialogResult = false;
        
        // The row index picks the dialog: rows 0 and 1 use the colour dialog, rows 2 to 4 and 6 a
        // numeric dialog bounded 0 to 100, and row 5 a yes/no message.
        switch (this.changingItem.Index)
        {
            case 0:
                this.changeWindow = new InfoForm("Change Colorization ARGB Value", this.tweakManager.Items[0].SubItems[0].Text, InfoForm.CallbackHandler.TYPE_ARGB);
                this.changeWindow.SetColorValue(StringToColor(this.tweakManager.Items[0].SubItems[1].Text));
                
                if (this.changeWindow.ShowDialog() == DialogResult.OK)
                {
                    // For the colour rows an undo entry is pushed on every OK, even when the
                    // chosen colour equals the current one, while the other rows push only when
                    // the text actually changes.
                    UndoEntry st = new UndoEntry();
                    st.itemIndex = 0;
                    st.tweakValue = this.tweakManager.Items[0].SubItems[1].Text;
                    this.tweakManager.Items[0].SubItems[1].Text = ColorToString(this.changeWindow.GetARGB());
                    tweakStack.Push(st);
                    
                    dialogResult = true;
                }
                
                this.changeWindow.Dispose();
                
                break;
                
            case 1:
                this.changeWindow = new InfoForm("Change Afterglow ARGB Value", this.tweakManager.Items[1].SubItems[0].Text, InfoForm.CallbackHandler.TYPE_ARGB);
                this.changeWindow.SetColorValue(StringToColor(this.tweakManager.Items[1].SubItems[1].Text));
                
                if (this.changeWindow.ShowDialog() == DialogResult.OK)
                {
                    UndoEntry st = new UndoEntry();
                    st.itemIndex = 1;
                    st.tweakValue = this.tweakManager.Items[1].SubItems[1].Text;
                    this.tweakManager.Items[1].SubItems[1].Text = ColorToString(this.changeWindow.GetARGB());
                    tweakStack.Push(st);
                    
                    dialogResult = true;
                }
                
                this.changeWindow.Dispose();
                
                break;
                
            case 2:
                this.inputWindow = new DetailForm("Change Afterglow Balance Value", StringResolver.GetString(70972839), DetailForm.SelectionHandler.TYPE_NUMERIC, DetailForm.ItemHandler.IPMODE_NUM);
                this.inputWindow.SetNumericValue(this.tweakManager.Items[2].SubItems[1].Text);
                this.inputWindow.SetNumericMinimum(0);
                this.inputWindow.SetNumericMaximum(100);
                // Hooks live preview, and changingItem is already set so the handler knows the
                // row: TweakValue_TextChanged writes each typed value into settings and applies it
                // while the dialog is still open.
                this.inputWindow.primaryControl.TextChanged += TweakValue_TextChanged;
                
                // The entry is pushed only when OK is pressed and the new number's text differs
                // from the shown one; for example, current "40" with a dialog value of 40 pushes
                // nothing.
                if (this.inputWindow.ShowDialog() == DialogResult.OK && this.tweakManager.Items[2].SubItems[1].Text != this.inputWindow.GetNumericValue().ToString())
                {
                    UndoEntry st = new UndoEntry();
                    st.itemIndex = 2;
                    st.tweakValue = this.tweakManager.Items[2].SubItems[1].Text;
                    tweakStack.Push(st);
                    
                    this.tweakManager.Items[2].SubItems[1].Text = this.inputWindow.GetNumericValue().ToString();
                    
                    dialogResult = true;
                }
                
                this.inputWindow.Dispose();
                
                break;
                
            case 3:
                this.inputWindow = new DetailForm("Change Blur Balance Value", StringResolver.GetString(70970033), DetailForm.SelectionHandler.TYPE_NUMERIC, DetailForm.ItemHandler.IPMODE_NUM);
                this.inputWindow.SetNumericValue(this.tweakManager.Items[3].SubItems[1].Text);
                this.inputWindow.SetNumericMinimum(0);
                this.inputWindow.SetNumericMaximum(100);
                this.inputWindow.primaryControl.TextChanged += TweakValue_TextChanged;
                
                if (this.inputWindow.ShowDialog() == DialogResult.OK && this.tweakManager.Items[3].SubItems[1].Text != this.inputWindow.GetNumericValue().ToString())
                {
                    UndoEntry st = new UndoEntry();
                    st.itemIndex = 3;
                    st.tweakValue = this.tweakManager.Items[3].SubItems[1].Text;
                    tweakStack.Push(st);
                    
                    this.tweakManager.Items[3].SubItems[1].Text = this.inputWindow.GetNumericValue().ToString();
                    
                    dialogResult = true;
                }
                
                this.inputWindow.Dispose();
                
                break;
                
            case 4:
                // TextChanged is not hooked for this row, so the new value reaches the desktop
                // only after the dialog closes.
                this.inputWindow = new DetailForm("Change Glass Reflection Intensity Value", this.tweakManager.Items[4].SubItems[0].Text, DetailForm.SelectionHandler.TYPE_NUMERIC, DetailForm.ItemHandler.IPMODE_NUM);
                this.inputWindow.SetNumericValue(this.tweakManager.Items[4].SubItems[1].Text);
                this.inputWindow.SetNumericMinimum(0);
                this.inputWindow.SetNumericMaximum(100);
                
                if (this.inputWindow.ShowDialog() == DialogResult.OK && this.tweakManager.Items[4].SubItems[1].Text != this.inputWindow.GetNumericValue().ToString())
                {
                    UndoEntry st = new UndoEntry();
                    st.itemIndex = 4;
                    st.tweakValue = this.tweakManager.Items[4].SubItems[1].Text;
                    tweakStack.Push(st);
                    
                    this.tweakManager.Items[4].SubItems[1].Text = this.inputWindow.GetNumericValue().ToString();
                    
                    dialogResult = true;
                }
                
                this.inputWindow.Dispose();
                
                break;
                
            case 5:
                messageForm = new MessageForm("Change Glass Effect Value", this.tweakManager.Items[5].SubItems[0].Text, MessageForm.ActionHandler.TYPE_GLASS_WOVEN);
                
                // DialogResult.Yes selects Active Glow; any other result, including closing the
                // dialog, selects Glass Woven.
                if (messageForm.ShowDialog() == DialogResult.Yes)
                {
                    // An entry is pushed only if the text actually changes, so choosing the
                    // current mode leaves the undo stack as it was.
                    if (this.tweakManager.Items[5].SubItems[1].Text != this.colorActiveGlow)
                    {
                        UndoEntry st = new UndoEntry();
                        st.itemIndex = 5;
                        st.tweakValue = this.tweakManager.Items[5].SubItems[1].Text;
                        tweakStack.Push(st);
                        
                        this.tweakManager.Items[5].SubItems[1].Text = this.colorActiveGlow;
                        
                        dialogResult = true;
                    }
                }
                
                else
                {
                    if (this.tweakManager.Items[5].SubItems[1].Text != this.colorGlassWoven)
                    {
                        UndoEntry st = new UndoEntry();
                        st.itemIndex = 5;
                        st.tweakValue = this.tweakManager.Items[5].SubItems[1].Text;
                        tweakStack.Push(st);
                        
                        this.tweakManager.Items[5].SubItems[1].Text = this.colorGlassWoven;
                        
                        dialogResult = true;
                    }
                }
                
                messageForm.Dispose();
                
                break;
                
            case 6:
                this.inputWindow = new DetailForm("Change Color Prevalence Value", this.tweakManager.Items[6].SubItems[0].Text, DetailForm.SelectionHandler.TYPE_NUMERIC, DetailForm.ItemHandler.IPMODE_NUM);
                this.inputWindow.SetNumericValue(this.tweakManager.Items[6].SubItems[1].Text);
                this.inputWindow.SetNumericMinimum(0);
                this.inputWindow.SetNumericMaximum(100);
                
                if (this.inputWindow.ShowDialog() == DialogResult.OK && this.tweakManager.Items[6].SubItems[1].Text != this.inputWindow.GetNumericValue().ToString())
                {
                    UndoEntry st = new UndoEntry();
                    st.itemIndex = 6;
                    st.tweakValue = this.tweakManager.Items[6].SubItems[1].Text;
                    tweakStack.Push(st);
                    
                    this.tweakManager.Items[6].SubItems[1].Text = this.inputWindow.GetNumericValue().ToString();
                    
                    dialogResult = true;
                }
                
                this.inputWindow.Dispose();
                
                break;
        }
        
        // Save tweak manager items status
        SaveListToSettings();
        
        // Enable saving and undo
        if (dialogResult)
        {
            // The SaveListToSettings call just before this block runs even when the dialog was
            // cancelled: rebuilding settings from the list discards any live-preview values
            // TweakValue_TextChanged applied and brings the desktop back in line with the list.
            this.saveToolStripMenuItem.Enabled = true;
            this.saveToolStripButton.Enabled = true;
            this.undoToolStripMenuItem.Enabled = true;
            this.undoToolStripButton.Enabled = true;
        }
    }
    
    private void TweakManager_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.tweakManager.SelectedItems.Count > 0)
        {
            this.drawToolStripMenuItem.Enabled = true;
        }
        
        else
        {
            this.drawToolStripMenuItem.Enabled = false;
        }
        
        // The tool-strip button copies the menu item's state, so the two always agree.
        this.drawToolStripButton.Enabled = this.drawToolStripMenuItem.Enabled;
    }
    
    private void TweakManager_ItemActivate(object sender, EventArgs e)
    {
        // A double click or Enter on a row runs the same edit path as the Draw buttons; the
        // activated row is the selected one, so SelectedItems[0] in ToolStrip_Draw finds it.
        ToolStrip_Draw(this.drawToolStripMenuItem, new EventArgs());
    }
    
    /// <summary>
    /// Live preview while a numeric dialog is open: the typed value goes straight into the matching
    /// settings field and is applied, without touching the list or the undo stack, so a cancelled
    /// dialog is reverted by the SaveListToSettings call that follows it in ToolStrip_Draw.
    /// </summary>
    private void TweakValue_TextChanged(object sender, EventArgs e)
    {
        // changingItem is set by ToolStrip_Draw before the dialog opens; rows with no case here
        // fall through to ApplyFrame with settings unchanged.
        switch (this.changingItem.Index)
        {
            case 2:
                if (this.inputWindow.NumericValueChanged())
                    this.settings.AfterglowBalance = System.Convert.ToUInt32(this.inputWindow.GetNumericValue());
                break;
                
            case 3:
                if (this.inputWindow.NumericValueChanged())
                    this.settings.BlurBalance = System.Convert.ToUInt32(this.inputWindow.GetNumericValue());
                break;
                
            case 4:
                if (this.inputWindow.NumericValueChanged())
                    this.settings.GlassReflectionIntensity = System.Convert.ToUInt32(this.inputWindow.GetNumericValue());
                break;
                
            case 6:
                if (this.inputWindow.NumericValueChanged())
                    this.settings.ColorPrevalence = System.Convert.ToUInt32(this.inputWindow.GetNumericValue());
                break;
        }
        
        // Applied on every text change, even when NumericValueChanged returned false.
        DwmInterop.ApplyFrame(ref this.settings, true);
    }
    
    /// <summary>
    /// Saves user settings.
    /// </summary>
    private void MainWindow_Closed(object sender, FormClosedEventArgs e)
    {
        // hasSavedBounds follows the remember-layout check item, so bounds are written only while
        // it is checked.
        if (WindowSettings.hasSavedBounds)
        {
            // In the normal state Location and Size are the real bounds; minimized or maximized
            // they describe that state instead, so the copies WndProc took just before the state
            // change are stored.
            if (this.WindowState == FormWindowState.Normal)
            {
                WindowSettings.WindowLocation = this.Location;
                WindowSettings.WindowSize = this.Size;
            }
            
            else
            {
                WindowSettings.WindowLocation = this.savedLocation;
                WindowSettings.WindowSize = this.savedSize;
            }
            
            // The state itself is stored so Window_Load can reapply it on top of the saved normal
            // bounds.
            WindowSettings.WindowState = this.WindowState;
            WindowSettings.leftColumnWidth = this.columnHeader1.Width;
            WindowSettings.rightColumnWidth = this.columnHeader2.Width;
            
            WindowSettings.SaveSettings();
        }
        
        else if (WindowSettings.hasChanges)
        {
            // With remembering off but the check item toggled this session, the file is still
            // written so the cleared flag persists.
            WindowSettings.SaveSettings();
        }
    }
    
    private void RememberLayout_CheckedChanged(object sender, EventArgs e)
    {
        // Only flags change here; nothing is written until the form closes.
        WindowSettings.hasSavedBounds = rememberLayoutToolStripMenuItem.Checked;
        WindowSettings.hasChanges = true;
    }
    
    protected override void WndProc(ref Message msg)
    {
        // Messages are inspected before base handling so the bounds are recorded while WindowState
        // is still Normal; every message is still passed on unchanged.
        switch (msg.Msg)
        {
            case WM_NCLBUTTONDBLCLK:
                // A title-bar double click toggles maximize, so the normal bounds are captured
                // first; the hit-test code in WParam tells the caption apart from other non-client
                // areas.
                if (msg.WParam.ToInt32() == HTCAPTION && this.WindowState == FormWindowState.Normal)
                {
                    this.savedSize = this.Size;
                    this.savedLocation = this.Location;
                }
                
                break;
                
            case WM_SYSCOMMAND:
                // The low four bits of the command are used by the system, so they are masked off.
                switch (msg.WParam.ToInt32() & 0xFFF0)
                {
                    // Minimize and maximize both record bounds only from the normal state, so
                    // maximizing an already minimized window keeps the earlier normal bounds.
                    case SC_MINIMIZE:
                        if (this.WindowState == FormWindowState.Normal)
                        {
                            this.savedSize = this.Size;
                            this.savedLocation = this.Location;
                        }
                        
                        break;
                        
                    // Example: a WParam of 0xF032 masks to 0xF030 and is handled here as
                    // SC_MAXIMIZE.
                    case SC_MAXIMIZE:
                        if (this.WindowState == FormWindowState.Normal)
                        {
                            this.savedSize = this.Size;
                            this.savedLocation = this.Location;
                        }
                        
                        break;
                }
                
                break;
        }
        
        // Pass message to the base class
        base.WndProc(ref msg);
    }
    
    private void ShowColorPicker_Click(object sender, EventArgs e)
    {
        // Process.Start with a web address hands it to the shell, which opens the default browser;
        // the call returns without waiting for it.
        System.Diagnostics.Process.Start("http://www.snapcolors.com/picker");
    }
}
