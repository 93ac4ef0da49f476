using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Schedule_Shutdown_2.Tests
{
    /// <summary>
    /// The jobs that reach Windows itself: the Run key, shutdown.exe and the browser, here their
    /// stand-ins.
    /// </summary>
    public class HostJobTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Harness.Reset runs before every one.
        /// </summary>
        public HostJobTests()
        {
            Harness.Reset();
        }

        [Fact]
        public void FirstStartAsksOnceAndTheRunKeyFollowsTheAnswer()
        {
            Harness.Settings.FirstLoad = true;
            using (var app = new Harness(DialogResult.Yes))
                Assert.True(app.Asked);
            // The path is quoted so that a path with spaces stays one argument.
            Assert.Equal("\"" + Application.ExecutablePath + "\" -minimize", Harness.RunKey);
            Assert.False(new Properties.Settings().FirstLoad);

            // FirstLoad is false now, so nothing is asked and the key stays despite the No.
            using (var app = new Harness(DialogResult.No))
                Assert.False(app.Asked);
            Assert.NotNull(Harness.RunKey);

            // Setting FirstLoad again brings the question back, and No then deletes the key.
            Harness.Settings.FirstLoad = true;
            using (var app = new Harness(DialogResult.No))
                Assert.True(app.Asked);
            Assert.Null(Harness.RunKey);
        }

        [Fact]
        public void SettingsShowWhatIsSavedOkSavesAndCancelKeeps()
        {
            Harness.Settings.NotifyTime = 45;
            Harness.Settings.NotifySound = false;
            using (var app = new Harness())
            {
                var seconds = app.Get<NumericUpDown>("NotifyTime");
                var sound = app.Get<CheckBox>("PlaySound");
                var load = app.Get<CheckBox>("LoadWindows");
                app.Click("SettingsButton");
                // NumericUpDown.Value is a decimal, hence 45m, while the setting stores an int.
                Assert.Equal(new object[] { 45m, false, false }, new object[] { seconds.Value, sound.Checked, load.Checked });

                seconds.Value = 10;
                sound.Checked = true;
                load.Checked = true;
                app.Click("Settings_Ok");
                Assert.False(app.Get<Panel>("SettingsPanel").Visible);
                var saved = new Properties.Settings();
                Assert.Equal(new object[] { 10, true }, new object[] { saved.NotifyTime, saved.NotifySound });
                Assert.NotNull(Harness.RunKey);

                app.Click("SettingsButton");
                seconds.Value = 99;
                load.Checked = false;
                // Cancel must leave both the setting and the run key as the last Ok saved them.
                app.Click("Settings_Cancel");
                Assert.Equal(10, Harness.Settings.NotifyTime);
                Assert.NotNull(Harness.RunKey);

                app.Click("SettingsButton");
                // Reopening shows the saved values, not the 99 and unchecked box typed before
                // Cancel.
                Assert.Equal(new object[] { 10m, true, true }, new object[] { seconds.Value, sound.Checked, load.Checked });
                load.Checked = false;
                app.Click("Settings_Ok");
                Assert.Null(Harness.RunKey);
            }
        }

        [Fact]
        public void DueTasksArePerformedAndARepeatingOneComesBackSaved()
        {
            // Rows show time to the minute, so all three tasks must fall in one minute; at second
            // 50 this sleeps 11 s and lands at second 1.
            if (DateTime.Now.Second > 45) Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            using (var app = new Harness())
            {
                DateTime now = DateTime.Now;
                // A cycle of 0 runs once and the row goes; a repeating task comes back one cycle
                // later.
                app.NewTask("Shutdown", now, 0, "Minutes");
                app.NewTask("Restart", now, 1, "Hours");
                app.NewTask("Logout", now, 0, "Minutes");
                Assert.True(Harness.Until(() => Harness.Logged.Length == 3));
                // Commands are logged in the order the due tasks were added.
                Assert.Equal(new[] { "shutdown.exe -s", "shutdown.exe -r", "shutdown.exe -l" }, Harness.Logged);
                // The calendar file holds the same columns as the row, separated by tabs.
                string next = "Restart|" + Harness.Text(now.AddHours(1)) + "|1 Hours";
                Assert.Equal(new[] { next }, app.Rows);
                Assert.Equal(new[] { next.Replace('|', '\t') }, File.ReadAllLines(Harness.CalendarFile));
            }
        }

        [Fact]
        public void WarningGoesToTheTrayAndItsClickCancelsTheRun()
        {
            // 300 covers the tasks at 2, 3 and 4 minutes but not the one a day out.
            Harness.Settings.NotifyTime = 300;
            Harness.Settings.NotifySound = true;
            using (var app = new Harness())
            {
                DateTime now = DateTime.Now;
                NotifyIcon tray = app.Get<NotifyIcon>("trayIcon");
                // This row sits first, above the warned one, so its removal shifts the warned
                // row's index.
                app.NewTask("Logout", now.AddDays(1), 0, "Minutes");
                app.NewTask("Shutdown", now.AddMinutes(2), 0, "Minutes");
                app.NewTask("Logout", now.AddMinutes(3), 0, "Minutes");
                app.NewTask("Restart", now.AddMinutes(4), 1, "Days");

                Assert.True(Harness.Until(() => Harness.BalloonTitle == "Shutdown" && !Harness.OnScreen(app.Form)));
                Assert.True(tray.Visible);
                // A row above the warned one is removed while the balloon waits.
                RemoveRow(app, 0);
                // The click aborts with shutdown.exe -a, and the warned Shutdown row is gone
                // afterwards.
                Harness.Raise(tray, "OnBalloonTipClicked", EventArgs.Empty);
                Assert.True(Harness.Until(() => Harness.Logged.Contains("shutdown.exe -a")));
                Assert.Equal("Operation Aborted", Harness.BalloonTitle);
                string restart = "Restart|" + Harness.Text(now.AddMinutes(4)) + "|1 Days";
                Assert.Equal(new[] { "Logout|" + Harness.Text(now.AddMinutes(3)) + "|Once", restart }, app.Rows);

                // The warned row itself is removed: the next task is warned all the same.
                Assert.True(Harness.Until(() => Harness.BalloonTitle == "Logout"));
                RemoveRow(app, 0);
                Assert.True(Harness.Until(() => Harness.BalloonTitle == "Restart"));
                Assert.Equal(new[] { restart }, app.Rows);
                Harness.Raise(tray, "OnBalloonTipClicked", EventArgs.Empty);
                // A repeating task whose warning is clicked moves on one cycle, 4 minutes plus 1
                // day, instead of leaving.
                Assert.Equal(new[] { "Restart|" + Harness.Text(now.AddMinutes(4).AddDays(1)) + "|1 Days" }, app.Rows);
            }
        }

        /// <summary>Opens the window from the tray and removes one row with Remove Tasks.</summary>
        static void RemoveRow(Harness app, int index)
        {
            // The window sits in the tray here, so it is opened before a row can be selected.
            app.Get<ToolStripMenuItem>("openCalendarToolStripMenuItem").PerformClick();
            Assert.True(Harness.Until(() => Harness.OnScreen(app.Form)));
            app.Calendar.Items[index].Selected = true;
            // Answer is true only when a question box appeared and was given the answer.
            Assert.True(Harness.Answer(DialogResult.Yes, () => Harness.Raise(app.Get<Button>("Remove"), "OnClick", EventArgs.Empty)));
        }

        [Fact]
        public void SiteLinkOpensTheSite()
        {
            using (var app = new Harness())
            {
                LinkLabel link = app.Get<LinkLabel>("SiteLink");
                // The click event needs the link it came from; Links[0] covers the whole label
                // text.
                Harness.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                Assert.True(Harness.Until(() => Harness.Logged.Contains("help-viewer http://www.freetools.example")));
            }
        }
    }
}
