/*
 * Checks the ObteRiaFile record in three cases: built from an open Word document, built from an
 * open PowerPoint presentation, and built with no arguments. It also checks that the MessageForm
 * window closes itself. Each file test writes a one-character file into a fresh temporary folder,
 * sets its read-only flag and opens it through the Office interop application. The record is
 * expected to take its full name and read-only state from that open document. Where the tests
 * check it, the stored save time is eight seconds after the time given or the time of
 * construction.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ORAddin;
using Xunit;
using Word = Microsoft.Office.Interop.Word;
using PPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    public class ORAddinTests
    {
        static string NewFile(string name, bool readOnly)
        {
            string path = Path.Combine(Helpers.NewDir(), name);
            File.WriteAllText(path, "x");
            // The record's ReadOnly is expected to follow this flag.
            new FileInfo(path).IsReadOnly = readOnly;
            return path;
        }

        [Fact]
        public void WordRecordTakesDocumentAndGivenValues()
        {
            string path = NewFile("report.docx", true);
            DateTime saved = new DateTime(2026, 1, 2, 3, 4, 5);
            var f = new ObteRiaFile(new Word.Application().Documents.Open(path), "survey.db", saved, 7000, true, true, "report");
            Assert.Equal(path, f.FullName);
            Assert.True(f.ReadOnly);
            // The given time plus eight seconds, so 03:04:05 is expected back as 03:04:13.
            Assert.Equal(saved.AddSeconds(8), f.last_saved);
            Assert.Equal("survey.db", f.or_database);
            Assert.Equal(7000, f.or_port_nr);
            Assert.True(f.large_file && f.init_save);
            Assert.Equal("report", f.init_name);
            Assert.Null(f.ppPres);
        }

        [Fact]
        public void PresentationReadOnlyComesFromTriState()
        {
            var writable = new ObteRiaFile(new PPoint.Application().Presentations.Open(NewFile("a.pptx", false)), "db", DateTime.Now, 1, false, false, "a");
            var locked = new ObteRiaFile(new PPoint.Application().Presentations.Open(NewFile("b.pptx", true)), "db", DateTime.Now, 1, false, false, "b");
            Assert.False(writable.ReadOnly);
            Assert.True(locked.ReadOnly);
            Assert.Null(locked.wdDoc);
        }

        [Fact]
        public void DefaultRecordIsEightSecondsAhead()
        {
            DateTime before = DateTime.Now;
            var f = new ObteRiaFile();
            // The bounds bracket construction: the current time just before and just after it,
            // each moved eight seconds ahead.
            Assert.InRange(f.last_saved, before.AddSeconds(8), DateTime.Now.AddSeconds(8));
            Assert.Equal(6363, f.or_port_nr);
            Assert.Null(f.FullName);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void MessageFormClosesItself(bool autokill)
        {
            // The window may only be closed from its own thread; the guard closes it if it does
            // not close itself.
            Control.CheckForIllegalCrossThreadCalls = true;
            var form = new MessageForm("Loading", autokill);
            bool forced = false;
            var guard = new Timer { Interval = 5000 };
            guard.Tick += (s, e) => { forced = true; form.Close(); };
            guard.Start();
            // Blocks in the form's message loop, which also drives the guard timer, until the form
            // closes.
            Application.Run(form);
            guard.Dispose();
            Control.CheckForIllegalCrossThreadCalls = false;
            // Not forced means the form closed itself within the guard's five seconds, for both
            // autokill values.
            Assert.False(forced);
            Assert.True(form.IsDisposed);
            // The timer stops with the form
            var timer = (System.Timers.Timer)typeof(MessageForm).GetField("_timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
            Assert.False(timer.Enabled);
        }
    }
}
