using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SFC5xxxGuiComponents.Tests
{
    /// <summary>
    /// The example's main window on a simulated device of its own, shown and connected as a user
    /// starts it. Modal windows that open meanwhile are answered by Dialogs, never left waiting.
    /// </summary>
    public sealed class Gui : IDisposable
    {
        public readonly string Port = "TEST-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public readonly MainForm Form;
        public readonly Dialogs Dialogs = new Dialogs();

        public Gui()
        {
            Form = SFC5xxxExample.Program.CreateMainForm(Port);
            Form.Show();
            Until(() => Form.Text.Contains("Connected to"));
        }

        /// <summary>A second driver connection to the same simulated device, to look at its state.</summary>
        public SFC5xxxDevice Device { get { return new SFC5xxxDevice(Port, 115200, 0); } }

        public T Find<T>(Func<T, bool> aWhere = null) where T : class
        {
            return All<T>(Form).First(c => aWhere == null || aWhere(c));
        }

        public static IEnumerable<T> All<T>(object aRoot) where T : class
        {
            IEnumerable<object> children = aRoot is ToolStripDropDownItem
                ? ((ToolStripDropDownItem)aRoot).DropDownItems.Cast<object>()
                : aRoot is MenuStrip ? ((MenuStrip)aRoot).Items.Cast<object>()
                : aRoot is Control ? ((Control)aRoot).Controls.Cast<object>() : Enumerable.Empty<object>();
            foreach (object child in children)
            {
                if (child is T) { yield return (T)child; }
                foreach (T inner in All<T>(child)) { yield return inner; }
            }
        }

        public ToolStripMenuItem MenuItem(string aText)
        {
            return All<ToolStripMenuItem>(Form.MainMenuStrip).First(i => i.Text == aText);
        }

        /// <summary>Runs a private method or event handler of the project's code.</summary>
        public static object Call(object aTarget, string aMethod, params object[] aArgs)
        {
            MethodInfo method = aTarget.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == aMethod && m.GetParameters().Length == aArgs.Length);
            try { return method.Invoke(aTarget, aArgs); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static T Field<T>(object aTarget, string aField)
        {
            for (Type type = aTarget.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(aField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) { return (T)field.GetValue(aTarget); }
            }
            throw new MissingFieldException(aField);
        }

        /// <summary>Lets the window work until the condition holds (fails after the timeout).</summary>
        public static void Until(Func<bool> aCondition, int aTimeoutMs = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!aCondition())
            {
                if (watch.ElapsedMilliseconds > aTimeoutMs) { throw new TimeoutException("The condition did not come true in time."); }
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static void Pump(int aMs)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < aMs)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Dialogs.Dispose();
        }
    }

    /// <summary>
    /// Answers every modal window (message boxes and the project's dialogs) that opens on the test
    /// thread: a handler registered for its type acts on it, any other is closed with the given
    /// answer. What message boxes said is kept in Messages. A window still open a minute after it
    /// was answered is closed, and Dispose then fails the test instead of letting it hang.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        /// <summary>When set, gives the answer to each window from what it said, instead of Answer.</summary>
        public Func<string, DialogResult> AnswerTo;
        private readonly Dictionary<Type, Action<Form>> _Handlers = new Dictionary<Type, Action<Form>>();
        private readonly Dictionary<Form, Stopwatch> _Seen = new Dictionary<Form, Stopwatch>();
        private readonly List<string> _Stuck = new List<string>();
        private readonly Timer _Timer = new Timer { Interval = 50 };

        public Dialogs()
        {
            _Timer.Tick += (s, e) => AnswerOpenDialogs();
            _Timer.Start();
        }

        public void On<T>(Action<T> aHandler) where T : Form
        {
            _Handlers[typeof(T)] = f => aHandler((T)f);
        }

        /// <summary>
        /// Answers the next file dialog (under Mono a form of an internal type) with the given path:
        /// goes to its folder (the one the dialog remembers may be gone), types it and presses Open or Save.
        /// </summary>
        public void FileDialogAnswers(string aPath)
        {
            _Handlers[typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic)] = f =>
            {
                CommonDialog dialog = Gui.Field<CommonDialog>(f, "owner");
                ListView view = Gui.Field<ListView>(dialog, "mwfFileView");
                Gui.Call(view, "ChangeDirectory", null, System.IO.Path.GetDirectoryName(aPath));
                view.SelectedItems.Clear();
                Gui.Field<ComboBox>(dialog, "fileNameComboBox").Text = aPath;
                Gui.Field<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        private void AnswerOpenDialogs()
        {
            List<Form> open;
            try { open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && !_Seen.ContainsKey(f)).ToList(); }
            catch (InvalidOperationException) { return; } // a form opened on another thread meanwhile: next tick
            foreach (Form form in _Seen.Where(s => s.Value.ElapsedMilliseconds > 60000 && s.Key.Visible).Select(s => s.Key).ToList())
            {
                _Stuck.Add(form.GetType().Name);
                _Seen[form].Restart();
                form.BeginInvoke(new Action(() => form.DialogResult = DialogResult.Cancel));
            }
            foreach (Form form in open)
            {
                _Seen.Add(form, Stopwatch.StartNew());
                Action<Form> handler;
                if (_Handlers.TryGetValue(form.GetType(), out handler))
                {
                    // Run outside this tick, so the timer keeps answering what the handler opens.
                    form.BeginInvoke(new Action(() => handler(form)));
                    continue;
                }
                if (form.GetType().DeclaringType == typeof(MessageBox))
                {
                    Messages.Add(string.Join("\n", form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))));
                }
                else
                {
                    Messages.Add(form.GetType().Name);
                }
                // A message box may also open on a worker thread: answer it on its own thread.
                string said = Messages[Messages.Count - 1];
                form.BeginInvoke(new Action(() => form.DialogResult = AnswerTo == null ? Answer : AnswerTo(said)));
            }
        }

        public void Dispose()
        {
            _Timer.Dispose();
            if (_Stuck.Count > 0) { throw new TimeoutException("Left open after the answer: " + string.Join(", ", _Stuck)); }
        }
    }
}
