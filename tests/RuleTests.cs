/*
 * Checks the rules behind the app's jobs by driving its form through the helpers imported from App
 * and JobTests: controls and private fields are reached by name, so the tests depend on those
 * names. Some tests open downloads built with Raw; others plug in the Memory text, or an edited
 * copy of it, as the connected logger. Each test then asserts on shown rows, the answered message,
 * or field values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static TemperatureRecorder.Tests.App;
using static TemperatureRecorder.Tests.JobTests;

namespace TemperatureRecorder.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Start of every built group; with a period of 60, reading n falls n minutes later.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 5, 1, 10, 0, 0);

        [Fact]
        public void Decoding_NegativeAndSplitReadings_HeadsOverSeveralPackets_AndAMismatchedHead()
        {
            // Group 0 starts at an odd address, so its 31st reading has its low byte at the end
            // of the first data packet and its high byte at the start of the next.
            short[] first = Enumerable.Repeat((short)200, 30).Concat(new short[] { -123, -200 }).ToArray();
            List<Raw.Head> groups = new List<Raw.Head> { Raw.Group(0, Day, 60, first) };
            for (int i = 1; i < 7; i++)
            {
                // At i = 5 the head carries index 9 instead of 5; this is the mismatched head.
                groups.Add(Raw.Group(i == 5 ? 9 : i, Day.AddDays(i), 60, (short)(i * 10)));
            }
            // A skip of 1 puts group 0 at 0x2001, so its 32 readings fill memory bytes 1 to 64;
            // the first data packet holds bytes 0 to 61, which splits reading 31 across bytes 61
            // and 62. The seven heads span the header, which holds two, and two head packets,
            // which hold four and one.
            Open("decoding", Raw.Download(1, groups.ToArray()));

            // Readings are tenths: -123 shows as -12.3, and row 31 is 30 minutes after 10:00.
            Assert.Equal(new object[] { 31, "2026-05-01", "10:30:00", -12.3, 9.9 }, Rows[30]);
            Assert.Equal(new object[] { 32, "2026-05-01", "10:31:00", -20.0, -4.0 }, Rows[31]);
            DataTableCollection tables = Get<DataSet>("dsRecordSet").Tables;
            Assert.Equal(6, tables.Count);
            // Seven groups give six tables: the group whose head says 9 is missing, so the first
            // readings run 20.0, 1, 2, 3, 4, 6.
            Assert.Equal(new[] { 20.0, 1, 2, 3, 4, 6 }, Ui(() => tables.Cast<DataTable>().Select(t => (double)t.Rows[0][3]).ToArray()));
        }

        [Fact]
        public void SavedFileThatDoesNotParse_Throws()
        {
            Directory.CreateDirectory(Storage);
            // A field that is not a number makes the open throw FormatException.
            File.WriteAllText(Path.Combine(Storage, "letters.bribevik"), "0,72,x,");
            // A line with too few fields makes the open throw ArgumentOutOfRangeException.
            File.WriteAllText(Path.Combine(Storage, "short.bribevik"), "0,72,1,");
            Open("good", Raw.Download(Raw.Group(0, Day, 60, 100)));
            Assert.Throws<FormatException>(() => DoubleClick("letters"));
            Assert.Throws<ArgumentOutOfRangeException>(() => DoubleClick("short"));
        }

        [Fact]
        public void Watchdog_WaitsWhileDataFlows_AndResendsAfterSilence()
        {
            Idle();
            Plug(Memory);
            // Connect again while the watchdog of an earlier Connect runs: that one is stopped.
            System.Timers.Timer earlier = new System.Timers.Timer(5000);
            earlier.Start();
            Set("tmrConnectionTimeOut", earlier);
            Click("tsrbtnConnection");
            // Connect stops a watchdog that is already running before it arms its own.
            Assert.False(earlier.Enabled);
            Shown();
            Idle();

            Ui(() =>
            {
                // As Connect leaves it: bar shown, counters reset, watchdog armed; 3 bytes came.
                Item("tsrprgTransmission").Visible = true;
                Set("iSheetNum", 0);
                Set("iCurrentSheet", 0);
                Set("bConnectionCommmand", true);
                Set("tmrConnectionTimeOut", new System.Timers.Timer());
                Set("countBuff", 0);
                Get<List<byte>>("listReceiveData").AddRange(new byte[] { 1, 2, 3 });
            });
            // Three bytes have arrived since countBuff was last set, so the watchdog only records
            // the count and keeps the received data.
            Call("tmrConnectionTimeOut_Elapsed", null, null);
            Assert.Equal(3, Get<int>("countBuff"));
            Assert.Equal(3, Get<List<byte>>("listReceiveData").Count);

            // No new bytes since the last tick, so the watchdog resends; the download then
            // finishes and its first reading is 21.5.
            Call("tmrConnectionTimeOut_Elapsed", null, null);
            Shown();
            Assert.Equal(21.5, Rows[0][3]);
        }

        [Fact]
        public void ShownUnitDiffersFromTheLoggers_LimitsAreConverted()
        {
            Connect(Memory.Replace("high 30.0", "high 86.0").Replace("low -5.0", "low 23.0").Replace("unit C", "unit F"));
            WaitFor(() => Text("tsrlblCurrentStatus") == "温度单位：华氏度");
            // The limits stay in ℉ while the logger's unit is shown.
            Assert.Equal(new[] { 86.0, 23.0 }, new[] { Get<double>("dHighThresholdValue"), Get<double>("dLowThresholdValue") });
            Click("tsrlblCurrentStatus");
            // Clicking the status converts them to ℃: (86 - 32) × 5 / 9 = 30 and (23 - 32) × 5 / 9
            // = -5.
            Assert.Equal(new[] { 30.0, -5.0 }, new[] { Get<double>("dHighThresholdValue"), Get<double>("dLowThresholdValue") });

            // After Stop, the Settings panel still shows the logger's limits in its own unit.
            Click("tsrbtnStop");
            Click("tsrbtnConfiguration");
            Assert.Equal(new[] { "℉", "86", "23" }, new[] { Text("cmbTemperature"), Text("txtHighAlarm"), Text("txtLowAlarm") });
        }

        [Fact]
        public void Search_MatchesFirstAndLastDayOfAGroup_NotADayOutside()
        {
            Connect(Memory);
            Click("tsrbtnSearch");
            // December 2 and 3 each match one record, while December 4 matches none and leaves the
            // not-found answer.
            Assert.Equal(new[] { 1, 1, 0 }, new[] { 2, 3, 4 }.Select(day => Search(new DateTime(2026, 12, day))).ToArray());
            Assert.Equal("记录中未找到符合条件的数据，请重新查询。", Answer());
        }

        private static int Search(DateTime day)
        {
            Ui(() => Get<DateTimePicker>("dtpSearch").Value = day);
            Do(() => Get<Button>("btnSearchTable").PerformClick());
            return Ui(() => Get<ListBox>("lstResult").Items.Count);
        }

        [Fact]
        public void SettingsBoxes_RefuseLettersAndValuesOutOfRange()
        {
            Settings(0);
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            Raise(Get<TextBox>("txtHighAlarm"), "OnKeyPress", letter);
            Assert.Equal("只能输入数字", Answer());
            Assert.True(letter.Handled);

            Type("txtHighAlarm", "81");
            // 81 is above the ℃ range, so the box is emptied.
            Assert.Equal("只能输入-30~80范围的数字，至多1位小数", Answer());
            Assert.Equal("", Text("txtHighAlarm"));

            Ui(() => Get<ComboBox>("cmbTemperature").SelectedIndex = 1);
            Type("txtLowAlarm", "-23");
            // In ℉ the range becomes -22 to 176, matching -30 and 80 ℃, so -23 is refused and 176
            // is kept.
            Assert.Equal("只能输入-22~176范围的数字，至多1位小数", Answer());
            Type("txtHighAlarm", "176");
            Assert.Equal(176, Get<double>("dSetHighThreshold"));
        }

        [Fact]
        public void Configure_RefusesAMissingField_HighBelowLow_AndAnIntervalBelowTwo()
        {
            Settings(0);
            Type("txtInterval", "1");
            // The interval is checked only on validation; a value of 1 is below the minimum of 2
            // and is cleared.
            Raise(Get<TextBox>("txtInterval"), "OnValidated", EventArgs.Empty);
            Assert.Equal("只能输入2~65535的正整数", Answer());
            Assert.Equal("", Text("txtInterval"));

            Type("txtHighAlarm", "10");
            Type("txtLowAlarm", "20");
            // The interval box is still empty, so configuring stops with the ask-for-all-fields
            // answer.
            Do(() => Get<Button>("btnConfiguration").PerformClick());
            Assert.Equal("设置所有参数", Answer());
            Type("txtInterval", "60");
            Do(() => Get<Button>("btnConfiguration").PerformClick());
            // A high limit below the low limit clears both limit boxes.
            Assert.Equal("温度上限值不能小于温度下限值，请检查后重新输入。", Answer());
            Assert.Equal("", Text("txtHighAlarm") + Text("txtLowAlarm"));
        }

        [Fact]
        public void Configure_SendsUnitAndLimits_AndReportsAFullStorage()
        {
            Settings(1);
            Type("txtHighAlarm", "176");
            Type("txtLowAlarm", "-22");
            Type("txtInterval", "2");
            // With the stop address set to 131072, configuring still sends the settings and then
            // reports a full storage.
            Set("uiStopAddress", 131072u);
            Do(() => Get<Button>("btnConfiguration").PerformClick());
            Assert.Equal("存储区满，请考虑是否清除仪器数据", Answer());
            // The logger's memory file receives the limits with one decimal place and the unit as
            // F.
            string memory = File.ReadAllText(MemoryFile);
            Assert.Contains("high 176.0", memory);
            Assert.Contains("low -22.0", memory);
            Assert.Contains("unit F", memory);
        }

        /// <summary>
        /// Opens the Settings panel for a plugged-in logger, with the unit chosen (0 ℃, 1 ℉).
        /// </summary>
        private static void Settings(int unit)
        {
            Idle();
            Plug(Memory);
            Click("tsrbtnConfiguration");
            // Index 0 selects ℃ and index 1 selects ℉; the limit ranges the boxes accept follow
            // this choice.
            Ui(() => Get<ComboBox>("cmbTemperature").SelectedIndex = unit);
        }
    }
}
