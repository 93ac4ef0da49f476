/*
 * Runs a borderless Windows Forms window that keeps a list of scheduled shutdown, restart and
 * logout tasks, saves them to a tab-separated file under the user's application data folder, and
 * carries out each task when its minute arrives. The ListView rows are the only live copy of the
 * schedule. DateEntry parses a row into typed fields, AddTask turns typed fields back into a row,
 * and SaveList and LoadList move rows to and from disk. A two-second timer scans the rows, shows a
 * tray balloon a set number of seconds ahead and, on the matching minute, removes the row, queues
 * its next cycle, saves and calls Operations. Settings live in the application settings and in a
 * per-user Run registry value, and the new-task and settings panels slide open by shrinking the
 * main panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Media;
using Microsoft.Win32;
using System.Globalization;

namespace Schedule_Shutdown_2
{
    public class Display : Form
    {
        #region Constructor & Variables

        /// <summary>
        /// Static, so every Display shares one settings object. NotifyTime (in seconds, where 0
        /// turns warnings off), NotifySound and FirstLoad are read from it and saved through it.
        /// </summary>
        private static Properties.Settings mySettings = new Properties.Settings();
        /// <summary>
        /// Display_Load replaces this with a player over the bundled notify sound. The timer starts
        /// it looping, and the timer and both balloon handlers stop it.
        /// </summary>
        System.Media.SoundPlayer notifySound = new SoundPlayer();
        /// <summary>
        /// One About window serves the form's whole lifetime: the tray menu shows it and
        /// FormClosing closes it.
        /// </summary>
        private About about = new About();
        /// <summary>
        /// Per-user Run key. The value named ScheduleShutdown2 under it is what the Load with
        /// Windows option creates, checks and deletes.
        /// </summary>
        private string OnloadSubkey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public Display()
        {
            InitializeComponent();
            // Double buffering with user painting keeps the sliding panels from flickering while
            // they repaint on every animation step.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }

        /// <summary>
        /// Maps the operation combo text, or a saved first column, back to the enum; any text not
        /// listed falls back to Shutdown.
        /// </summary>
        private static OperationType StringToOperationType(string str)
        {
            switch (str)
            {
                case "Shutdown":
                    return OperationType.Shutdown;
                case "Restart":
                    return OperationType.Restart;
                case "Logout":
                    return OperationType.Logout;
            }
            return OperationType.Shutdown;
        }

        /// <summary>
        /// Reverses TimeUnit.ToString(); unknown text falls back to Seconds, which the cycle combo
        /// does not offer.
        /// </summary>
        private static TimeUnit StringToTimeUnit(string str)
        {
            switch (str)
            {
                case "Seconds":
                    return TimeUnit.Seconds;
                case "Minutes":
                    return TimeUnit.Minutes;
                case "Hours":
                    return TimeUnit.Hours;
                case "Days":
                    return TimeUnit.Days;
                case "Weeks":
                    return TimeUnit.Weeks;
                case "Months":
                    return TimeUnit.Months;
                case "Years":
                    return TimeUnit.Years;
            }
            return TimeUnit.Seconds;
        }

        /// <summary>
        /// Reports whether the ScheduleShutdown2 value is present, closing the key on both paths.
        /// </summary>
        private bool StartupKeyExists()
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(OnloadSubkey);
            if (rk.GetValue("ScheduleShutdown2") != null)
            {
                rk.Close();
                return true;
            }
            else
            {
                rk.Close();
                return false;
            }
        }

        private void CreateStartupKey()
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(OnloadSubkey, true);
            // The path is quoted so that spaces in it survive. The -minimize flag is what
            // Display_Load looks for to start hidden in the tray.
            rk.SetValue("ScheduleShutdown2", "\"" + Application.ExecutablePath + "\" -minimize");
            rk.Close();
        }

        private void RemoveStartupKey()
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(OnloadSubkey, true);
            // DeleteValue throws when the value is absent, so each caller checks StartupKeyExists
            // first.
            rk.DeleteValue("ScheduleShutdown2");
            rk.Close();
        }
        #endregion

        #region Animation & Design
        /// <summary>
        /// Set true only for the single repaint at the end of OpenPanel, so the sliding panels are
        /// drawn without a border while they move.
        /// </summary>
        private bool drawBorder;

        /// <summary>
        /// Paint handler for the two sliding panels, attached in Display_Load; it draws the white
        /// border only when drawBorder allows.
        /// </summary>
        private void HiddenPanel_Paint(object sender, PaintEventArgs e)
        {
            if (!drawBorder) { return; }
            DrawDefaultBorder(e);
        }

        /// <summary>
        /// Uses the panel's full size rather than the clip rectangle, so a partial repaint does not
        /// draw a frame around just the repainted region.
        /// </summary>
        private void BorderPanel_Paint(object sender, PaintEventArgs e)
        {
            Panel p = (Panel)sender;
            Rectangle border = new Rectangle(0, 0, p.Width, p.Height);
            DrawDefaultBorder(border, e);
        }

        /// <summary>
        /// Outlines the clip rectangle, which covers the whole panel on the full repaint that
        /// OpenPanel forces with Invalidate.
        /// </summary>
        private void DrawDefaultBorder(PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle,
                        Color.White, ButtonBorderStyle.Solid);
        }

        private void DrawDefaultBorder(Rectangle rectangle, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, rectangle,
                        Color.White, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Slides a panel up from hiddenPanelTopStart in 15-pixel steps while MainPanel shrinks by
        /// the same amount, so the two share the group box. panelHeight is the target height: 107
        /// for settings and 115 for a new task.
        /// </summary>
        private void OpenPanel(Panel panel, int panelHeight)
        {
            // An already open panel is left as it is, so repeated clicks do not restart its
            // animation.
            if (panel.Visible) { return; }
            //Close other opened panels
            if (SettingsPanel.Visible) { ClosePanel(SettingsPanel); }
            if (NewTaskPanel.Visible) { ClosePanel(NewTaskPanel); }

            //Animate opening panel
            drawBorder = false;
            // Starting at height 0 from the fixed low top makes the panel appear to grow upward;
            // ClosePanel can leave it at up to 15 pixels.
            panel.Height = 0;
            panel.Top = hiddenPanelTopStart;
            panel.Visible = true;
            int goStep = 15;
            while (panel.Height < panelHeight)
            {
                MainPanel.Height -= goStep;
                panel.Top -= goStep;
                panel.Height += goStep;
                // DoEvents lets the window repaint between steps; without it the loop would hold
                // the UI thread and only the final layout would show.
                Application.DoEvents();
            }

            if (panel.Height > panelHeight)
            {
                int extraHeight = panelHeight - panel.Height;
                MainPanel.Height += extraHeight;
                panel.Top += extraHeight;
                panel.Height -= extraHeight;
            }
            // Turns the border on for one repaint, pumped by Invalidate and DoEvents, then off
            // again so the next animation stays borderless.
            drawBorder = true;
            panel.Invalidate();
            Application.DoEvents();
            drawBorder = false;

        }

        /// <summary>
        /// Reverses OpenPanel in 15-pixel steps: the panel slides down and shrinks while MainPanel
        /// grows back.
        /// </summary>
        private void ClosePanel(Panel panel)
        {
            int goStep = 15;
            // The last partial step is left to the reset below: Mono cannot keep a child window at
            // height 0, so a loop that waits for 0 never ends there.
            while (panel.Height > goStep)
            {
                MainPanel.Height += goStep;
                panel.Top += goStep;
                panel.Height -= goStep;
                Application.DoEvents();
            }
            // Snapping MainPanel to its full height absorbs the leftover step the loop did not
            // animate.
            MainPanel.Height = MainPanelHeight;
            // The panel is hidden at its leftover height; the next OpenPanel resets it to 0 first.
            panel.Visible = false;
        }
        #endregion

        #region New Task Section
        private void New_Close_Click(object sender, EventArgs e)
        {
            ClosePanel(NewTaskPanel);
        }

        private void New_Ok_Click(object sender, EventArgs e)
        {
            // Adds a row from the form fields but leaves the panel open, so several tasks can be
            // entered one after another. A Cycles value of 0 becomes Once, and 3 with Hours
            // becomes 3 Hours.
            AddTask(StringToOperationType(Operation.Text), timePicker.Value, (int)Cycles.Value, StringToTimeUnit(CyclesUnit.Text));
        }
        #endregion

        #region MouseOver
        private void Operation_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Type of operation your PC will execute when time arrived.";
        }

        private void timePicker_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Time and date you want your computer to schedule this operation.";
        }

        private void CyclesUnit_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "The time unit to execute this operation.";
        }

        private void New_Ok_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Add the selected entry to the calendar.";
        }
        private void New_Close_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Closes the new task dialog.";
        }

        private void CyclesPanel_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "The time cycle to repeat this operation, Set 0 to disable.";
        }

        #endregion

        #region Settings Section
        private void SettingsButton_Click(object sender, EventArgs e)
        {
            // Copies the saved values into the controls each time the panel opens, so edits
            // abandoned with Cancel do not linger. The startup checkbox is read from the registry
            // rather than from settings.
            if (!SettingsPanel.Visible)
            {
                NotifyTime.Value = mySettings.NotifyTime;
                PlaySound.Checked = mySettings.NotifySound;
                LoadWindows.Checked = StartupKeyExists();
                OpenPanel(SettingsPanel, 107);
            }
        }

        private void Settings_Cancel_Click(object sender, EventArgs e)
        {
            ClosePanel(SettingsPanel);
        }

        private void Settings_Ok_Click(object sender, EventArgs e)
        {
            // Saves the two notify settings, then brings the registry in line with the checkbox:
            // the Run value is written when checked, and deleted only if present when unchecked.
            mySettings.NotifyTime = (int)NotifyTime.Value;
            mySettings.NotifySound = PlaySound.Checked;
            mySettings.Save();
            if (LoadWindows.Checked) { CreateStartupKey(); }
            else if (StartupKeyExists()) { RemoveStartupKey(); }
            ClosePanel(SettingsPanel);
        }
        #endregion

        #region MouseOver
        private void NotifyTimeWrapper_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Displays a notification before any operation.";
        }

        private void SettingsButton_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Change the application settings.";
        }

        private void PlaySound_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Plays a short sound before performing any operation.";
        }

        private void LoadWindows_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Starts the application when you turn on the computer.";
        }

        private void Settings_Ok_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Saves the settings.";
        }

        private void Settings_Cancel_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Closes the settings, not saving any of the changes.";
        }
        #endregion

        #region Main Panel
        private void MainPanel_Resize(object sender, EventArgs e)
        {
            // New is anchored to the panel's bottom, so its Top moves on every resize. Keeping the
            // calendar 9 pixels above it lets the list grow and shrink as the hidden panels close
            // and open.
            MainCalendar.Height = New.Top - 9;   
        }
        #endregion

        #region Form Management
        /// <summary>
        /// Heights used when no hidden panel is open; ClosePanel restores MainPanelHeight.
        /// </summary>
        private const int MainCalendarHeight = 317;
        private const int MainPanelHeight = 358;
        /// <summary>
        /// Top at which OpenPanel places a hidden panel before sliding it up.
        /// </summary>
        private const int hiddenPanelTopStart = 369;
        /// <summary>
        /// Minute-precision format shared by the picker, the date column, the saved file and
        /// DateEntry parsing. Rows carry no seconds, which is what lets MainTimer_Tick match a task
        /// by equal minutes.
        /// </summary>
        private const string DateFormat = "HH:mm dd/MM/yyyy";
        /// <summary>
        /// Runs before the window first shows. It honors -minimize, sizes the panels, limits the
        /// picker to the present and later, builds the save paths, asks the first-run startup
        /// question and finally loads the saved tasks, which needs the paths set above.
        /// </summary>
        private void Display_Load(object sender, EventArgs e)
        {
            //Start minimize if the started with "minimize"
            foreach (string arg in Environment.GetCommandLineArgs())
            {
                // -minimize is the flag CreateStartupKey writes, so a start at logon begins
                // minimized and Display_Shown then hides the window.
                switch (arg)
                {
                    case "-minimize":
                        WindowState = FormWindowState.Minimized;
                        break;
                }
            }

            //Initializate the form
            MainCalendar.Height = MainCalendarHeight;
            MainPanel.Height = MainPanelHeight;
            timePicker.CustomFormat = DateFormat;
            // MinDate keeps the picker from choosing a moment already past, which the timer's
            // equal-minute check could never reach.
            timePicker.MinDate = DateTime.Now;
            timePicker.Value = DateTime.Now;
            SaveDir = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Schedule Shutdown 2");
            CalendarFile = Path.Combine(SaveDir, "Calendar.sch2");

            //Bind borders
            NewTaskPanel.Paint += HiddenPanel_Paint;
            SettingsPanel.Paint += HiddenPanel_Paint;
            BottomPanel.Paint += BorderPanel_Paint;

            //Asking if want to add to the operation to startup if this is the first time executing this program
            if (mySettings.FirstLoad)
            {
                // FirstLoad is cleared and saved before the question is asked, so the prompt
                // appears only on the first run.
                mySettings.FirstLoad = false;
                mySettings.Save();
                if (MessageBox.Show("In order for Schedule Shutdown 2 perform the an operation (shutdown\\retart\\logout) on a scheduled date it must be running in the background. Would you like to to allow Schedule Shutdown 2 load with your PC?", "Load Schedule Shutdown 2 when your windows loads?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!StartupKeyExists())
                        CreateStartupKey();
                }
                else
                {
                    if (StartupKeyExists())
                        RemoveStartupKey();
                }
            }

            // Replaces the empty player built with the field by one backed by the bundled notify
            // sound resource.
            notifySound = new System.Media.SoundPlayer(Schedule_Shutdown_2.Properties.Resources.notify);

            // Must run after SaveDir and CalendarFile are set above.
            LoadList();
        }
        /// <summary>
        /// The window is hidden here rather than in Load because the form is made visible after
        /// Load returns.
        /// </summary>
        private void Display_Shown(object sender, EventArgs e)
        {
            //Hide it to tray
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Minimizing always means going to the tray: the icon appears and the window hides. Any
        /// other state removes the icon again, and MainTimer_Tick relies on this to get a visible
        /// icon for its balloon.
        /// </summary>
        private void Display_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                trayIcon.Visible = true;
                this.Hide();
            }
            else
            {
                trayIcon.Visible = false;
            }
        }

        private void Display_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the schedule on every close, whether it comes from the X button or the tray
            // Quit item, since both call Close.
            SaveList();
            trayIcon.Visible = false;
            about.Close();
        }

        private void SiteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, "http://www.freetools.example");
        }

        private void SiteLink_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Visit our website for more free applications, articles and videos";
        }
        #endregion

        #region Buttons Section
        private void New_Click(object sender, EventArgs e)
        {
            OpenPanel(NewTaskPanel, 115);
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            // Nothing is removed without a selection and a Yes answer.
            if (MainCalendar.SelectedItems.Count > 0 && MessageBox.Show("Are you sure you want to remove the selected tasks?", "Remove selected tasks?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Each removal shrinks SelectedItems, so index 0 is taken until the collection is
                // empty.
                while (MainCalendar.SelectedItems.Count > 0)
                {
                    MainCalendar.SelectedItems[0].Remove();
                }
                // A removed warned task no longer holds back the warnings of the others.
                if (trayIcon.Tag is ListViewItem warnedTask && warnedTask.ListView == null) { NotifyVisible = false; }
            }
        }

        private void CloseApp_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MinimizeApp_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }
        #endregion

        #region Remove Border
        /// <summary>
        /// WM_NCLBUTTONDOWN with HT_CAPTION tells Windows the left button went down on a caption,
        /// which this borderless form does not have.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        [DllImportAttribute("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Lets the user drag the borderless window by its background. Releasing the mouse capture
        /// and sending a caption press makes Windows run its normal window move.
        /// </summary>
        private void Display_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }
        #endregion

        #region Mouse Input
        private void New_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Add a new task (shutdown\\restart\\log-out) to the calendar.";
        }

        private void Remove_MouseEnter(object sender, EventArgs e)
        {
            DescriptionLabel.Text = "Removes the selected tasks from the list.";
        }
        #endregion

        #region Task List Manager
        /// <summary>
        /// Typed form of one list row. Its constructor and AddTask(DateEntry) must agree on three
        /// columns: the operation name, the date in DateFormat with en-US culture, and either Once
        /// or a count and unit such as 2 Hours.
        /// </summary>
        struct DateEntry
        {
            public OperationType TaskType;
            public DateTime Date;
            public int Cycle;
            public TimeUnit CycleTimeUnit;
            
            /// <summary>
            /// Once is read as Cycle 0 with Seconds. Otherwise the third column is split on its
            /// space, so 2 Hours gives Cycle 2 and Hours. The fixed culture makes parsing
            /// independent of the user's regional settings.
            /// </summary>
            public DateEntry(ListViewItem listItem)
            {
                TaskType = StringToOperationType(listItem.Text);
                Date = DateTime.ParseExact(listItem.SubItems[1].Text, DateFormat, new CultureInfo("en-US"));
                string[] Cyc = listItem.SubItems[2].Text.Split(' ');
                Cycle = 0;
                CycleTimeUnit = TimeUnit.Seconds;
                if (Cyc[0] != "Once")
                {
                    Cycle = Convert.ToInt32(Cyc[0]);
                    CycleTimeUnit = StringToTimeUnit(Cyc[1]);
                }
            }
        }

        /// <summary>
        /// Names are shown and saved through ToString, so renaming a member changes the list text
        /// and stops saved rows from mapping back through StringToOperationType.
        /// </summary>
        enum OperationType
        {
            Shutdown,
            Restart,
            Logout
        }

        /// <summary>
        /// Names are saved through ToString and read back by StringToTimeUnit; Seconds cannot be
        /// chosen in the new-task combo.
        /// </summary>
        enum TimeUnit
        {
            Seconds, Minutes, Hours, Days, Weeks, Months, Years
        }

        /// <summary>
        /// Overload for the new-task form. The local struct is filled field by field, which C#
        /// accepts once every field is assigned.
        /// </summary>
        private void AddTask(OperationType operation, DateTime date, int cycle, TimeUnit timeUnit)
        {
            DateEntry e;
            e.TaskType = operation;
            e.Date = date;
            e.Cycle = cycle;
            e.CycleTimeUnit = timeUnit;
            AddTask(e);
        }

        /// <summary>
        /// Builds the three-column row. The image index picks the OperationIcons entry in the order
        /// Shutdown, Restart, Logout, and a zero cycle is written as Once, which DateEntry reads
        /// back.
        /// </summary>
        private void AddTask(DateEntry dateEntry)
        {
            ListViewItem newItem = new ListViewItem();
            newItem.Text = dateEntry.TaskType.ToString();
            switch (dateEntry.TaskType)
            {
                case OperationType.Shutdown:
                    newItem.ImageIndex = 0;
                    break;
                case OperationType.Restart:
                    newItem.ImageIndex = 1;
                    break;
                case OperationType.Logout:
                    newItem.ImageIndex = 2;
                    break;
            }
            
            newItem.SubItems.Add(dateEntry.Date.ToString(DateFormat, new CultureInfo("en-US")));

            string Cycle = dateEntry.Cycle == 0 ? "Once" : dateEntry.Cycle + " " + dateEntry.CycleTimeUnit.ToString();
            newItem.SubItems.Add(Cycle);

            MainCalendar.Items.Add(newItem);
        }

        /// <summary>
        /// Returns a copy with Date moved forward by one cycle; dateEntry is a struct, so the
        /// caller's value is unchanged. Weeks are converted to days, so a Cycle of 2 in Weeks adds
        /// 14 days.
        /// </summary>
        private DateEntry NextCycle(DateEntry dateEntry)
        {
            switch (dateEntry.CycleTimeUnit)
            {
                case TimeUnit.Minutes:
                    dateEntry.Date = dateEntry.Date.AddMinutes(dateEntry.Cycle);
                    break;
                case TimeUnit.Hours:
                    dateEntry.Date = dateEntry.Date.AddHours(dateEntry.Cycle);
                    break;
                case TimeUnit.Days:
                    dateEntry.Date = dateEntry.Date.AddDays(dateEntry.Cycle);
                    break;
                case TimeUnit.Weeks:
                    dateEntry.Date = dateEntry.Date.AddDays(dateEntry.Cycle * 7);
                    break;
                case TimeUnit.Months:
                    dateEntry.Date = dateEntry.Date.AddMonths(dateEntry.Cycle);
                    break;
                case TimeUnit.Years:
                    dateEntry.Date = dateEntry.Date.AddYears(dateEntry.Cycle);
                    break;
            }
            return dateEntry;
        }

        /// <summary>
        /// Set in Display_Load; the schedule is stored as Calendar.sch2 inside this folder.
        /// </summary>
        string SaveDir;
        string CalendarFile;

        /// <summary>
        /// Writes one line per row in list order, with the three column texts joined by tabs,
        /// creating the folder first if it is missing.
        /// </summary>
        private void SaveList()
        {
            if (!Directory.Exists(SaveDir))
            {
                Directory.CreateDirectory(SaveDir);
            }
            if (File.Exists(CalendarFile)) { File.Delete(CalendarFile); }
            StreamWriter sw = new StreamWriter(CalendarFile);
            foreach (ListViewItem Task in MainCalendar.Items)
            {
                string l = "";
                for (int i = 0, max = 2; i <= max; i++)
                {
                    l += Task.SubItems[i].Text;
                    if (i != max)
                    {
                        l += '\t';
                    }
                }
                sw.WriteLine(l);
            }
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Reads the file line by line and splits each line on tabs into three columns. It then
        /// parses each row into a DateEntry and re-adds it through AddTask, so the icon and text
        /// are rebuilt from parsed values. A missing folder is created and means there is nothing
        /// to load.
        /// </summary>
        private void LoadList()
        {
            if (!Directory.Exists(SaveDir))
            {
                Directory.CreateDirectory(SaveDir);
                return;
            }
            if (!File.Exists(CalendarFile)) { return; }
            StreamReader sr = new StreamReader(CalendarFile);
            string line = sr.ReadLine();
            int i, max = 2;
            while (line != null)
            {
                string[] Task = line.Split('\t');
                ListViewItem newItem = new ListViewItem();
                newItem.Text = Task[0];
                for(i = 1; i <= max; i++)
                {
                    newItem.SubItems.Add(Task[i]);
                }
                DateEntry taskEntry = new DateEntry(newItem);
                AddTask(taskEntry);
                line = sr.ReadLine();
            }
            sr.Close();
        }
        #endregion

        #region Tray Icon Manager
        /// <summary>
        /// Restores the window from the tray. Setting Normal raises Display_Resize, which hides the
        /// tray icon again.
        /// </summary>
        private void trayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            BringToFront();
            WindowState = FormWindowState.Normal;
        }

        private void trayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            // A Tag that holds no row means no warning is pending, and a row that has left the list
            // was removed or already run, so there is nothing to cancel.
            ListViewItem warnedTask = trayIcon.Tag as ListViewItem;
            if (warnedTask == null || warnedTask.ListView == null) { return; }
            // shutdown.exe -a aborts a pending system shutdown. The warned row is then dropped
            // and, for a repeating task, replaced by its next cycle.
            Process.Start("shutdown.exe", "-a");
            DateEntry taskEntry = new DateEntry(warnedTask);
            warnedTask.Remove();
            if (taskEntry.Cycle > 0) { AddTask(NextCycle(taskEntry)); }
            trayIcon.ShowBalloonTip(5000, "Operation Aborted", "You have aborted the operation", ToolTipIcon.Info);
            // Any value that is not a row marks that no warning is pending; the designer starts
            // the Tag as the string -1.
            trayIcon.Tag = -1;
            NotifyVisible = false;
            notifySound.Stop();
        }

        private void trayIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            notifySound.Stop();
        }

        private void openCalendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reuses the double-click handler, which does not read its arguments.
            trayIcon_MouseDoubleClick(null, null);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            about.Show();
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Main Timer
        private bool NotifyVisible = false;

        /// <summary>
        /// Runs every two seconds, as set for MainTimer in InitializeComponent, and handles at most
        /// one due task per tick.
        /// </summary>
        private void MainTimer_Tick(object sender, EventArgs e)
        {
            foreach (ListViewItem Task in MainCalendar.Items)
            {
                DateEntry taskEntry = new DateEntry(Task);
                DateTime currentDateTime = DateTime.Now;
                // Truncating the clock to the minute matches the minute precision of row dates, so
                // a task is due for its whole minute, and a tick every two seconds is sure to land
                // in it.
                currentDateTime = new DateTime(currentDateTime.Year, currentDateTime.Month, currentDateTime.Day, currentDateTime.Hour, currentDateTime.Minute, 0);
                if (DateTime.Compare(currentDateTime, taskEntry.Date) == 0)
                {
                    // The row is removed, its next cycle added and the list saved before the
                    // operation runs, so the file already holds the rescheduled list when the
                    // operation starts.
                    Task.Remove();
                    if (taskEntry.Cycle > 0)
                    {
                        AddTask(NextCycle(taskEntry));
                    }
                    SaveList();
                    switch (taskEntry.TaskType)
                    {
                        case OperationType.Shutdown:
                            Operations.PerformShutdown();
                            break;
                        case OperationType.Restart:
                            Operations.PerformRestart();
                            break;
                        case OperationType.Logout:
                            Operations.PerformLogout();
                            break;
                    }
                    NotifyVisible = false;
                    notifySound.Stop();
                    // Stops after the first due task, because the removal and AddTask changed
                    // Items, and the foreach cannot continue over a changed collection.
                    break;
                }
                else if (!NotifyVisible && mySettings.NotifyTime != 0)
                {
                    // With a task at 10:30 and NotifyTime 60, notifyTime is 10:29:00, so the first
                    // tick after that and before 10:30 shows the balloon. NotifyVisible then
                    // blocks further warnings until it is reset.
                    DateTime notifyTime = taskEntry.Date.AddSeconds(-mySettings.NotifyTime);
                    if (DateTime.Compare(DateTime.Now, notifyTime) == 1 && DateTime.Compare(currentDateTime, taskEntry.Date) == -1)
                    {
                        NotifyVisible = true;
                        // Minimizing shows the tray icon through Display_Resize, and a balloon
                        // needs a visible icon.
                        if (!trayIcon.Visible)
                            WindowState = FormWindowState.Minimized;
                        // The balloon click handler reads this Tag to find which list row to
                        // cancel. It holds the row itself, as removing rows moves the indexes.
                        trayIcon.Tag = Task;
                        // Lets the minimize and tray changes be processed before the balloon is
                        // requested.
                        Application.DoEvents();
                        trayIcon.ShowBalloonTip(mySettings.NotifyTime, taskEntry.TaskType.ToString(), "A " + taskEntry.TaskType.ToString() + " operation will be performed in " + mySettings.NotifyTime + " seconds. Click on this ballon to disable the operation", ToolTipIcon.Info);
                        // The sound loops until a balloon closes, the balloon is clicked or the
                        // task runs.
                        if (mySettings.NotifySound)
                            notifySound.PlayLooping();
                    }
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Holds the timer, image list, tray icon and menu, so that Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView MainCalendar;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Timer MainTimer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button New;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.Button Remove;
        private System.Windows.Forms.Panel NewTaskPanel;
        private System.Windows.Forms.DateTimePicker timePicker;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown Cycles;
        private System.Windows.Forms.ComboBox CyclesUnit;
        private System.Windows.Forms.Button New_Ok;
        private System.Windows.Forms.Button New_Close;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.ComboBox Operation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button CloseApp;
        private System.Windows.Forms.Button MinimizeApp;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Panel SettingsPanel;
        private System.Windows.Forms.Button Settings_Cancel;
        private System.Windows.Forms.Button Settings_Ok;
        private System.Windows.Forms.CheckBox LoadWindows;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown NotifyTime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button SettingsButton;
        private System.Windows.Forms.CheckBox PlaySound;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.Panel CyclesPanel;
        private System.Windows.Forms.Panel NotifyTimeWrapper;
        private System.Windows.Forms.ImageList OperationIcons;
        private System.Windows.Forms.ContextMenuStrip trayIconMenu;
        private System.Windows.Forms.ToolStripMenuItem openCalendarToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.LinkLabel SiteLink;

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, then lets Form
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, attaches the event handlers named in this class, sets the timer to
        /// 2000 ms and gives the tray icon its starting Tag of -1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Display));
            this.MainCalendar = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.OperationIcons = new System.Windows.Forms.ImageList(this.components);
            this.MainTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SettingsPanel = new System.Windows.Forms.Panel();
            this.PlaySound = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.NotifyTime = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.LoadWindows = new System.Windows.Forms.CheckBox();
            this.Settings_Cancel = new System.Windows.Forms.Button();
            this.Settings_Ok = new System.Windows.Forms.Button();
            this.NotifyTimeWrapper = new System.Windows.Forms.Panel();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.SettingsButton = new System.Windows.Forms.Button();
            this.Remove = new System.Windows.Forms.Button();
            this.New = new System.Windows.Forms.Button();
            this.NewTaskPanel = new System.Windows.Forms.Panel();
            this.Operation = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.New_Close = new System.Windows.Forms.Button();
            this.New_Ok = new System.Windows.Forms.Button();
            this.Cycles = new System.Windows.Forms.NumericUpDown();
            this.CyclesUnit = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.CyclesPanel = new System.Windows.Forms.Panel();
            this.CloseApp = new System.Windows.Forms.Button();
            this.MinimizeApp = new System.Windows.Forms.Button();
            this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.trayIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openCalendarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SiteLink = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.SettingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NotifyTime)).BeginInit();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.MainPanel.SuspendLayout();
            this.NewTaskPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cycles)).BeginInit();
            this.trayIconMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainCalendar
            // 
            this.MainCalendar.BackColor = System.Drawing.Color.Black;
            this.MainCalendar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MainCalendar.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.MainCalendar.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainCalendar.ForeColor = System.Drawing.Color.White;
            this.MainCalendar.Location = new System.Drawing.Point(0, 0);
            this.MainCalendar.Name = "MainCalendar";
            this.MainCalendar.Size = new System.Drawing.Size(412, 63);
            this.MainCalendar.SmallImageList = this.OperationIcons;
            this.MainCalendar.TabIndex = 0;
            this.MainCalendar.UseCompatibleStateImageBehavior = false;
            this.MainCalendar.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Operation";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Date & Time";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Every";
            this.columnHeader3.Width = 100;
            // 
            // OperationIcons
            // 
            this.OperationIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("OperationIcons.ImageStream")));
            this.OperationIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.OperationIcons.Images.SetKeyName(0, "ShutdownIcon24.png");
            this.OperationIcons.Images.SetKeyName(1, "RestartIcon24.png");
            this.OperationIcons.Images.SetKeyName(2, "LogoutIcon24.png");
            // 
            // MainTimer
            // 
            this.MainTimer.Enabled = true;
            this.MainTimer.Interval = 2000;
            this.MainTimer.Tick += new System.EventHandler(this.MainTimer_Tick);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.SettingsPanel);
            this.groupBox1.Controls.Add(this.BottomPanel);
            this.groupBox1.Controls.Add(this.MainPanel);
            this.groupBox1.Controls.Add(this.NewTaskPanel);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(13, 83);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 408);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calendar";
            // 
            // SettingsPanel
            // 
            this.SettingsPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.SettingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SettingsPanel.Controls.Add(this.PlaySound);
            this.SettingsPanel.Controls.Add(this.label5);
            this.SettingsPanel.Controls.Add(this.NotifyTime);
            this.SettingsPanel.Controls.Add(this.label4);
            this.SettingsPanel.Controls.Add(this.LoadWindows);
            this.SettingsPanel.Controls.Add(this.Settings_Cancel);
            this.SettingsPanel.Controls.Add(this.Settings_Ok);
            this.SettingsPanel.Controls.Add(this.NotifyTimeWrapper);
            this.SettingsPanel.ForeColor = System.Drawing.Color.White;
            this.SettingsPanel.Location = new System.Drawing.Point(6, 119);
            this.SettingsPanel.Name = "SettingsPanel";
            this.SettingsPanel.Size = new System.Drawing.Size(412, 124);
            this.SettingsPanel.TabIndex = 10;
            this.SettingsPanel.Visible = false;
            // 
            // PlaySound
            // 
            this.PlaySound.AutoSize = true;
            this.PlaySound.Location = new System.Drawing.Point(18, 42);
            this.PlaySound.Name = "PlaySound";
            this.PlaySound.Size = new System.Drawing.Size(185, 17);
            this.PlaySound.TabIndex = 12;
            this.PlaySound.Text = "Play a sound when notify appears";
            this.PlaySound.UseVisualStyleBackColor = true;
            this.PlaySound.MouseEnter += new System.EventHandler(this.PlaySound_MouseEnter);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(120, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(147, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "seconds before any operation";
            // 
            // NotifyTime
            // 
            this.NotifyTime.Location = new System.Drawing.Point(53, 16);
            this.NotifyTime.Maximum = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.NotifyTime.Name = "NotifyTime";
            this.NotifyTime.Size = new System.Drawing.Size(59, 20);
            this.NotifyTime.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Notify";
            // 
            // LoadWindows
            // 
            this.LoadWindows.AutoSize = true;
            this.LoadWindows.Location = new System.Drawing.Point(18, 65);
            this.LoadWindows.Name = "LoadWindows";
            this.LoadWindows.Size = new System.Drawing.Size(119, 17);
            this.LoadWindows.TabIndex = 8;
            this.LoadWindows.Text = "Load with Windows";
            this.LoadWindows.UseVisualStyleBackColor = true;
            this.LoadWindows.MouseEnter += new System.EventHandler(this.LoadWindows_MouseEnter);
            // 
            // Settings_Cancel
            // 
            this.Settings_Cancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.Settings_Cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Settings_Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Settings_Cancel.Location = new System.Drawing.Point(91, 96);
            this.Settings_Cancel.Name = "Settings_Cancel";
            this.Settings_Cancel.Size = new System.Drawing.Size(65, 23);
            this.Settings_Cancel.TabIndex = 7;
            this.Settings_Cancel.Text = "Cancel";
            this.Settings_Cancel.UseVisualStyleBackColor = true;
            this.Settings_Cancel.Click += new System.EventHandler(this.Settings_Cancel_Click);
            this.Settings_Cancel.MouseEnter += new System.EventHandler(this.Settings_Cancel_MouseEnter);
            // 
            // Settings_Ok
            // 
            this.Settings_Ok.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.Settings_Ok.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Settings_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Settings_Ok.Location = new System.Drawing.Point(12, 96);
            this.Settings_Ok.Name = "Settings_Ok";
            this.Settings_Ok.Size = new System.Drawing.Size(65, 23);
            this.Settings_Ok.TabIndex = 6;
            this.Settings_Ok.Text = "Ok";
            this.Settings_Ok.UseVisualStyleBackColor = true;
            this.Settings_Ok.Click += new System.EventHandler(this.Settings_Ok_Click);
            this.Settings_Ok.MouseEnter += new System.EventHandler(this.Settings_Ok_MouseEnter);
            // 
            // NotifyTimeWrapper
            // 
            this.NotifyTimeWrapper.Location = new System.Drawing.Point(49, 13);
            this.NotifyTimeWrapper.Name = "NotifyTimeWrapper";
            this.NotifyTimeWrapper.Size = new System.Drawing.Size(66, 25);
            this.NotifyTimeWrapper.TabIndex = 13;
            this.NotifyTimeWrapper.MouseEnter += new System.EventHandler(this.NotifyTimeWrapper_MouseEnter);
            // 
            // BottomPanel
            // 
            this.BottomPanel.BackColor = System.Drawing.Color.Black;
            this.BottomPanel.Controls.Add(this.pictureBox2);
            this.BottomPanel.Controls.Add(this.DescriptionLabel);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(3, 372);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(418, 33);
            this.BottomPanel.TabIndex = 9;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(8, 7);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(20, 20);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 4;
            this.pictureBox2.TabStop = false;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.BackColor = System.Drawing.Color.Black;
            this.DescriptionLabel.Location = new System.Drawing.Point(32, 11);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(85, 13);
            this.DescriptionLabel.TabIndex = 3;
            this.DescriptionLabel.Text = "How can I help?";
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.MainPanel.BackColor = System.Drawing.Color.Black;
            this.MainPanel.Controls.Add(this.SettingsButton);
            this.MainPanel.Controls.Add(this.MainCalendar);
            this.MainPanel.Controls.Add(this.Remove);
            this.MainPanel.Controls.Add(this.New);
            this.MainPanel.Location = new System.Drawing.Point(6, 14);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(412, 99);
            this.MainPanel.TabIndex = 8;
            this.MainPanel.Resize += new System.EventHandler(this.MainPanel_Resize);
            // 
            // SettingsButton
            // 
            this.SettingsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SettingsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.SettingsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.SettingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SettingsButton.Location = new System.Drawing.Point(308, 69);
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.Size = new System.Drawing.Size(92, 24);
            this.SettingsButton.TabIndex = 7;
            this.SettingsButton.Text = "Settings";
            this.SettingsButton.UseVisualStyleBackColor = true;
            this.SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            this.SettingsButton.MouseEnter += new System.EventHandler(this.SettingsButton_MouseEnter);
            // 
            // Remove
            // 
            this.Remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Remove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.Remove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Remove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Remove.Location = new System.Drawing.Point(115, 69);
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size(92, 24);
            this.Remove.TabIndex = 6;
            this.Remove.Text = "Remove Tasks";
            this.Remove.UseVisualStyleBackColor = true;
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            this.Remove.MouseEnter += new System.EventHandler(this.Remove_MouseEnter);
            // 
            // New
            // 
            this.New.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.New.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.New.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.New.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.New.Location = new System.Drawing.Point(7, 69);
            this.New.Name = "New";
            this.New.Size = new System.Drawing.Size(92, 24);
            this.New.TabIndex = 5;
            this.New.Text = "New Task";
            this.New.UseVisualStyleBackColor = true;
            this.New.Click += new System.EventHandler(this.New_Click);
            this.New.MouseEnter += new System.EventHandler(this.New_MouseEnter);
            // 
            // NewTaskPanel
            // 
            this.NewTaskPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.NewTaskPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.NewTaskPanel.Controls.Add(this.Operation);
            this.NewTaskPanel.Controls.Add(this.label3);
            this.NewTaskPanel.Controls.Add(this.New_Close);
            this.NewTaskPanel.Controls.Add(this.New_Ok);
            this.NewTaskPanel.Controls.Add(this.Cycles);
            this.NewTaskPanel.Controls.Add(this.CyclesUnit);
            this.NewTaskPanel.Controls.Add(this.label2);
            this.NewTaskPanel.Controls.Add(this.label1);
            this.NewTaskPanel.Controls.Add(this.timePicker);
            this.NewTaskPanel.Controls.Add(this.CyclesPanel);
            this.NewTaskPanel.ForeColor = System.Drawing.Color.White;
            this.NewTaskPanel.Location = new System.Drawing.Point(6, 247);
            this.NewTaskPanel.Name = "NewTaskPanel";
            this.NewTaskPanel.Size = new System.Drawing.Size(412, 124);
            this.NewTaskPanel.TabIndex = 7;
            this.NewTaskPanel.Visible = false;
            // 
            // Operation
            // 
            this.Operation.FormattingEnabled = true;
            this.Operation.Items.AddRange(new object[] {
            "Shutdown",
            "Restart",
            "Logout"});
            this.Operation.Location = new System.Drawing.Point(78, 12);
            this.Operation.Name = "Operation";
            this.Operation.Size = new System.Drawing.Size(73, 21);
            this.Operation.TabIndex = 9;
            this.Operation.Text = "Shutdown";
            this.Operation.MouseEnter += new System.EventHandler(this.Operation_MouseEnter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Operation:";
            // 
            // New_Close
            // 
            this.New_Close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.New_Close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.New_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.New_Close.Location = new System.Drawing.Point(91, 94);
            this.New_Close.Name = "New_Close";
            this.New_Close.Size = new System.Drawing.Size(65, 23);
            this.New_Close.TabIndex = 7;
            this.New_Close.Text = "Close";
            this.New_Close.UseVisualStyleBackColor = true;
            this.New_Close.Click += new System.EventHandler(this.New_Close_Click);
            this.New_Close.MouseEnter += new System.EventHandler(this.New_Close_MouseEnter);
            // 
            // New_Ok
            // 
            this.New_Ok.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.New_Ok.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.New_Ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.New_Ok.Location = new System.Drawing.Point(12, 94);
            this.New_Ok.Name = "New_Ok";
            this.New_Ok.Size = new System.Drawing.Size(65, 23);
            this.New_Ok.TabIndex = 6;
            this.New_Ok.Text = "Ok";
            this.New_Ok.UseVisualStyleBackColor = true;
            this.New_Ok.Click += new System.EventHandler(this.New_Ok_Click);
            this.New_Ok.MouseEnter += new System.EventHandler(this.New_Ok_MouseEnter);
            // 
            // Cycles
            // 
            this.Cycles.Location = new System.Drawing.Point(79, 39);
            this.Cycles.Maximum = new decimal(new int[] {
            -159383553,
            46653770,
            5421,
            0});
            this.Cycles.Name = "Cycles";
            this.Cycles.Size = new System.Drawing.Size(56, 20);
            this.Cycles.TabIndex = 4;
            // 
            // CyclesUnit
            // 
            this.CyclesUnit.FormattingEnabled = true;
            this.CyclesUnit.Items.AddRange(new object[] {
            "Minutes",
            "Hours",
            "Days",
            "Weeks",
            "Months",
            "Years"});
            this.CyclesUnit.Location = new System.Drawing.Point(141, 38);
            this.CyclesUnit.Name = "CyclesUnit";
            this.CyclesUnit.Size = new System.Drawing.Size(73, 21);
            this.CyclesUnit.TabIndex = 3;
            this.CyclesUnit.Text = "Minutes";
            this.CyclesUnit.MouseEnter += new System.EventHandler(this.CyclesUnit_MouseEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Every:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Date && Time:";
            // 
            // timePicker
            // 
            this.timePicker.CustomFormat = "HH:mm dd/MM/yyyy";
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePicker.Location = new System.Drawing.Point(80, 65);
            this.timePicker.Name = "timePicker";
            this.timePicker.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.timePicker.Size = new System.Drawing.Size(133, 20);
            this.timePicker.TabIndex = 0;
            this.timePicker.MouseEnter += new System.EventHandler(this.timePicker_MouseEnter);
            // 
            // CyclesPanel
            // 
            this.CyclesPanel.Location = new System.Drawing.Point(74, 37);
            this.CyclesPanel.Name = "CyclesPanel";
            this.CyclesPanel.Size = new System.Drawing.Size(144, 25);
            this.CyclesPanel.TabIndex = 10;
            this.CyclesPanel.MouseEnter += new System.EventHandler(this.CyclesPanel_MouseEnter);
            // 
            // CloseApp
            // 
            this.CloseApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseApp.BackColor = System.Drawing.Color.Transparent;
            this.CloseApp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.CloseApp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.CloseApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CloseApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.CloseApp.ForeColor = System.Drawing.Color.White;
            this.CloseApp.Location = new System.Drawing.Point(422, 7);
            this.CloseApp.Name = "CloseApp";
            this.CloseApp.Size = new System.Drawing.Size(21, 18);
            this.CloseApp.TabIndex = 6;
            this.CloseApp.Text = "X";
            this.CloseApp.UseVisualStyleBackColor = false;
            this.CloseApp.Click += new System.EventHandler(this.CloseApp_Click);
            // 
            // MinimizeApp
            // 
            this.MinimizeApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.MinimizeApp.BackColor = System.Drawing.Color.Transparent;
            this.MinimizeApp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Maroon;
            this.MinimizeApp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MinimizeApp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MinimizeApp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.MinimizeApp.ForeColor = System.Drawing.Color.White;
            this.MinimizeApp.Location = new System.Drawing.Point(395, 7);
            this.MinimizeApp.Name = "MinimizeApp";
            this.MinimizeApp.Size = new System.Drawing.Size(21, 18);
            this.MinimizeApp.TabIndex = 7;
            this.MinimizeApp.Text = "_";
            this.MinimizeApp.UseVisualStyleBackColor = false;
            this.MinimizeApp.Click += new System.EventHandler(this.MinimizeApp_Click);
            // 
            // trayIcon
            // 
            this.trayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.trayIcon.ContextMenuStrip = this.trayIconMenu;
            this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
            this.trayIcon.Tag = "-1";
            this.trayIcon.Text = "Schedule Shutdown 2";
            this.trayIcon.BalloonTipClicked += new System.EventHandler(this.trayIcon_BalloonTipClicked);
            this.trayIcon.BalloonTipClosed += new System.EventHandler(this.trayIcon_BalloonTipClosed);
            this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
            // 
            // trayIconMenu
            // 
            this.trayIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openCalendarToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem,
            this.quitToolStripMenuItem});
            this.trayIconMenu.Name = "trayIconMenu";
            this.trayIconMenu.Size = new System.Drawing.Size(154, 76);
            // 
            // openCalendarToolStripMenuItem
            // 
            this.openCalendarToolStripMenuItem.Name = "openCalendarToolStripMenuItem";
            this.openCalendarToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.openCalendarToolStripMenuItem.Text = "Open Calendar";
            this.openCalendarToolStripMenuItem.Click += new System.EventHandler(this.openCalendarToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
            // 
            // SiteLink
            // 
            this.SiteLink.ActiveLinkColor = System.Drawing.Color.White;
            this.SiteLink.AutoSize = true;
            this.SiteLink.BackColor = System.Drawing.Color.Transparent;
            this.SiteLink.ForeColor = System.Drawing.Color.White;
            this.SiteLink.LinkColor = System.Drawing.Color.White;
            this.SiteLink.Location = new System.Drawing.Point(287, 9);
            this.SiteLink.Name = "SiteLink";
            this.SiteLink.Size = new System.Drawing.Size(99, 13);
            this.SiteLink.TabIndex = 8;
            this.SiteLink.TabStop = true;
            this.SiteLink.Text = "www.freetools.example";
            this.SiteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SiteLink_LinkClicked);
            this.SiteLink.MouseEnter += new System.EventHandler(this.SiteLink_MouseEnter);
            // 
            // Display
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::Schedule_Shutdown_2.Properties.Resources.Background;
            this.ClientSize = new System.Drawing.Size(450, 500);
            this.Controls.Add(this.SiteLink);
            this.Controls.Add(this.MinimizeApp);
            this.Controls.Add(this.CloseApp);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Display";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule Shutdown 2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Display_FormClosing);
            this.Load += new System.EventHandler(this.Display_Load);
            this.Shown += new System.EventHandler(this.Display_Shown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Display_MouseDown);
            this.Resize += new System.EventHandler(this.Display_Resize);
            this.groupBox1.ResumeLayout(false);
            this.SettingsPanel.ResumeLayout(false);
            this.SettingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NotifyTime)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            this.BottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.MainPanel.ResumeLayout(false);
            this.NewTaskPanel.ResumeLayout(false);
            this.NewTaskPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Cycles)).EndInit();
            this.trayIconMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
