using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SpeeedReaderTests
{
    // Drives the real forms: their controls by name, their menu items by a click.
    public static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Form form, string menu_item)
        {
            Field<MenuItem>(form, menu_item).PerformClick();
        }

        // Pumps this thread's messages until done holds.
        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    // Waits on a thread of its own for the first open form that match picks, then runs act on it
    // on the form's thread; a failure in act closes the form and is thrown again by Wait.
    public class Watcher
    {
        private readonly Thread _thread;
        private Exception _error;
        private bool _found;
        public string text;

        public Watcher(Func<Form, bool> match, Action<Form> act)
        {
            _thread = new Thread(() =>
            {
                for (DateTime end = DateTime.Now.AddSeconds(30); !_found && DateTime.Now < end; Thread.Sleep(50))
                {
                    Form form;
                    try { form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => match(f) && f.IsHandleCreated && f.Visible); }
                    catch (InvalidOperationException) { continue; }
                    if (form == null)
                        continue;

                    _found = true;
                    form.Invoke(new MethodInvoker(() =>
                    {
                        try { act(form); }
                        catch (Exception e) { _error = e; form.Close(); }
                    }));
                }
            });
            _thread.IsBackground = true;
            _thread.Start();
        }

        public static Watcher For<T>(Action<T> act) where T : Form
        {
            return new Watcher(f => f is T, f => act((T)f));
        }

        // Takes the text of the next message box, and closes it.
        public static Watcher Message()
        {
            Watcher watcher = null;
            watcher = new Watcher(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                watcher.text = Ui.Field<string>(f, "msgbox_text");
                f.Close();
            });
            return watcher;
        }

        public void Wait()
        {
            Ui.WaitFor(() => !_thread.IsAlive);
            if (_error != null)
                throw new Exception("in the form", _error);
            Assert.True(_found, "the form did not open");
        }
    }
}
