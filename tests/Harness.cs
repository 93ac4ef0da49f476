using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Schedule_Shutdown_2.Tests
{
    /// <summary>
    /// Starts a Display as the program does and reaches its controls and handlers by their names.
    /// </summary>
    sealed class Harness : IDisposable
    {
        const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        public static readonly string SaveDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Schedule Shutdown 2");
        public static readonly string CalendarFile = Path.Combine(SaveDir, "Calendar.sch2");
        public static readonly string StubsLog = Path.Combine(Path.GetTempPath(), "stubs-" + Guid.NewGuid() + ".log");
        const string RunKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        public readonly Display Form = new Display();
        public bool Asked;

        static Harness()
        {
            Environment.SetEnvironmentVariable("STUBS_LOG", StubsLog);
        }

        public static Properties.Settings Settings
        {
            get { return (Properties.Settings)typeof(Display).GetField("mySettings", Members).GetValue(null); }
        }

        /// <summary>Shows the form, answering the first start's question where it is asked.</summary>
        public Harness(DialogResult firstLoadAnswer = DialogResult.No)
        {
            Asked = Answer(firstLoadAnswer, () => { Form.Show(); Application.DoEvents(); });
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Display).GetField(name, Members).GetValue(Form);
        }

        /// <summary>A date as the calendar shows it.</summary>
        public static string Text(DateTime date)
        {
            return date.ToString("HH:mm dd/MM/yyyy", new CultureInfo("en-US"));
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Raises an event the way the control itself does, through its On... method.</summary>
        public static void Raise(object control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, Members, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public ListView Calendar
        {
            get { return Get<ListView>("MainCalendar"); }
        }

        /// <summary>Each row as its three columns joined by '|'.</summary>
        public string[] Rows
        {
            get { return Calendar.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text).ToArray(); }
        }

        /// <summary>Opens the New Task panel, fills it and presses its Ok.</summary>
        public void NewTask(string operation, DateTime date, int every, string unit)
        {
            Click("New");
            Get<ComboBox>("Operation").Text = operation;
            Get<DateTimePicker>("timePicker").Value = date;
            Get<NumericUpDown>("Cycles").Value = every;
            Get<ComboBox>("CyclesUnit").Text = unit;
            Click("New_Ok");
        }

        /// <summary>Runs the action, answering any message box it shows; says whether one was shown.</summary>
        public static bool Answer(DialogResult answer, Action action)
        {
            bool asked = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        asked = true;
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return asked;
        }

        /// <summary>Pumps the form's messages, its timer among them, until the condition holds.</summary>
        public static bool Until(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Whether the window is mapped on the screen. Mono can map a form again while its Visible
        /// still says false, so this asks Mono's own window record.
        /// </summary>
        public static bool OnScreen(Form form)
        {
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object window = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { form.Handle });
            return (bool)hwnd.GetProperty("Mapped").GetValue(window);
        }

        public static string[] Logged
        {
            get { return File.Exists(StubsLog) ? File.ReadAllLines(StubsLog) : new string[0]; }
        }

        public static object RunKey
        {
            get
            {
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RunKeyPath))
                    return rk.GetValue("ScheduleShutdown2");
            }
        }

        /// <summary>The title of the balloon that Mono shows for the tray icon, or null.</summary>
        public static string BalloonTitle
        {
            get
            {
                Form balloon = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "BalloonWindow");
                return balloon == null ? null : (string)balloon.GetType().GetProperty("Title", Members).GetValue(balloon);
            }
        }

        public static void Reset()
        {
            if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
            File.Delete(StubsLog);
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(RunKeyPath, true))
                rk.DeleteValue("ScheduleShutdown2", false);
            Settings.FirstLoad = false;
            Settings.NotifyTime = 0;
        }

        public void Dispose()
        {
            if (!Form.IsDisposed) Form.Close();
            Form.Dispose();
        }
    }
}
