using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

// Windows Forms under Mono takes one window thread at a time, so the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    static class Helpers
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "triples-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        // Runs the action while a timer answers each modal window it opens: answer takes those it
        // knows, any other (a message box) is closed. Gives the number of windows closed.
        public static int Answering(Action run, Func<Form, bool> answer)
        {
            int closed = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (answer(f)) continue;
                    closed++;
                    f.Close();
                }
            };
            timer.Start();
            run();
            timer.Dispose();
            return closed;
        }
    }
}
