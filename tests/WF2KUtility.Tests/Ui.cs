using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ModuleSimulator;
using WF2KUtility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WF2KUtility.Tests
{
    [CollectionDefinition("ui")]
    public class UiCollection : ICollectionFixture<Ui>
    {
    }

    /// <summary>
    /// The stand-in modules and one MainForm, run on a UI thread of its own; the tests drive it
    /// from their thread with Run and Begin, as a user would with clicks.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly Simulator Sim;
        public MainForm Main;
        /// <summary>What the program's handlers threw on the UI thread.</summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<Exception> Errors = new System.Collections.Concurrent.ConcurrentQueue<Exception>();

        public Ui()
        {
            Sim = Simulator.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modules.txt"));
            Sim.Start();
            // ClearARP starts cARP.bat beside the executable, which here is the test host.
            string bat = Path.Combine(Application.StartupPath, "cARP.bat");
            if (!File.Exists(bat))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cARP.bat"), bat);
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Errors.Enqueue(e.Exception);
                Main = new MainForm();
                Main.Shown += (s, e) => shown.Set();
                Application.Run(Main);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(30000), "MainForm did not show");
        }

        public void Dispose()
        {
            Begin(() => Main.Close());
            Sim.Stop();
        }

        /// <summary>Runs f on the UI thread and waits for it.</summary>
        public T Run<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public void Run(Action a)
        {
            Main.Invoke(a);
        }

        /// <summary>Starts a on the UI thread without waiting, for what opens a modal dialog.</summary>
        public void Begin(Action a)
        {
            Main.BeginInvoke((Action)(() =>
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    Errors.Enqueue(e is TargetInvocationException ? e.InnerException : e);
                }
            }));
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
        }

        /// <summary>Calls a form's click handler on the UI thread, as a click does.</summary>
        public void Click(object form, string handler)
        {
            Run(() => Call(form, handler, form, EventArgs.Empty));
        }

        /// <summary>Waits until cond, run on the UI thread, holds.</summary>
        public void Until(Func<bool> cond, int timeoutMs = 10000, string what = "condition")
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Run(cond))
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for " + what + string.Concat(Errors.Select(e => "\n" + e)));
                Thread.Sleep(100);
            }
        }

        /// <summary>Waits for an open form of type F and returns it.</summary>
        public F WaitForm<F>() where F : Form
        {
            F form = null;
            Until(() => (form = Application.OpenForms.OfType<F>().FirstOrDefault(f => f.Visible)) != null, 10000, typeof(F).Name);
            return form;
        }

        /// <summary>Network Scan with the adapter dialog answered with 127.0.0.1, waiting for the
        /// end of the 5 s collection window. During it, before is run on the test thread.</summary>
        public void Scan(Action during = null)
        {
            Begin(() => Main.btnNetworkScan_Click(Main, EventArgs.Empty));
            NetInterfaceForm adapters = WaitForm<NetInterfaceForm>();
            Run(() =>
            {
                ListBox list = Get<ListBox>(adapters, "lbAdapter");
                list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(s => s.EndsWith("(127.0.0.1)"));
            });
            Click(adapters, "btnOK_Click");
            Until(() => Get<System.Windows.Forms.Timer>(Main, "tmSearch").Enabled, 5000, "the scan to start");
            if (during != null)
                during();
            Until(() => !Get<System.Windows.Forms.Timer>(Main, "tmSearch").Enabled, 10000, "the end of the scan");
        }

        public DataGridView Grid
        {
            get { return Get<DataGridView>(Main, "dgvDeviceList"); }
        }

        /// <summary>Selects the module's row (scanning first when the grid lacks it) and opens its
        /// dialog with the Diagnostic button. The dialog is modal: drive it with Run and Click.</summary>
        public F OpenDiagnostic<F>(string name) where F : Form
        {
            if (!Run(() => Grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells[0].Value == name)))
                Scan();
            Run(() => Grid.CurrentCell = Grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == name).Cells[0]);
            Begin(() => Call(Main, "btnDiagnostic_Click", Main, EventArgs.Empty));
            return WaitForm<F>();
        }
    }
}
