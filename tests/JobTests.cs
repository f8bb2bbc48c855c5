using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;
using static TemperatureRecorder.Tests.App;

namespace TemperatureRecorder.Tests
{
    /// <summary>
    /// One test for each job of the main window (Download to Access needs Jet and stays untested).
    /// </summary>
    public class JobTests
    {
        // Group 2 runs over midnight: 23:58, 23:59 and 00:00, and its name ends at 00:01.
        public const string Memory = "high 30.0\nlow -5.0\ninterval 60\nunit C\nclock 2026-12-01 08:00:00\n"
            + "group 2026-12-01 08:00:00 60\n21.5 22.0 31.2 20.4\n"
            + "group 2026-12-02 23:58:00 60\n3.2 -1.6 -20.0\n";

        [Fact]
        public void Start_ShowsTheEmptyWindowAndCreatesTheStorageFolder()
        {
            Idle();
            // With nothing plugged in, the status label shows the no-device text before any
            // Connect.
            Assert.Equal("未检测到设备", StartStatus);
            Assert.Equal("温度记录仪", Ui(() => Main.Text));
            // This is the full toolbar count, so adding or removing a button changes it.
            Assert.Equal(15, Get<ToolStrip>("tsrShortCut").Items.Count);
            Assert.True(Directory.Exists(Storage));
            Assert.Equal("数据记录", Ui(() => Get<TreeView>("tvwFileList").Nodes[0].Text));
        }

        [Fact]
        public void PlugAndPull_TurnTheDeviceButtonsOnAndOff()
        {
            Idle();
            Unplug();
            Assert.Equal("未检测到设备", Text("tsrlblCurrentStatus"));
            Assert.False(Enabled("tsrbtnConnection") || Enabled("tsrbtnConfiguration") || Enabled("tsrbtnDelete"));
            Plug(Memory);
            Assert.Equal("就绪", Text("tsrlblCurrentStatus"));
            Assert.True(Enabled("tsrbtnConnection") && Enabled("tsrbtnConfiguration") && Enabled("tsrbtnDelete"));
        }

        [Fact]
        public void Connect_ShowsTheFirstGroupWithItsLimitLines()
        {
            Connect(Memory);
            // The Fahrenheit column is derived: 21.5 × 1.8 + 32 = 70.7.
            Assert.Equal(new object[] { 1, "2026-12-01", "08:00:00", 21.5, 70.7 }, Rows[0]);
            Assert.Equal(new[] { 21.5, 22.0, 31.2, 20.4 }, Get<PointPairList>("pplTemperature").Select(p => p.Y));
            Assert.All(Get<PointPairList>("pplUpperLimit"), p => Assert.Equal(30, p.Y));
            Assert.All(Get<PointPairList>("pplLowerLimit"), p => Assert.Equal(-5, p.Y));
            Assert.True(Ui(() => Pane.CurveList["高温报警"].IsVisible && Pane.CurveList["低温报警"].IsVisible));
            // The statistics label fills in later than the grid, so it is polled rather than read
            // once.
            WaitFor(() => Text("tsrlblStatistic") == " 最大值：31.2， 最小值：20.4");
            Assert.Equal("总组数：2", Text("tsrlblTotalSheet"));
            Assert.Equal("当前组：1", Text("tsrlblCurrentSheet"));
        }

        [Fact]
        public void Save_WritesTheRawDownloadToTheStorageFolder()
        {
            Connect(Memory);
            string[] before = Directory.GetFiles(Storage);
            Click("tsrbtnSave");
            Assert.Equal("保存成功！", Answer());
            // Except(before) leaves only the file this Save wrote, and Single fails if Save wrote
            // none or two.
            string saved = Directory.GetFiles(Storage, "*.bribevik").Except(before).Single();
            string raw = File.ReadAllText(saved);
            Assert.StartsWith("0,72,2,0,44,1,206,255,60,0,", raw);
            // Counting separators catches any change in the length of the saved download.
            Assert.Equal(130, raw.Split(',').Length - 1);
        }

        [Fact]
        public void OpenFromTheFileList_ShowsTheFile_AndItsMenuDeletesIt()
        {
            // The interval is 30 s, and the readings 250 and 260 are in tenths of a degree.
            Open("job5", Raw.Download(Raw.Group(0, new DateTime(2026, 3, 4, 5, 6, 7), 30, 250, 260)));
            // The second reading is 30 s after 05:06:07, and 26.0 × 1.8 + 32 = 78.8.
            Assert.Equal(new object[] { 2, "2026-03-04", "05:06:37", 26.0, 78.8 }, Rows[1]);
            WaitFor(() => Main.Text == "job5 -- 温度记录仪");

            TreeView tree = Get<TreeView>("tvwFileList");
            TreeNode node = Ui(() => tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "job5"));
            // A right click on a node is what hangs the shortcut menu on that node.
            Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
            Assert.Same(Get<ContextMenuStrip>("cmsShortCut"), node.ContextMenuStrip);
            Click("删除文件ToolStripMenuItem");
            // After a Yes, both the file and its tree node must go.
            Assert.Equal("确定删除该数据记录?", Answer(DialogResult.Yes));
            Assert.False(File.Exists(Path.Combine(Storage, "job5.bribevik")));
            Assert.DoesNotContain(Ui(() => tree.Nodes[0].Nodes.Cast<TreeNode>().ToList()), n => n.Text == "job5");
        }

        [Fact]
        public void Export_WritesAllGroupsToOneCsv()
        {
            Connect(Memory);
            string folder = Directory.CreateDirectory(Path.Combine(Temp, "export")).FullName;
            Click("tsrbtnExport");
            // The dialog's private owner gets selectedPath set by reflection, so no folder browser
            // has to be driven by hand.
            Dialog("DialogForm", DialogResult.OK, d => Owner(d).GetType().GetField("selectedPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Owner(d), folder));
            Assert.Equal("导出成功！", Answer());
            string[] lines = File.ReadAllLines(Directory.GetFiles(folder, "*.csv").Single());
            Assert.Equal("序号,日期,时间,温度(℃),温度(℉)", lines[0]);
            // The CSV holds one header line plus 4 rows from group 1 and 3 from group 2, so 8
            // lines.
            Assert.Equal(8, lines.Length);
            // The sequence runs on across groups, the date shows group 2 passing midnight, and -20
            // × 1.8 + 32 = -4.
            Assert.Equal("7,2026-12-03,00:00:00,-20,-4", lines[7]);

            // A folder removed after it was chosen: the failure is shown, and the program goes on.
            Click("tsrbtnExport");
            // This folder is never created, so writing the export fails.
            Dialog("DialogForm", DialogResult.OK, d => Owner(d).GetType().GetField("selectedPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Owner(d), folder + "-gone"));
            Assert.Contains("export-gone", Answer());
            // The button stays enabled after the failure, so the user can try again.
            Assert.True(Enabled("tsrbtnExport"));
        }

        private static object Owner(Form dialog)
        {
            return dialog.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
        }

        [Fact]
        public void Browse_LabelsPointsTogglesLinesAndSwitchesGroups()
        {
            Connect(Memory);
            Click("tsrbtnDataList");
            Assert.Equal("数据列表", Text("tsrlblPanel1Caption"));

            // CurrentCell is set before the click because the handler labels the current row: row
            // 2 is reading 3 at 08:02.
            Ui(() => Grid.CurrentCell = Grid.Rows[2].Cells[0]);
            Raise(Grid, "OnCellClick", new DataGridViewCellEventArgs(0, 2));
            Assert.Contains(Ui(() => Pane.GraphObjList.OfType<TextObj>().Select(t => t.Text).ToList()), t => t == "序号：3\r\n日期：2026-12-01\r\n时间：08:02:00\r\n温度值：31.2℃");

            // Point index 1 on the first curve is the second reading.
            Call("zgcRecordCurve_PointValueEvent", Get<ZedGraphControl>("zgcRecordCurve"), Pane, Ui(() => Pane.CurveList[0]), 1);
            Assert.Contains(Ui(() => Pane.GraphObjList.OfType<TextObj>().Select(t => t.Text).ToList()), t => t.StartsWith("序号：2\r\n"));
            // The point label removes itself after a while.
            WaitFor(() => Pane.GraphObjList.Count == 0);

            Click("tsrbtnThreshold");
            Assert.Equal("显示标线", Text("tsrbtnThreshold"));
            Assert.False(Ui(() => Pane.CurveList["高温报警"].IsVisible || Pane.CurveList["低温报警"].IsVisible));

            // Switch is enabled some time after the download, so it is polled.
            WaitFor(() => Item("tsrbtnSwitch").Enabled);
            Click("tsrbtnSwitch");
            Shown();
            Assert.Equal("2026-12-02", Rows[0][1]);
            WaitFor(() => Text("tsrlblCurrentSheet") == "当前组：2");

            ZedGraphControl zgc = Get<ZedGraphControl>("zgcRecordCurve");
            ContextMenuStrip menu = Ui(() => (ContextMenuStrip)typeof(ZedGraphControl).GetField("contextMenuStrip1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(zgc));
            Do(() => typeof(ZedGraphControl).GetMethod("contextMenuStrip1_Opening", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(zgc, new object[] { menu, new CancelEventArgs() }));
            Assert.Contains(Ui(() => menu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToList()), t => t == "复制");
            // Copy stays in the ZedGraph menu, while unzoom, set-default and show-value are taken
            // out.
            Assert.DoesNotContain(Ui(() => menu.Items.Cast<ToolStripItem>().Select(i => i.Tag as string).ToList()), t => t == "unzoom" || t == "set_default" || t == "show_val");

            Click("tsrbtnPanel1Close");
            Assert.True(Ui(() => Get<SplitContainer>("spcDataAndGraph").Panel1Collapsed));
        }

        [Fact]
        public void Search_FindsTheGroupsThatSpanADate_AndShowsOne()
        {
            Connect(Memory);
            Click("tsrbtnSearch");
            Ui(() => Get<Button>("btnListTable").PerformClick());
            ListBox result = Get<ListBox>("lstResult");
            // The end time is start + count × interval: 4 × 60 s gives 08:04, and 4 × 60 s from
            // 23:58 gives 00:01 the next day.
            Assert.Equal(new[] { "1. 2026-12-01_08:00:00 -- 2026-12-01_08:04:00", "2. 2026-12-02_23:58:00 -- 2026-12-03_00:01:00" }, Ui(() => result.Items.Cast<string>().ToArray()));

            Ui(() => Get<DateTimePicker>("dtpSearch").Value = new DateTime(2026, 12, 3));
            Ui(() => Get<Button>("btnSearchTable").PerformClick());
            // Only group 2 spans 12-03, so it alone is listed.
            Assert.Equal(new[] { "1. 2026-12-02_23:58:00 -- 2026-12-03_00:01:00" }, Ui(() => result.Items.Cast<string>().ToArray()));

            Point item = Ui(() => result.GetItemRectangle(0).Location);
            Raise(result, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, item.X + 2, item.Y + 2, 0));
            Shown();
            Assert.Equal(new[] { 2 }, Ui(() => Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToArray()));
            Assert.Equal("2026-12-02", Rows[0][1]);
        }

        [Fact]
        public void Configure_ShowsTheLoggerSettings_AndSendsNewOnes()
        {
            Connect(Memory);
            Click("tsrbtnConfiguration");
            // The panel shows what the logger holds, in the logger's own unit.
            Assert.Equal(new[] { "℃", "30", "-5", "60" }, new[] { Text("cmbTemperature"), Text("txtHighAlarm"), Text("txtLowAlarm"), Text("txtInterval") });

            Type("txtHighAlarm", "25.5");
            Type("txtLowAlarm", "2");
            Type("txtInterval", "120");
            Do(() => Get<Button>("btnConfiguration").PerformClick());
            // 85 d 7 h 46 min is 7371960 s, which at 120 s per reading is 61433 readings.
            Assert.Equal("设置成功，预计85天7小时46分钟0秒后存满！", Answer());
            string memory = File.ReadAllText(MemoryFile);
            Assert.Contains("high 25.5", memory);
            // Limits are written with one decimal, even when typed as a whole number.
            Assert.Contains("low 2.0", memory);
            Assert.Contains("interval 120", memory);
        }

        /// <summary>
        /// Types a value into a settings box: its text, then the key-up check.
        /// </summary>
        internal static void Type(string box, string text)
        {
            TextBox txt = Get<TextBox>(box);
            Ui(() => txt.Text = text);
            // The value check runs on key-up, and setting Text alone raises no key event.
            Raise(txt, "OnKeyUp", new KeyEventArgs(Keys.D0));
        }

        [Fact]
        public void Clear_EmptiesTheLogger()
        {
            Idle();
            Plug(Memory);
            Click("tsrbtnDelete");
            Assert.Equal("将要清除设备存储数据，是否继续？", Answer(DialogResult.Yes));
            Assert.Equal("删除成功", Answer());
            Click("tsrbtnConnection");
            // After clearing, Connect finds no records and says so.
            Assert.Equal("无数据记录", Answer());
        }

        [Fact]
        public void Stop_ReturnsToTheNoDataState()
        {
            Connect(Memory);
            Click("tsrbtnStop");
            Assert.False(Enabled("tsrbtnSave") || Enabled("tsrbtnExport") || Enabled("tsrbtnSwitch") || Enabled("tsrbtnStop"));
            Assert.False(Ui(() => Get<ZedGraphControl>("zgcRecordCurve").Visible));
            Assert.Equal("温度记录仪", Ui(() => Main.Text));
            // Ready and Connect come back only after the form settles, so they are polled.
            WaitFor(() => Text("tsrlblCurrentStatus") == "就绪" && Enabled("tsrbtnConnection"));
        }

        [Fact]
        public void StatusLabelClick_TogglesTheShownUnit()
        {
            Connect(Memory);
            Click("tsrlblCurrentStatus");
            // The limits become 30 × 1.8 + 32 = 86 and -5 × 1.8 + 32 = 23.
            WaitFor(() => Get<PointPairList>("pplUpperLimit").Count > 0 && Get<PointPairList>("pplUpperLimit")[0].Y == 86);
            Assert.Equal(23, Get<double>("dLowThresholdValue"));
            Assert.Equal(70.7, Get<PointPairList>("pplTemperature")[0].Y);
            Assert.True(Ui(() => Grid.Columns[4].Visible && !Grid.Columns[3].Visible));
            WaitFor(() => Text("tsrlblCurrentStatus") == "温度单位：华氏度");

            // Two quick toggles: the second repaint waits for the first, so no point is doubled.
            Do(() => { Item("tsrlblCurrentStatus").PerformClick(); Item("tsrlblCurrentStatus").PerformClick(); });
            // This gives both queued repaints time to finish before the points are counted.
            System.Threading.Thread.Sleep(500);
            Shown();
            // There are still four points, each converted once: 31.2 → 88.16 → 88.2 and 20.4 →
            // 68.72 → 68.7.
            Assert.Equal(new[] { 70.7, 71.6, 88.2, 68.7 }, Get<PointPairList>("pplTemperature").Select(p => p.Y));
        }

        [Fact]
        public void Language_AppliesEnglishAndSavesIt()
        {
            Idle();
            System.Configuration.ApplicationSettingsBase settings = Settings();
            try
            {
                // The setting is saved, so it must be reset in finally or later tests would see
                // English text.
                Ui(() => settings["Lang"] = "en-US");
                Call("SetLanguage");
                Assert.Equal("Data Logger-T", Ui(() => Main.Text));
                Assert.Equal("Connect", Text("tsrbtnConnection"));
                Assert.Equal("High Temperature Alarm:", Text("lblHighTemperature"));
                // Reload reads the stored value back, which proves SetLanguage saved it.
                Ui(() => settings.Reload());
                Assert.Equal("en-US", Ui(() => settings["Lang"]));
            }
            finally
            {
                Ui(() => settings["Lang"] = "zh-CN");
                Call("SetLanguage");
            }
            Assert.Equal("连接", Text("tsrbtnConnection"));
        }

        private static System.Configuration.ApplicationSettingsBase Settings()
        {
            // The Settings class is internal, so it is reached by reflection.
            Type type = typeof(resize.frmTemperatureRecord).Assembly.GetType("resize.Properties.Settings");
            return (System.Configuration.ApplicationSettingsBase)type.GetProperty("Default").GetValue(null);
        }

        [Fact]
        public void Close_AsksFirst()
        {
            FormClosingEventArgs no = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Raise(Main, "OnFormClosing", no);
            Assert.Equal("将要关闭窗体，是否继续？", Answer(DialogResult.No));
            // No cancels the close and keeps the window open.
            Assert.True(no.Cancel);
            FormClosingEventArgs yes = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Raise(Main, "OnFormClosing", yes);
            Answer(DialogResult.Yes);
            Assert.False(yes.Cancel);
        }
    }
}
