using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

// The forms share one display, and the plug-in shares its connection between its parts.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives forms on the test's own thread, as a person would. While Run's body goes on, a timer
    /// answers each message box with the next of the answers given, else with its first button, and
    /// keeps its text. Steps given to Later run inside whatever modal loop is showing then.
    /// </summary>
    static class Ui
    {
        // Under Mono a message box is a form of this type, holding its text in this field.
        private static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        private static readonly FieldInfo MessageText = MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        private static Exception _failure;

        public static List<string> Run(Action body, params string[] answers)
        {
            var messages = new List<string>();
            var queue = new Queue<string>(answers);
            _failure = null;
            using (Later(60000, () => { throw new TimeoutException("The forms were still open after a minute."); }))
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(MessageBoxForm.IsInstanceOfType).ToList())
                    {
                        messages.Add((string) MessageText.GetValue(box));
                        var buttons = box.Controls.OfType<Button>().ToList();
                        var answer = queue.Count > 0 ? queue.Dequeue() : buttons[0].Text;
                        (buttons.FirstOrDefault(b => b.Text == answer) ?? buttons[0]).PerformClick();
                    }
                };
                timer.Start();
                body();
            }
            if (_failure != null)
            {
                ExceptionDispatchInfo.Capture(_failure).Throw();
            }
            return messages;
        }

        /// <summary>
        /// Runs the step after the given milliseconds. A failure closes every form, so that the
        /// loops end, and Run throws it.
        /// </summary>
        public static Timer Later(int milliseconds, Action step)
        {
            var timer = new Timer { Interval = milliseconds };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                try
                {
                    step();
                }
                catch (Exception ex)
                {
                    _failure = _failure ?? ex;
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Lets the forms go on until the condition holds, for fifteen seconds at the most.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(15);
            while (!condition() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T) parent.Controls.Find(name, true).Single();
        }

        public static void Type(Control parent, string name, string text)
        {
            Find<TextBox>(parent, name).Text = text;
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }
    }
}
