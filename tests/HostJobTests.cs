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
            Assert.Equal("\"" + Application.ExecutablePath + "\" -minimize", Harness.RunKey);
            Assert.False(new Properties.Settings().FirstLoad);

            using (var app = new Harness(DialogResult.No))
                Assert.False(app.Asked);
            Assert.NotNull(Harness.RunKey);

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
                app.Click("Settings_Cancel");
                Assert.Equal(10, Harness.Settings.NotifyTime);
                Assert.NotNull(Harness.RunKey);

                app.Click("SettingsButton");
                Assert.Equal(new object[] { 10m, true, true }, new object[] { seconds.Value, sound.Checked, load.Checked });
                load.Checked = false;
                app.Click("Settings_Ok");
                Assert.Null(Harness.RunKey);
            }
        }

        [Fact]
        public void DueTasksArePerformedAndARepeatingOneComesBackSaved()
        {
            if (DateTime.Now.Second > 45) Thread.Sleep((61 - DateTime.Now.Second) * 1000);
            using (var app = new Harness())
            {
                DateTime now = DateTime.Now;
                app.NewTask("Shutdown", now, 0, "Minutes");
                app.NewTask("Restart", now, 1, "Hours");
                app.NewTask("Logout", now, 0, "Minutes");
                Assert.True(Harness.Until(() => Harness.Logged.Length == 3));
                Assert.Equal(new[] { "shutdown.exe -s", "shutdown.exe -r", "shutdown.exe -l" }, Harness.Logged);
                string next = "Restart|" + Harness.Text(now.AddHours(1)) + "|1 Hours";
                Assert.Equal(new[] { next }, app.Rows);
                Assert.Equal(new[] { next.Replace('|', '\t') }, File.ReadAllLines(Harness.CalendarFile));
            }
        }

        [Fact]
        public void WarningGoesToTheTrayAndItsClickCancelsTheRun()
        {
            Harness.Settings.NotifyTime = 300;
            Harness.Settings.NotifySound = true;
            using (var app = new Harness())
            {
                DateTime now = DateTime.Now;
                NotifyIcon tray = app.Get<NotifyIcon>("trayIcon");
                app.NewTask("Shutdown", now.AddMinutes(2), 0, "Minutes");
                app.NewTask("Restart", now.AddMinutes(3), 1, "Days");

                Assert.True(Harness.Until(() => tray.Tag.Equals(0) && !Harness.OnScreen(app.Form)));
                Assert.True(tray.Visible);
                Assert.Equal("Shutdown", Harness.BalloonTitle);
                Harness.Raise(tray, "OnBalloonTipClicked", EventArgs.Empty);
                Assert.True(Harness.Until(() => Harness.Logged.Contains("shutdown.exe -a")));
                Assert.Equal("Operation Aborted", Harness.BalloonTitle);
                Assert.Equal(new[] { "Restart|" + Harness.Text(now.AddMinutes(3)) + "|1 Days" }, app.Rows);

                Assert.True(Harness.Until(() => tray.Tag.Equals(0)));
                Harness.Raise(tray, "OnBalloonTipClicked", EventArgs.Empty);
                Assert.Equal(new[] { "Restart|" + Harness.Text(now.AddMinutes(3).AddDays(1)) + "|1 Days" }, app.Rows);
            }
        }

        [Fact]
        public void SiteLinkOpensTheSite()
        {
            using (var app = new Harness())
            {
                LinkLabel link = app.Get<LinkLabel>("SiteLink");
                Harness.Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                Assert.True(Harness.Until(() => Harness.Logged.Contains("help-viewer http://www.freetools.example")));
            }
        }
    }
}
