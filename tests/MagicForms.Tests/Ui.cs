using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MagicForms.Tests
{
    /// <summary>
    /// Drives the program's forms as a user does: reaches their controls, clicks their buttons, and answers
    /// each dialog that a click opens (the dialog's own loop runs the answer from a timer).
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Queue<KeyValuePair<Type, Action<Form>>> answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private static Timer timer;
        private static Exception failure;

        /// <summary>The texts of the message boxes shown since the last Start.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Starts the main window in the test Visual LIC folder.</summary>
        public static MagicForms Start()
        {
            // An emptied folder means FilledPdf sees only PDFs made after this start.
            if (Directory.Exists(VisualLic.Temp)) Directory.Delete(VisualLic.Temp, true);
            Directory.CreateDirectory(VisualLic.Temp);
            Messages.Clear();
            answers.Clear();
            // Copied first, since disposing a form removes it from OpenForms.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                open.Dispose();
            }
            FreeClosedWindows();
            // as under Application.Run: the background worker of the bulk forms reports back to this thread
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = new MagicForms();
            form.Show();
            // Lets the window finish loading before its controls are touched.
            Application.DoEvents();
            return form;
        }

        /// <summary>Starts the main window and chooses a form by its description, as the user does in Select PDF.</summary>
        public static MagicForms Choose(string description)
        {
            return Choose(Start(), description);
        }

        /// <summary>Chooses another form in Select PDF of a running window.</summary>
        public static MagicForms Choose(MagicForms form, string description)
        {
            Get<Infragistics.Win.UltraWinEditors.UltraComboEditor>(form, "ucmbPDF").Text = description;
            return form;
        }

        /// <summary>Picks a row of a picker's grid and presses its button (OK), as the user does.</summary>
        public static void Pick(Form dialog, string grid, int row, string button = "ubtnOk")
        {
            var ultraGrid = Get<Infragistics.Win.UltraWinGrid.UltraGrid>(dialog, grid);
            ultraGrid.ActiveRow = ultraGrid.Rows[row];
            Press(dialog, button);
        }

        /// <summary>Picks the row of a picker's grid whose column holds the value and presses OK.</summary>
        public static void Pick(Form dialog, string column, string value)
        {
            var grid = Get<Infragistics.Win.UltraWinGrid.UltraGrid>(dialog, "ugridPoli");
            // First throws when no row holds the value; inside an answer, that surfaces through
            // Click.
            grid.ActiveRow = grid.Rows.First(r => Convert.ToString(r.Cells[column].Value) == value);
            Press(dialog, "ubtnOk");
        }

        public static void Press(Form owner, string button)
        {
            ((Button)Get<Control>(owner, button)).PerformClick();
        }

        public static T Get<T>(object owner, string name)
        {
            // Finds only fields visible on the runtime type. A missing name makes GetValue throw a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethod(method, Members).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Clicks a button of the form and answers the dialogs queued with Answer.</summary>
        public static void Click(Form owner, string button)
        {
            failure = null;
            Press(owner, button);
            Application.DoEvents();
            FreeClosedWindows();
            // An exception in a timer tick never reaches the click, so Tick stores it to be
            // rethrown here.
            if (failure != null) throw new Exception("in a dialog: " + failure.Message, failure);
            // Every queued answer must be used: a dialog that never opened fails the test.
            Assert.Empty(answers);
        }

        /// <summary>
        /// Frees the fonts of the windows and dialogs closed so far while none draws: left to Mono's finalizer thread,
        /// libgdiplus frees them amid this thread's drawing, corrupts the heap, and the test run hangs in Mono's crash report.
        /// </summary>
        private static void FreeClosedWindows()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>Queues the answer to the next dialog of type T.</summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
            if (timer == null) StartTimer();
        }

        private static void StartTimer()
        {
            // Polls every 50 ms for a dialog to answer.
            timer = new Timer { Interval = 50 };
            timer.Tick += Tick;
            timer.Start();
        }

        private static void Tick(object sender, EventArgs e)
        {
            // The topmost dialog is the last visible modal form. Loading is never answered; the
            // timer waits for the next dialog.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
            if (dialog == null || dialog is Loading) return;
            try
            {
                // Message boxes are closed whatever the queue holds, and their text is kept in
                // Messages.
                if (dialog.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)dialog.GetType().GetField("msgbox_text", Members).GetValue(dialog));
                    dialog.Close();
                }
                else if (answers.Count > 0 && answers.Peek().Key == dialog.GetType())
                {
                    // Mono does not fire a timer again while its Tick runs: a fresh one closes the message boxes the answer opens
                    ((Timer)sender).Dispose();
                    StartTimer();
                    // Only the head of the queue may answer, so answers must be queued in the
                    // order their dialogs open.
                    answers.Dequeue().Value(dialog);
                }
                else
                {
                    throw new InvalidOperationException("unexpected dialog " + dialog.GetType().Name);
                }
            }
            catch (Exception ex)
            {
                // The first failure is kept. Clearing the queue and closing the dialog lets its
                // modal loop return, so Click can report the failure.
                failure = failure ?? ex;
                answers.Clear();
                dialog.Close();
            }
        }
    }
}
