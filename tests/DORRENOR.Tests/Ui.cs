using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DORRENOR.Tests
{
    /// <summary>
    /// Runs the program's forms on one UI thread with its own message loop, as the program does, and answers the
    /// modal dialogs they open as a user would: a MessageBox is read into Messages and closed with OK (or Yes);
    /// another modal form goes to OnModal, which fills it and closes it (by default it is cancelled).
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static Func<Form, bool> OnModal;
        static readonly Form oHost = StartHost();

        // No static member is touched from the UI thread before the host is up: the type is still initialising.
        static Form StartHost()
        {
            Pub_Class.ClsPub.CurUserName = "admin";
            Form oForm = null;
            ManualResetEvent oReady = new ManualResetEvent(false);
            Thread oThread = new Thread(() =>
            {
                oForm = new Form { ShowInTaskbar = false, Opacity = 0 };
                System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 50 };
                // ready once the loop runs: a form opened before that never gets its designer-enabled timer's tick
                oTimer.Tick += (s, e) => { oReady.Set(); AnswerModal(); };
                oTimer.Start();
                Application.Run(oForm);
            });
            oThread.SetApartmentState(ApartmentState.STA);
            oThread.IsBackground = true;
            oThread.Start();
            oReady.WaitOne();
            return oForm;
        }

        static readonly HashSet<Form> oAnswering = new HashSet<Form>();

        static void AnswerModal()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // a dialog that OnModal is filling in is not answered again from the dialogs it opens
                if (!f.Modal || !f.Visible || oAnswering.Contains(f))
                {
                    continue;
                }
                FieldInfo oText = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (oText != null)
                {
                    lock (Messages)
                    {
                        Messages.Add((string)oText.GetValue(f));
                    }
                    MessageBoxButtons oButtons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.DialogResult = oButtons == MessageBoxButtons.YesNo || oButtons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                }
                else
                {
                    // Mono does not tick a timer again while its Tick runs: the dialogs that OnModal opens get a timer of their own
                    oAnswering.Add(f);
                    System.Windows.Forms.Timer oInner = new System.Windows.Forms.Timer { Interval = 50 };
                    oInner.Tick += (s, e) => AnswerModal();
                    oInner.Start();
                    try
                    {
                        if (OnModal == null || !OnModal(f))
                        {
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }
                    finally
                    {
                        oInner.Dispose();
                        oAnswering.Remove(f);
                    }
                }
            }
        }

        /// <summary>Runs an action on the UI thread and waits for it (and for the dialogs it opens).</summary>
        public static void Run(Action a)
        {
            Exception oError = null;
            oHost.Invoke((MethodInvoker)(() =>
            {
                try { a(); }
                catch (Exception e) { oError = e; }
            }));
            if (oError != null)
            {
                throw new Exception("on the UI thread: " + oError.Message, oError);
            }
        }

        public static T Get<T>(Func<T> f)
        {
            T o = default(T);
            Run(() => o = f());
            return o;
        }

        /// <summary>Lets the UI thread run its timers and events for a while.</summary>
        public static void Settle(int iMilliseconds = 400)
        {
            Thread.Sleep(iMilliseconds);
            Run(() => Application.DoEvents());
        }

        /// <summary>Opens a form as the program does (Show) and lets its Load and timers run.</summary>
        public static T Open<T>(Func<T> f) where T : Form
        {
            // libgdiplus frees fonts unsafely from the finalizer thread while the UI thread draws (a native crash was
            // seen): the forms of earlier steps are finalized here, while the UI thread waits.
            Run(() => { GC.Collect(); GC.WaitForPendingFinalizers(); });
            T oForm = Get(() => { T o = f(); o.Show(); return o; });
            Settle();
            return oForm;
        }

        /// <summary>A control of a form by its name, searched in all its children.</summary>
        public static T Find<T>(Control oParent, string sName) where T : Control
        {
            return Get(() => (T)oParent.Controls.Find(sName, true).First());
        }

        /// <summary>Clicks a button or a toolbar/menu item of a form by its name, as a user would.</summary>
        public static void Click(Control oForm, string sName)
        {
            Run(() =>
            {
                Control[] oControls = oForm.Controls.Find(sName, true);
                // what a user cannot click is not clicked (Mono's PerformClick would fire it anyway)
                if (oControls.Length > 0)
                {
                    Assert.True(oControls[0].Enabled, sName + " is disabled");
                    ((Button)oControls[0]).PerformClick();
                    return;
                }
                foreach (ToolStrip oStrip in All(oForm).OfType<ToolStrip>())
                {
                    ToolStripItem[] oItems = oStrip.Items.Find(sName, true);
                    if (oItems.Length > 0)
                    {
                        Assert.True(oItems[0].Enabled, sName + " is disabled");
                        oItems[0].PerformClick();
                        return;
                    }
                }
                throw new ArgumentException("no control or item " + sName);
            });
        }

        /// <summary>A control's children, and theirs, in order.</summary>
        public static IEnumerable<Control> All(Control oParent)
        {
            foreach (Control c in oParent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        /// <summary>Answers an open- or save-file dialog as a user does: types the file's path as its name and presses the button.</summary>
        public static bool ChooseFile(Form f, string sFile, string sButton)
        {
            All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
            All(f).OfType<Button>().First(b => b.Text == sButton).PerformClick();
            return true;
        }

        public static string LastMessage()
        {
            lock (Messages)
            {
                return Messages.Count == 0 ? "" : Messages[Messages.Count - 1];
            }
        }
    }
}
