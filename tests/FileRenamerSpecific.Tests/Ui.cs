/*
 * Runs every test body on one background STA thread that takes actions from a static queue, so
 * WinForms and the clipboard are used from a single apartment thread and tests run one after
 * another. Run gives each Ui its own temporary files and settings folders and starts the main
 * window. While the body runs, a WinForms timer on that thread answers message boxes and hands
 * modal dialogs to the test. Helpers reach the form's private fields and handlers by reflection
 * and pump messages after a click, so the form's effects are visible when they return.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FileRenamerSpecific;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FileRenamerSpecific.Tests
{
    /// <summary>
    /// Runs a test on one UI thread with the main window started as Program.Main starts it,
    /// answers the message boxes (OK unless a test queued another answer) and hands other
    /// dialogs to the test.
    /// </summary>
    internal sealed class Ui
    {
        /// <summary>
        /// Queue of test bodies, consumed by the static constructor's thread for the life of the
        /// process.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // Each action runs to its end before the next is taken, and IsBackground lets the
            // process exit while the thread is still waiting.
            var thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Creates a unique temp root. The constructor turns Folder into its files subfolder and
        /// puts AppFolder beside it, so deleting Folder's parent removes both.
        /// </summary>
        internal readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "frs-" + Guid.NewGuid().ToString("N"))).FullName;
        internal readonly string AppFolder;
        internal readonly List<string> Messages = new List<string>();
        internal readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        /// <summary>
        /// Set by a test before it opens a modal dialog; Answer runs it once against that dialog.
        /// </summary>
        internal Action<Form> Dialog;
        /// <summary>
        /// An exception thrown by Dialog, which Run rethrows after the body.
        /// </summary>
        private Exception dialogError;
        internal FormMain Form;

        private Ui()
        {
            AppFolder = Directory.CreateDirectory(Path.Combine(Folder, "app")).FullName;
            Folder = Directory.CreateDirectory(Path.Combine(Folder, "files")).FullName;
        }

        /// <summary>Runs the body with a new main window over a settings folder of its own.</summary>
        internal static void Run(Action<Ui> body, Action<Ui> beforeStart = null)
        {
            var ui = new Ui();
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                // The timer is created on the test thread, so its Tick fires whenever that thread
                // pumps messages. This includes the modal loop of a message box the body is
                // waiting on, and every 50 ms Answer looks for new boxes.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => ui.Answer();
                timer.Start();
                try
                {
                    // beforeStart runs after the folders exist and before the first window, for
                    // setup the window should load.
                    beforeStart?.Invoke(ui);
                    ui.Start();
                    body(ui);
                    if (ui.dialogError != null)
                        throw ui.dialogError;
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    // Disposes leftover windows and the timer, deletes the temp root even when the
                    // body failed, and then releases the caller.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        form.Dispose();
                    timer.Dispose();
                    Directory.Delete(Path.GetDirectoryName(ui.Folder), true);
                    done.Set();
                }
            });
            // The calling thread waits at most 60 seconds, and an unanswered box or dialog keeps
            // the test thread busy until then. Errors are rethrown here with the recorded message
            // texts appended.
            if (!done.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("a window was left open; messages: " + string.Join(" | ", ui.Messages));
            if (error != null)
                throw new Exception(error.Message + "\nmessages: " + string.Join(" | ", ui.Messages), error);
        }

        /// <summary>Starts (again) the main window, with the state of a new process.</summary>
        internal void Start()
        {
            // Resetting the static Setting state, including info, makes the new FormMain start as
            // in a new process, with AppFolder as its application folder.
            Setting.ApplicationFolder = AppFolder;
            Setting.info = null;
            Setting.UIEventEnable = true;
            Setting.ExecutedItems.Clear();
            Setting.ListViewMirror.Clear();
            Setting.SelectedPreTexts.Clear();
            Setting.SelectedPostTexts.Clear();
            Setting.SelectedFolderTexts.Clear();
            Form = new FormMain();
            Form.Show();
            // Lets the window's load and show handlers run before the test continues.
            Application.DoEvents();
        }

        internal void Restart()
        {
            // Close, unlike Dispose alone, runs the closing handlers, such as the settings save.
            Form.Close();
            Form.Dispose();
            Start();
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Skips hidden forms and the main window.
                if (!form.Visible || form == Form)
                    continue;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // The box's text is read from its private msgbox_text field, so LastMessage
                    // gives the newest box text.
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    // Queued answers go to boxes in the order the boxes appear, and with none
                    // queued a box gets OK. If no button has that result, the first button is
                    // clicked.
                    DialogResult answer = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer)
                                 ?? form.Controls.OfType<Button>().First();
                    button.PerformClick();
                }
                else if (Dialog != null && form.Modal)
                {
                    // run from the dialog's own loop, so that the message boxes it opens are answered too
                    Action<Form> dialog = Dialog;
                    // Dialog is cleared before posting, so the next tick does not hand the same
                    // dialog over twice.
                    Dialog = null;
                    form.BeginInvoke((Action)(() =>
                    {
                        // A failure is stored and the dialog is closed, so its modal loop ends and
                        // Run can rethrow the failure.
                        try { dialog(form); }
                        catch (Exception ex) { dialogError = ex; form.Close(); }
                    }));
                }
            }
        }

        internal string LastMessage => Messages.LastOrDefault();

        internal T Get<T>(string name) => (T)Find(Form, name);

        /// <summary>
        /// Reads a private instance field by name; a misspelt name yields a null FieldInfo, and
        /// GetValue on it throws.
        /// </summary>
        internal static object Find(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>Clicks a button or a menu item of the main window, as the user does.</summary>
        internal void Click(string name)
        {
            object control = Find(Form, name);
            if (control is Button button)
                button.PerformClick();
            else
                ((ToolStripItem)control).PerformClick();
            // Pumps messages so that work posted by the click finishes before the test checks
            // anything.
            Application.DoEvents();
        }

        /// <summary>Calls a handler of the main window that no control can be clicked for (keys, drops, label edit).</summary>
        internal void Call(string handler, EventArgs e) =>
            Form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { Form.listViewRename, e });

        internal void SetFolder(string folder)
        {
            Form.comboBoxSourceFolder.Text = folder;
            Form.SourceFolderValidate();
        }

        /// <summary>
        /// Column 0 is the item's own text, and higher columns are its subitems.
        /// </summary>
        internal string[] Rows(int column = 0) =>
            Form.listViewRename.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();

        internal void Select(params int[] indexes)
        {
            // Items not listed are deselected, and indexes past the end are ignored.
            foreach (ListViewItem item in Form.listViewRename.Items)
                item.Selected = indexes.Contains(item.Index);
        }

        internal string MakeFile(string name)
        {
            string path = Path.Combine(Folder, name);
            // A name that includes a subfolder gets that folder created, and each file's content
            // is its own name.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, name);
            return path;
        }

        internal string[] FilesInFolder() =>
            Directory.GetFiles(Folder, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        /// <summary>Puts explorer.exe and RUNDLL32.EXE on PATH that write the calls they get to a log.</summary>
        internal Func<string[]> RecordHostCalls()
        {
            // The host folder sits under the temp root, so Run removes it.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Folder), "host")).FullName;
            string log = Path.Combine(folder, "calls.log");
            foreach (string name in new[] { "explorer.exe", "RUNDLL32.EXE" })
            {
                // Each program is a shell script that appends its own name and arguments as one
                // line to calls.log, and chmod makes it executable.
                File.WriteAllText(Path.Combine(folder, name), "#!/bin/sh\necho \"$(basename \"$0\") $*\" >> '" + log + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x '" + Path.Combine(folder, name) + "'").WaitForExit();
            }
            // The folder is prepended to the process PATH with ':' as the separator, so these
            // scripts are found before any real programs of the same name.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
            return () =>
            {
                // Waits up to 50 × 100 ms for the first call to arrive, then 200 ms more for later
                // calls, and returns no lines if nothing was logged.
                for (int i = 0; i < 50 && !File.Exists(log); i++)
                    Thread.Sleep(100);
                Thread.Sleep(200);
                return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
            };
        }

        /// <summary>Puts names into the file-name list through the clipboard and 追加.</summary>
        internal void AddNames(params string[] names)
        {
            // Names go onto the clipboard one per line, joined by CRLF.
            Clipboard.SetText(string.Join("\r\n", names));
            Click("ToolStripMenuItemAdd");
        }
    }
}
