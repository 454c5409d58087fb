using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace TorviTra.Tests
{
    /// <summary>
    /// Test helpers: a scratch folder, the program run as a process, and a watcher that answers the
    /// program's modal dialogs from the test itself.
    /// </summary>
    static class TestUtil
    {
        public static readonly string BinDir = Path.GetDirectoryName(typeof(TestUtil).Assembly.Location) + Path.DirectorySeparatorChar;

        public static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");

        static TestUtil()
        {
            // The runner's AppDomain has no trailing separator on its base folder, while the
            // program's own has one and appends the ini names to it.
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = BinDir;
            // The font table named in NameCard.INI is read relative to the current folder, as in
            // the program, which starts in its own folder.
            Directory.SetCurrentDirectory(BinDir);
        }

        /// <summary>Runs the static set-up above.</summary>
        public static void Init()
        {
        }

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "torvitra-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs TorviTra.exe under mono in dir; returns its output.</summary>
        public static string RunProgram(string dir, params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(BinDir, "TorviTra.exe") + "\" " + string.Join(" ", args));
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                    throw new TimeoutException(output);
                }
                return output;
            }
        }

        /// <summary>A private control or field of a form, as the user sees it.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Reads a file written in the program's encoding (Jaldarel.ini ENCODING).</summary>
        public static string ReadText(string path)
        {
            return File.ReadAllText(path, ShiftJis);
        }
    }

    /// <summary>
    /// While alive, answers every message box the program shows (recording its text) and hands
    /// other modal forms to the test's handler, which returns true once it has closed the form.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        private static readonly Type MessageBoxType = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

        public readonly List<string> Messages = new List<string>();

        public DialogResult Answer = DialogResult.OK;

        private readonly Func<Form, bool> handler;

        private readonly HashSet<Form> known = new HashSet<Form>();

        private readonly Timer timer = new Timer();

        public Dialogs(Func<Form, bool> handler = null)
        {
            this.handler = handler;
            foreach (Form f in Application.OpenForms)
            {
                known.Add(f);
            }
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                forms.Add(f);
            }
            foreach (Form f in forms)
            {
                if (known.Contains(f) || !f.Visible || !f.Modal)
                {
                    continue;
                }
                if (f.GetType() == MessageBoxType)
                {
                    Messages.Add((string)MessageBoxType.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    f.DialogResult = Answer;
                }
                else if (handler != null)
                {
                    // Run outside the timer's tick, so that a dialog the handler opens is
                    // answered too; a form the handler leaves open is offered again later.
                    known.Add(f);
                    f.BeginInvoke(new Action(() =>
                    {
                        if (!handler(f))
                        {
                            known.Remove(f);
                        }
                    }));
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
