using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Schedule_Shutdown_2.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: how a row reads back and how a repeating task moves on.
    /// </summary>
    public class RuleTests
    {
        public RuleTests()
        {
            Harness.Reset();
        }

        [Fact]
        public void CalendarRowsReadBackWithUnknownTextFallingBack()
        {
            Directory.CreateDirectory(Harness.SaveDir);
            // Dates read as HH:mm day/month/year; an unknown kind or unit must not stop the load.
            File.WriteAllLines(Harness.CalendarFile, new[] { "Restart\t07:05 02/03/2027\tOnce", "Bogus\t23:59 31/12/2027\t2 Fortnights" });
            using (var app = new Harness())
            {
                // The unknown kind reads as Shutdown and the unknown unit as Seconds.
                Assert.Equal(new[] { "Restart|07:05 02/03/2027|Once", "Shutdown|23:59 31/12/2027|2 Seconds" }, app.Rows);
                Assert.Equal(new[] { 1, 0 }, app.Calendar.Items.Cast<ListViewItem>().Select(i => i.ImageIndex));
            }
        }

        [Theory]
        [InlineData("2 Minutes", "10:02 31/01/2027")]
        [InlineData("2 Hours", "12:00 31/01/2027")]
        [InlineData("2 Days", "10:00 02/02/2027")]
        [InlineData("2 Weeks", "10:00 14/02/2027")]
        [InlineData("1 Months", "10:00 28/02/2027")]
        [InlineData("2 Years", "10:00 31/01/2029")]
        [InlineData("2 Seconds", "10:00 31/01/2027")]
        public void NextCycleMovesByTheUnitAndAMonthEndStopsAtTheShorterMonthsEnd(string every, string next)
        {
            Assert.Equal(next, NextCycle("10:00 31/01/2027", every));
        }

        static string NextCycle(string date, string every)
        {
            using (var display = new Display())
            {
                // DateEntry and NextCycle are private and reached by name, so renaming them breaks
                // this test only at run time.
                Type entryType = typeof(Display).GetNestedType("DateEntry", BindingFlags.NonPublic);
                // An entry is built from a row of kind, date text and cycle text.
                object entry = Activator.CreateInstance(entryType, new ListViewItem(new[] { "Shutdown", date, every }));
                // NextCycle returns the moved entry, and its Date field is read back.
                object moved = typeof(Display).GetMethod("NextCycle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(display, new[] { entry });
                return Harness.Text((DateTime)entryType.GetField("Date").GetValue(moved));
            }
        }
    }
}
