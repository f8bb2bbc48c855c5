using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using resize;
using Xunit;
using ZedGraph;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TemperatureRecorder.Tests
{
    /// <summary>
    /// One main window for the whole run, on a UI thread of its own, driven the way a user drives
    /// it: through the handlers the designer wires, with message boxes answered from here. The
    /// simulated logger's memory file is written and deleted to plug it in and pull it out.
    /// </summary>
    internal static class App
    {
        public static readonly string Temp = Path.Combine(Path.GetTempPath(), "TemperatureRecorderTests-" + Guid.NewGuid().ToString("N"));
        public static readonly string MemoryFile = Path.Combine(Temp, "logger-memory.txt");
        public static readonly string Storage = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/BRIBEVIK/src";
        public static readonly frmTemperatureRecord Main;
        public static readonly string StartStatus;

        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        static App()
        {
            Directory.CreateDirectory(Temp);
            Environment.SetEnvironmentVariable("SIMULATED_LOGGER_MEMORY", MemoryFile);
            frmTemperatureRecord form = null;
            string status = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(delegate ()
            {
                form = new frmTemperatureRecord();
                form.Shown += delegate
                {
                    status = ((ToolStripItem)typeof(frmTemperatureRecord).GetField("tsrlblCurrentStatus", Any).GetValue(form)).Text;
                    shown.Set();
                };
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            shown.WaitOne();
            Main = form;
            StartStatus = status;
        }

        public static T Ui<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public static void Ui(Action a)
        {
            Main.Invoke(a);
        }

        public static T Get<T>(string name)
        {
            return Ui(() => (T)typeof(frmTemperatureRecord).GetField(name, Any).GetValue(Main));
        }

        public static void Set(string name, object value)
        {
            Ui(() => typeof(frmTemperatureRecord).GetField(name, Any).SetValue(Main, value));
        }

        public static ToolStripItem Item(string name)
        {
            return Get<ToolStripItem>(name);
        }

        public static string Text(string name)
        {
            return Ui(() => Get<object>(name) is Control ? Get<Control>(name).Text : Item(name).Text);
        }

        public static bool Enabled(string name)
        {
            return Ui(() => Item(name).Enabled);
        }

        /// <summary>
        /// Runs a piece of the form on its UI thread and returns once it is done, or once it waits
        /// for an answer in a modal dialog.
        /// </summary>
        public static void Do(Action a)
        {
            Exception error = null;
            Main.BeginInvoke(new MethodInvoker(delegate
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    error = e is TargetInvocationException ? e.InnerException : e;
                }
            }));
            Ui(() => { });
            if (error != null)
            {
                throw error;
            }
        }

        public static void Click(string name)
        {
            Do(() => Item(name).PerformClick());
        }

        public static void Call(string method, params object[] args)
        {
            Do(() => typeof(frmTemperatureRecord).GetMethod(method, Any).Invoke(Main, args));
        }

        public static void Raise(object control, string method, EventArgs e)
        {
            Do(() => control.GetType().GetMethod(method, Any).Invoke(control, new object[] { e }));
        }

        /// <summary>
        /// Waits for a modal dialog of the given kind, answers it and returns it.
        /// </summary>
        public static Form Dialog(string type, DialogResult answer, Action<Form> before = null)
        {
            Form dialog = null;
            WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && f.Visible)) != null);
            Ui(() =>
            {
                if (before != null)
                {
                    before(dialog);
                }
                dialog.DialogResult = answer;
            });
            WaitFor(() => !dialog.Visible);
            Ui(() => { });
            return dialog;
        }

        /// <summary>
        /// Answers the message box that is up and returns its text.
        /// </summary>
        public static string Answer(DialogResult answer = DialogResult.OK)
        {
            Form box = Dialog("MessageBoxForm", answer);
            return (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
        }

        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!Ui(condition))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        public static void Plug(string memory)
        {
            File.WriteAllText(MemoryFile, memory);
            WaitFor(() => Get<bool>("bHidEnumeration"));
        }

        public static void Unplug()
        {
            File.Delete(MemoryFile);
            WaitFor(() => !Get<bool>("bHidEnumeration"));
        }

        /// <summary>
        /// Back to the no-data state: Stop, and wait until the status loop has ended.
        /// </summary>
        public static void Idle()
        {
            // A message box left open by a failed test is closed, so the failure stays there.
            foreach (Form box in Ui(() => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList()))
            {
                Ui(() => box.DialogResult = DialogResult.No);
                WaitFor(() => !box.Visible);
            }
            if (Enabled("tsrbtnStop"))
            {
                Click("tsrbtnStop");
                WaitFor(() => Item("tsrbtnOpen").Enabled);
            }
            Ui(() => Get<PointPairList>("pplTemperature").Clear());
            // As at a new start, the Settings panel shows the logger's values, not the last typed.
            Set("bConfigurationSuccess", false);
        }

        /// <summary>
        /// Plugs in a logger with this memory and downloads it with Connect.
        /// </summary>
        public static void Connect(string memory)
        {
            Idle();
            Plug(memory);
            Click("tsrbtnConnection");
            Shown();
        }

        /// <summary>
        /// Opens a saved file by double-clicking it in the File List.
        /// </summary>
        public static void Open(string name, byte[] raw)
        {
            Idle();
            Directory.CreateDirectory(Storage);
            File.WriteAllText(Path.Combine(Storage, name + ".bribevik"), string.Join("", raw.Select(b => b + ",")));
            DoubleClick(name);
            Shown();
        }

        /// <summary>
        /// Opens the File List and double-clicks the saved file of that name.
        /// </summary>
        public static void DoubleClick(string name)
        {
            Click("tsrbtnFileList");
            TreeView tree = Get<TreeView>("tvwFileList");
            TreeNode node = Ui(() => tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == name));
            Ui(() => tree.SelectedNode = node);
            TreeNodeMouseClickEventArgs e = new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0);
            Raise(tree, "OnNodeMouseClick", e);
            Raise(tree, "OnNodeMouseDoubleClick", e);
        }

        /// <summary>
        /// Waits until the loaded group is in the table and on the curve, with the status loop
        /// running.
        /// </summary>
        public static void Shown()
        {
            WaitFor(() => Text("tsrlblCurrentStatus").StartsWith("温度单位") && !Item("tsrprgTransmission").Visible
                && Get<PointPairList>("pplTemperature").Count == Grid.Rows.Count && Grid.Rows.Count > 0);
        }

        public static DataGridView Grid
        {
            get { return Get<DataGridView>("dgvRecordGroup"); }
        }

        public static List<object[]> Rows
        {
            get { return Ui(() => Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToList()); }
        }

        public static GraphPane Pane
        {
            get { return Get<ZedGraphControl>("zgcRecordCurve").GraphPane; }
        }
    }
}
