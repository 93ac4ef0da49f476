using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Schedule_Shutdown_2.Tests
{
    /// <summary>
    /// One test for each job the window offers, run through its own controls and handlers.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Three days ahead, so no task becomes due or warned while a test runs.
        /// </summary>
        static readonly DateTime Later = DateTime.Now.AddDays(3);

        public JobTests()
        {
            Harness.Reset();
        }

        [Fact]
        public void StartShowsTheCalendarAndItsButtons()
        {
            using (var app = new Harness())
            {
                Assert.True(app.Form.Visible);
                Assert.Equal("Calendar", app.Get<GroupBox>("groupBox1").Text);
                Assert.Equal(new[] { "New Task", "Remove Tasks", "Settings" },
                    new[] { "New", "Remove", "SettingsButton" }.Select(b => app.Get<Button>(b).Text));
                Assert.Empty(app.Rows);
            }
        }

        [Fact]
        public void NewTaskAddsRowsAndClosePanelFolds()
        {
            using (var app = new Harness())
            {
                int buttonsTop = app.Get<Button>("New").Top;
                app.Click("New");
                Assert.True(app.Get<Panel>("NewTaskPanel").Visible);
                app.NewTask("Restart", Later, 2, "Days");
                app.NewTask("Logout", Later, 0, "Minutes");
                // A cycle of 0 shows as Once, otherwise as count and unit.
                Assert.Equal(new[] { "Restart|" + Harness.Text(Later) + "|2 Days", "Logout|" + Harness.Text(Later) + "|Once" }, app.Rows);
                // The image follows the kind: Shutdown 0, Restart 1, Logout 2.
                Assert.Equal(new[] { 1, 2 }, app.Calendar.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
                app.Click("New_Close");
                Assert.False(app.Get<Panel>("NewTaskPanel").Visible);
                // Folding the panel must return the buttons to where they started.
                Assert.Equal(buttonsTop, app.Get<Button>("New").Top);
            }
        }

        [Fact]
        public void RemoveTasksTakesOnlyTheSelectedRowsAfterYes()
        {
            using (var app = new Harness())
            {
                app.NewTask("Shutdown", Later, 0, "Minutes");
                app.NewTask("Restart", Later, 0, "Minutes");
                // With nothing selected no question is shown and no row is removed.
                Assert.False(Harness.Answer(DialogResult.Yes, () => app.Click("Remove")));
                Assert.Equal(2, app.Rows.Length);

                app.Calendar.Items[1].Selected = true;
                // No keeps every row, the selected one too.
                Assert.True(Harness.Answer(DialogResult.No, () => app.Click("Remove")));
                Assert.Equal(2, app.Rows.Length);
                Assert.True(Harness.Answer(DialogResult.Yes, () => app.Click("Remove")));
                Assert.Equal(new[] { "Shutdown|" + Harness.Text(Later) + "|Once" }, app.Rows);
            }
        }

        [Fact]
        public void CloseSavesTheCalendarAndTheNextStartReadsItBack()
        {
            string[] rows;
            using (var app = new Harness())
            {
                app.NewTask("Shutdown", Later, 0, "Minutes");
                app.NewTask("Logout", Later, 3, "Weeks");
                rows = app.Rows;
                app.Click("CloseApp");
                Assert.True(app.Form.IsDisposed);
            }
            // One line per row, in list order, columns separated by tabs.
            Assert.Equal(rows.Select(r => r.Replace('|', '\t')), File.ReadAllLines(Harness.CalendarFile));

            using (var app = new Harness())
            {
                Assert.Equal(rows, app.Rows);
                // The file after this block holds only the second row, so leaving without CloseApp
                // saves too.
                app.Calendar.Items[0].Remove();
            }
            Assert.Equal(new[] { rows[1].Replace('|', '\t') }, File.ReadAllLines(Harness.CalendarFile));
        }

        [Fact]
        public void TrayHidesAndBringsBackTheWindowAndQuitSaves()
        {
            using (var app = new Harness())
            {
                NotifyIcon tray = app.Get<NotifyIcon>("trayIcon");
                app.Click("MinimizeApp");
                // Hiding runs through the message loop, hence polling rather than a direct check.
                Assert.True(Harness.Until(() => !Harness.OnScreen(app.Form)));
                Assert.True(tray.Visible);

                app.Get<ToolStripMenuItem>("openCalendarToolStripMenuItem").PerformClick();
                // Lets the restore messages be handled before the window is checked.
                Application.DoEvents();
                Assert.True(Harness.Until(() => Harness.OnScreen(app.Form) && !tray.Visible));
                Assert.Equal(FormWindowState.Normal, app.Form.WindowState);

                app.Get<ToolStripMenuItem>("quitToolStripMenuItem").PerformClick();
                // Quit disposes the form, and the calendar file is written on the way out.
                Assert.True(app.Form.IsDisposed);
                Assert.True(File.Exists(Harness.CalendarFile));
            }
        }

        [Fact]
        public void AboutShowsAgainAfterItWasClosed()
        {
            using (var app = new Harness())
            {
                var menu = app.Get<ToolStripMenuItem>("aboutToolStripMenuItem");
                About about = app.Get<About>("about");
                menu.PerformClick();
                // Showing a disposed form throws, so closing About must leave this instance
                // usable.
                Assert.True(about.Visible);
                about.Close();
                Assert.False(about.Visible);
                menu.PerformClick();
                Assert.True(about.Visible);
            }
        }

        [Fact]
        public void HoverTellsWhatTheControlDoes()
        {
            using (var app = new Harness())
            {
                Label help = app.Get<Label>("DescriptionLabel");
                Harness.Raise(app.Get<Button>("New"), "OnMouseEnter", EventArgs.Empty);
                // The doubled backslash is the C# escape for one backslash in the text.
                Assert.Equal("Add a new task (shutdown\\restart\\log-out) to the calendar.", help.Text);
                Harness.Raise(app.Get<Panel>("CyclesPanel"), "OnMouseEnter", EventArgs.Empty);
                Assert.Equal("The time cycle to repeat this operation, Set 0 to disable.", help.Text);
            }
        }
    }
}
