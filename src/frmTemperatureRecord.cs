/*
 * Runs the main window of a USB HID temperature logger. It asks the device for its records, turns
 * the received 65-byte packets into one DataTable per recorded group, and shows the chosen group
 * both as a grid and as a ZedGraph curve. It can also save, export or reopen the raw bytes. A
 * transfer starts when Connect sends 'R'; each report is appended to listReceiveData, and
 * ParsePacket0 reads the first packet to set the expected packet count as the progress bar's
 * Maximum. When the bar is full and hidden, tsrprgTransmission_VisibleChanged runs ProtocolParse,
 * binds the grid, starts the StatusUpdate loop and queues PaintCurve. Opening a saved file fills
 * the same list and calls ParseHeader, then flips the bar's visibility to run that same path. The
 * fields here are shared without locks by the UI thread, the status thread, thread-pool painters
 * and timer callbacks.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ADOX;
using UsbLibrary;

using ZedGraph;

#endregion Using Directives

namespace resize
{
    #region Using Directives

    using System.Data;
    using System.Runtime.InteropServices;
    using System.Timers;

    #endregion Using Directives

    public partial class frmTemperatureRecord : System.Windows.Forms.Form
    {
        #region Field Region

        /// <summary>
        /// Saved downloads (*.bribevik) live in this folder under the user's roaming application
        /// data.
        /// </summary>
        private string strRawPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\BRIBEVIK\\src";

        /// <summary>
        /// Every byte received from the device, or read back from a saved file, in arrival order.
        /// ProtocolParse reads it as consecutive 65-byte packets and then clears it, and the
        /// watchdog compares its Count between ticks.
        /// </summary>
        private List<byte> listReceiveData = new List<byte>();

        /// <summary>
        /// Holds one DataTable per recorded group, built by ProtocolParse, so table i is group i.
        /// The grid, the curve, the status loop, the search and both exports index into it with
        /// iCurrentSheet or with a loop up to iSheetNum.
        /// </summary>
        private DataSet dsRecordSet = new DataSet();

        /// <summary>
        /// Holds the points of the shown group in the shown unit, with x as an XDate built from the
        /// row's date and time. The curve created in ZGC_Initalize keeps this list object, so
        /// PaintCurve only clears and refills it.
        /// </summary>
        private PointPairList pplTemperature = new PointPairList();

        /// <summary>
        /// Holds one point per row at dHighThresholdValue, which draws a flat line across the whole
        /// time range of the group.
        /// </summary>
        private PointPairList pplUpperLimit = new PointPairList();

        /// <summary>
        /// Holds one point per row at dLowThresholdValue, drawn the same way as the upper limit.
        /// </summary>
        private PointPairList pplLowerLimit = new PointPairList();

        /// <summary>
        /// Holds the grid row whose tooltip dgvRecordGroup_CellClick is showing, or -1 for none.
        /// Clicking the same row a second time clears the tooltip and resets this to -1.
        /// </summary>
        private int iSelectedRowIndex = -1;

        /// <summary>
        /// Shows both alarm limits with their unit. PaintCurve fills it, and PaintCurve, the
        /// threshold toggle and the point-value handler add it to the pane's object list; any
        /// GraphObjList.Clear removes it again.
        /// </summary>
        private TextObj txbThreshold = new TextObj();

        /// <summary>
        /// True while the port reports the specified device as attached, set and cleared by the two
        /// specified-device handlers. Connect refuses to send while it is false, and StatusUpdate's
        /// exit status text depends on it.
        /// </summary>
        private bool bHidEnumeration;

        /// <summary>
        /// The attached device's output report length. Every command buffer is allocated at this
        /// size with the command letter at index 1, and a reply matches btSendData only if it has
        /// this same length.
        /// </summary>
        private int iHidPacketSize;

        /// <summary>
        /// Arms tsrprgTransmission_VisibleChanged. Connect and both file-open paths set it, and the
        /// handler clears it before doing anything, so later show and hide changes of the bar do no
        /// parsing.
        /// </summary>
        private bool bConnectionCommmand;

        /// <summary>
        /// Set by Connect and cleared by Stop. While it is set, StatusUpdate keeps Open, File List
        /// and Connect disabled on every pass.
        /// </summary>
        private bool bConnectionSuccessful;

        /// <summary>
        /// The output file name for Download (.mdb) or Export (.txt, renamed to .csv afterwards),
        /// built from the current date and time when the button is clicked.
        /// </summary>
        private string strMdbFileName;

        /// <summary>
        /// Holds either the 5 s watchdog made by Connect or the 3 s tooltip timer made by
        /// StatusUpdate. Both assign this one field, so Stop and Dispose calls act on whichever was
        /// assigned last.
        /// </summary>
        private System.Timers.Timer tmrConnectionTimeOut;

        /// <summary>
        /// The listReceiveData.Count seen at the previous watchdog tick. An equal count at the next
        /// tick means no bytes arrived during the interval.
        /// </summary>
        private int countBuff;

        /// <summary>
        /// The byte position inside a 65-byte packet. ParsePacket0 uses it while copying the first
        /// packet, and ProtocolParse uses it while walking packets and group heads.
        /// </summary>
        private int iPacketOffset;

        /// <summary>
        /// Counts packets received since the header parsed and drives the progress bar's Value.
        /// ParsePacket0 looks at incoming data only while this is 0.
        /// </summary>
        private int iPacketIndex;

        /// <summary>
        /// The number of recorded groups, read from header bytes 2 and 3 in little-endian order.
        /// </summary>
        private int iSheetNum;

        /// <summary>
        /// The number of packets ahead of the record data: packet 0 plus any further packets that
        /// hold group heads.
        /// </summary>
        private int iHeadNum;

        /// <summary>
        /// The number of record packets, each carrying 62 data bytes, rounded up from the recorded
        /// address range.
        /// </summary>
        private int iRecordNum;

        /// <summary>
        /// Heads plus records: the total number of 65-byte packets a transfer must deliver. It is
        /// also the progress bar's Maximum during a transfer.
        /// </summary>
        private int iPacketNum;

        /// <summary>
        /// The high alarm exactly as the header gives it, a signed 16-bit count of tenths in the
        /// recorded unit. Unit toggles always recompute from this value, so rounding errors do not
        /// add up.
        /// </summary>
        private short sHighThresholdValue;

        /// <summary>
        /// The low alarm in raw tenths, kept the same way as the high alarm.
        /// </summary>
        private short sLowThresholdValue;

        /// <summary>
        /// The low alarm in the unit now shown. PaintCurve draws it as a line and prints it in the
        /// threshold text, and the status-label toggle converts it.
        /// </summary>
        private double dLowThresholdValue;

        /// <summary>
        /// The high alarm in the unit now shown, handled the same way as the low alarm.
        /// </summary>
        private double dHighThresholdValue;

        /// <summary>
        /// The exclusive end address of the group being decoded: the next group's start address, or
        /// uiStopAddress for the last group.
        /// </summary>
        private uint uiEndAddress;

        /// <summary>
        /// The first data address of the group being decoded, taken from bytes 10 to 13 of its
        /// head.
        /// </summary>
        private uint uiStartAddress;

        /// <summary>
        /// The address just past the last recorded byte, from header bytes 24 to 27. Delete sets it
        /// to 0x2000, and the configuration reply compares it with 131072 to pick its message.
        /// </summary>
        private uint uiStopAddress;

        /// <summary>
        /// A copy of the last 'W' or 'C' command sent. ParsePacket0 accepts a reply only when it
        /// equals this buffer byte for byte. The buffer is allocated on device arrival, before
        /// either command can run.
        /// </summary>
        private byte[] btSendData;

        /// <summary>
        /// Set once a header with groups has parsed. While it is set, each arriving report
        /// increments iPacketIndex; it is cleared when the bar reaches its Maximum.
        /// </summary>
        private bool bParsePacket0Success;

        /// <summary>
        /// True shows Fahrenheit (grid column 4), false shows Celsius (column 3). The header sets
        /// it, and clicking the status label toggles it.
        /// </summary>
        private bool bRecordUnit;

        /// <summary>
        /// The unit the device recorded in, true when header byte 16 is 1. It does not change on
        /// toggling and decides how the raw thresholds are converted.
        /// </summary>
        private bool bRawUnit;

        /// <summary>
        /// The logging interval from header bytes 8 and 9. The configuration panel shows it until a
        /// configuration has succeeded.
        /// </summary>
        private ushort usCurrentPeriod;

        /// <summary>
        /// The table being built for the current group in ProtocolParse; each group gets a new
        /// instance.
        /// </summary>
        private DataTable dtRecordGroup;

        /// <summary>
        /// The index of the shown group in dsRecordSet. Switch wraps it to 0 after the last group,
        /// and list double-clicks set it by name.
        /// </summary>
        private int iCurrentSheet;

        /// <summary>
        /// A copy of all received bytes that ProtocolParse takes before clearing the list.
        /// RawDataSave writes this copy, so Save and Download store the last parsed transfer.
        /// </summary>
        private byte[] list2byteReceiveData;

        /// <summary>
        /// Keeps the StatusUpdate loop running. Connect's display step sets it, and Stop, file
        /// opens, UI_Initialise and form closing clear it.
        /// </summary>
        private bool bSheetStatus;

        // The StatusUpdate thread started last; an older one ends when it sees another here.
        private Thread thrStatus;

        /// <summary>
        /// The maximum of the shown group's column, written by the status thread and read by the
        /// delegate it invokes on the UI thread.
        /// </summary>
        private double dCurrentMax;

        /// <summary>
        /// The minimum, handled the same way as dCurrentMax.
        /// </summary>
        private double dCurrentMin;

        /// <summary>
        /// True from the moment a Switch or list double-click queues a repaint until PaintCurve
        /// finishes. While it is true, StatusUpdate does not re-enable the Switch button.
        /// </summary>
        private bool bPaintProcess;

        /// <summary>
        /// The folder picked for Download or Export. The database, the temporary text files and the
        /// CSV are all written there.
        /// </summary>
        private string strMdbPath;

        // The failure of the last Download or Export, which runs on a thread of its own.
        private Exception expExport;

        /// <summary>
        /// Set by the point-value handler when it draws a hover tooltip. While it is set,
        /// StatusUpdate starts the 3 s timer, whose callback clears the tooltip and resets the
        /// flag.
        /// </summary>
        private bool bMouseOnPoint;

        /// <summary>
        /// True while a saved file is shown, cleared by Stop. It keeps the device buttons disabled,
        /// keeps the side panel open when the device is unplugged, and puts the file name in the
        /// title.
        /// </summary>
        private bool bDataFileOpened;

        /// <summary>
        /// The opened file's name without its extension, used in the window title.
        /// </summary>
        private string strFileOpened;

        /// <summary>
        /// Set when a date search finds groups. A later double-click in the result list then
        /// highlights that day's rows; List All and Switch clear it.
        /// </summary>
        private bool bSearchSuccess;

        /// <summary>
        /// The high limit to send with 'W', taken from the text box by KeyUp after rounding to one
        /// decimal.
        /// </summary>
        private double dSetHighThreshold;

        /// <summary>
        /// The low limit to send with 'W', set the same way as the high limit.
        /// </summary>
        private double dSetLowThreshold;

        /// <summary>
        /// The interval to send with 'W', taken from the text box by KeyUp.
        /// </summary>
        private ushort usSetPeriod;

        /// <summary>
        /// Set once a 'W' reply matches. After that, the configuration panel keeps the user's
        /// entries instead of reloading them from the header.
        /// </summary>
        private bool bConfigurationSuccess;

        #endregion Field Region

        #region Constructor Region

        /// <summary>
        /// Only builds the controls; the USB port is tied to the window later, in OnHandleCreated.
        /// </summary>
        public frmTemperatureRecord()
        {
            InitializeComponent();
        }

        #endregion Constructor Region

        /// <summary>
        /// The HID port gets the window handle once it exists, so that device notifications arrive
        /// in WndProc below.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            usbHidDevice.RegisterHandle(Handle);
        }

        /// <summary>
        /// Every window message goes to the port first, which raises the arrival, removal and data
        /// events wired in InitializeComponent; normal processing follows.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            usbHidDevice.ParseMessages(ref m);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Any device arrival is handed to the port's presence check for the configured device.
        /// </summary>
        private void usbHidDevice_OnDeviceArrived(object sender, EventArgs e)
        {
            usbHidDevice.CheckDevicePresent();
        }

        /// <summary>
        /// Enables the device buttons and sizes the command buffer to the device's report length.
        /// btSendData must exist before Delete or Configuration copies a command into it.
        /// </summary>
        private void usbHidDevice_OnSpecifiedDeviceArrived(object sender, EventArgs e)
        {
            // 显示信息
            string strDescription = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                strDescription = "Ready";
            }
            else
            {
                strDescription = "就绪";
            }

            tsrlblCurrentStatus.Text = strDescription;
            bHidEnumeration = true;
            tsrlblTotalSheet.Visible = true;
            tsrlblCurrentSheet.Visible = true;

            tsrprgTransmission.Visible = true;
            tsrprgTransmission.Value = 0;
            tsrbtnConnection.Enabled = true;
            tsrbtnConfiguration.Enabled = true;
            tsrbtnDelete.Enabled = true;
            iHidPacketSize = usbHidDevice.SpecifiedDevice.OutputReportLength;
            btSendData = new byte[iHidPacketSize];
        }

        /// <summary>
        /// Arrivals and removals of other devices need no action; the specified-device handlers do
        /// the work.
        /// </summary>
        private void usbHidDevice_OnDeviceRemoved(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disables the device buttons and hides the transfer indicators. The side panel collapses
        /// unless a saved file is shown, since that data does not depend on the device.
        /// </summary>
        private void usbHidDevice_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
        {
            string strDescription = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                strDescription = "No device detected";
            }
            else
            {
                strDescription = "未检测到设备";
            }

            bHidEnumeration = false;
            if (!bDataFileOpened)
            {
                spcDataAndGraph.Panel1Collapsed = true;
            }
            tsrlblCurrentStatus.Text = strDescription;
            tsrprgTransmission.Visible = false;
            tsrlblTotalSheet.Visible = false;
            tsrlblCurrentSheet.Visible = false;
            tsrbtnConnection.Enabled = false;
            tsrbtnConfiguration.Enabled = false;
            tsrbtnDelete.Enabled = false;
        }

        private void usbHidDevice_OnDataSend(object sender, EventArgs e)
        {
        }

        #region Initialisation

        /// <summary>
        /// The order matters: CheckAllCtrls fills allCtrls before SetLanguage walks it, and the
        /// save folder is created before PaintTreeView lists it, because DirectoryInfo.GetFiles
        /// throws on a missing folder.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            CheckAllCtrls(this);
            SetLanguage();
            UI_Initialise();
            DirectoryInfo diRoot = new DirectoryInfo(strRawPath);
            if (!diRoot.Exists)
            {
                diRoot.Create();
            }
            PaintTreeView(tvwFileList, strRawPath);
            tvwFileList.Nodes[0].Expand();
            // Moving from -1 to 0 raises SelectedIndexChanged, which sets the ℃ unit labels and
            // empties the three configuration boxes.
            cmbTemperature.SelectedIndex = 0;
            // Builds the pane, the curves and the event hooks once; later code only refills the
            // point lists.
            ZGC_Initalize();
        }

        /// <summary>
        /// Returns the toolbar to the state with no data loaded; it is called at load and by Stop.
        /// Clearing bSheetStatus ends a running StatusUpdate loop, and Connect stays enabled at the
        /// end only when the device is attached.
        /// </summary>
        private void UI_Initialise()
        {
            if (!bHidEnumeration)
            {
                tsrbtnConnection.Enabled = false;
                tsrprgTransmission.Visible = false;
                tsrlblTotalSheet.Visible = false;
                tsrlblCurrentSheet.Visible = false;
                tsrbtnConfiguration.Enabled = false;
                tsrbtnDelete.Enabled = false;
            }
            else
            {
                tsrbtnConfiguration.Enabled = true;
                tsrbtnDelete.Enabled = true;
            }
            tsrbtnSave.Enabled = false;
            tsrbtnStop.Enabled = false;
            tsrbtnDownload.Enabled = false;
            tsrbtnExport.Enabled = false;
            tsrbtnDataList.Enabled = false;
            tsrbtnThreshold.Enabled = false;
            tsrbtnSearch.Enabled = false;
            tsrbtnSwitch.Enabled = false;
            tsrbtnFileList.Enabled = true;
            tvwFileList.Visible = false;
            tlpSearch.Visible = false;
            pnlConfiguration.Visible = false;
            dgvRecordGroup.Visible = false;
            spcDataAndGraph.Panel1Collapsed = true;
            bSheetStatus = false;
        }

        /// <summary>
        /// Builds the pane once. The three curve titles are the keys that
        /// tsrprgTransmission_VisibleChanged and tsrbtnThreshold_Click later use with
        /// CurveList[...]. Those methods build the same strings from the same language setting, so
        /// the texts must stay identical in all three places.
        /// </summary>
        private void ZGC_Initalize()
        {
            string title = "";
            string xTitle = "";
            string curveTitle = "";
            string highAlarm = "";
            string lowAlarm = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                title = "Temperature Record Curve";
                xTitle = "Time";
                curveTitle = "Temperature Record";
                highAlarm = "High Temperature Alarm";
                lowAlarm = "Low Temperature Alarm";
            }
            else
            {
                title = "温度记录曲线";
                xTitle = "时刻";
                curveTitle = "温度记录";
                highAlarm = "高温报警";
                lowAlarm = "低温报警";
            }

            // Stays hidden until a transfer or an opened file has data to show.
            zgcRecordCurve.Visible = false;
            GraphPane ghpPane = zgcRecordCurve.GraphPane;

            ghpPane.Title.Text = title;
            ghpPane.XAxis.Title.Text = xTitle;
            ghpPane.XAxis.Title.IsVisible = false;
            ghpPane.XAxis.Scale.IsUseTenPower = false;
            ghpPane.Title.FontSpec.FontColor = System.Drawing.Color.Green;
            ghpPane.YAxis.Title.FontSpec.FontColor = System.Drawing.Color.Green;
            ghpPane.Title.FontSpec.Size = 20;
            ghpPane.YAxis.Title.FontSpec.Size = 17;
            ghpPane.Margin.All = 10;

            ghpPane.Fill = new Fill(System.Drawing.Color.White, Color.FromArgb(0xff, 0xff, 0xd2), -135f);
            ghpPane.Chart.Fill = new Fill(System.Drawing.Color.White, Color.FromArgb(0xdc, 220, 0xff), -90);
            ghpPane.Border.IsVisible = false;
            ghpPane.IsFontsScaled = false;

            ghpPane.XAxis.MajorTic.IsOutside = false;
            ghpPane.XAxis.MinorTic.IsOutside = false;
            ghpPane.XAxis.MinorTic.IsInside = false;
            ghpPane.XAxis.MajorTic.IsOpposite = false;
            ghpPane.XAxis.MinorTic.IsOpposite = false;

            ghpPane.YAxis.MajorTic.IsOutside = false;
            ghpPane.YAxis.MinorTic.IsOutside = false;
            ghpPane.YAxis.MinorTic.IsInside = false;
            ghpPane.YAxis.MajorTic.IsOpposite = false;
            ghpPane.YAxis.MinorTic.IsOpposite = false;

            ghpPane.XAxis.MajorGrid.IsVisible = true;
            ghpPane.YAxis.MajorGrid.IsVisible = true;
            ghpPane.XAxis.MajorGrid.Color = System.Drawing.Color.Red;
            ghpPane.YAxis.MajorGrid.Color = System.Drawing.Color.Red;

            // With an ordinal date axis, points are spaced by their order in the list and labelled
            // from their XDate values, so gaps in time do not stretch the curve.
            ghpPane.XAxis.Type = AxisType.DateAsOrdinal;
            ghpPane.XAxis.Scale.Format = "HH:mm:ss\r\nyyyy-MM-dd";
            // The curves keep these list objects, which is why PaintCurve refills them instead of
            // adding new curves.
            LineItem linTemperature = ghpPane.AddCurve(curveTitle, pplTemperature, System.Drawing.Color.Red, SymbolType.Circle);
            LineItem linUpperLimit = ghpPane.AddCurve(highAlarm, pplUpperLimit, System.Drawing.Color.Gold, SymbolType.None);
            LineItem linLowerLimit = ghpPane.AddCurve(lowAlarm, pplLowerLimit, System.Drawing.Color.DarkBlue, SymbolType.HDash);

            linTemperature.Line.Width = 3;
            linTemperature.Symbol.Size = 4;
            linTemperature.Symbol.Fill = new Fill(System.Drawing.Color.Red);
            linUpperLimit.Line.Width = 2;
            linLowerLimit.Line.Width = 2;
            linUpperLimit.Line.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            linLowerLimit.Line.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot;
            linTemperature.Line.IsAntiAlias = true;

            // The legend and both limit lines stay hidden until data is shown, when the display
            // step turns them on.
            ghpPane.Legend.IsVisible = false;
            ghpPane.Legend.FontSpec.Size = 15;
            ghpPane.CurveList[lowAlarm].IsVisible = false;
            ghpPane.CurveList[highAlarm].IsVisible = false;

            zgcRecordCurve.IsAutoScrollRange = true;
            ghpPane.XAxis.Scale.MaxAuto = true;
            ghpPane.XAxis.Scale.MinAuto = true;
            ghpPane.YAxis.Scale.MaxAuto = true;
            ghpPane.YAxis.Scale.MinAuto = true;
            // Hovering a point raises PointValueEvent, handled below; that handler draws its own
            // tooltip objects and returns null instead of a text.
            zgcRecordCurve.IsShowPointValues = true;
            zgcRecordCurve.Refresh();
            zgcRecordCurve.PointValueEvent += new ZedGraphControl.PointValueHandler(zgcRecordCurve_PointValueEvent);
            zgcRecordCurve.ZoomEvent += new ZedGraphControl.ZoomEventHandler(zgcRecordCurve_ZoomEvent);
            zgcRecordCurve.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(zgcRecordCurve_ContextMenuBuilder);
        }

        /// <summary>
        /// Removes the items tagged set_default, unzoom and show_val, then, unless English is
        /// chosen, replaces the remaining texts by item name. Each removal loop stops right after
        /// the match it removed from the collection it is enumerating.
        /// </summary>
        private void zgcRecordCurve_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            foreach (ToolStripMenuItem a in menuStrip.Items)
            {
                if ((string)a.Tag == "set_default")
                {
                    menuStrip.Items.Remove(a);
                    a.Visible = false;
                    break;
                }
            }
            foreach (ToolStripMenuItem a in menuStrip.Items)
            {
                if ((string)a.Tag == "unzoom")
                {
                    menuStrip.Items.Remove(a);
                    a.Visible = false;
                    break;
                }
            }
            foreach (ToolStripMenuItem a in menuStrip.Items)
            {
                if ((string)a.Tag == "show_val")
                {
                    menuStrip.Items.Remove(a);
                    a.Visible = false;
                    break;
                }
            }
            // In English the library's own menu texts stay as they are.
            if (Properties.Settings.Default.Lang == "en-US")
                return;
            foreach (ToolStripMenuItem a in menuStrip.Items)
            {
                switch (a.Name)
                {
                    case "copied_to_clip":
                        a.Text = "复制到剪贴板";
                        break;

                    case "copy":
                        a.Text = "复制";
                        break;

                    case "page_setup":
                        a.Text = "页面设置...";
                        break;

                    case "print":
                        a.Text = "打印...";
                        break;

                    case "save_as":
                        a.Text = "另存图表...";
                        break;

                    case "set_default":
                        a.Text = "恢复默认大小";
                        break;

                    case "show_val":
                        a.Text = "显示节点数值";
                        break;

                    case "title_def":
                        a.Text = "标题";
                        break;

                    case "undo_all":
                        a.Text = "还原缩放/移动";
                        break;

                    case "unpan":
                        a.Text = "还原移动";
                        break;

                    case "unzoom":
                        a.Text = "还原缩放";
                        break;

                    case "x_title_def":
                        a.Text = "X 轴";
                        break;

                    case "y_title_def":
                        a.Text = "Y 轴";
                        break;
                }
            }
        }

        /// <summary>
        /// Any zoom or pan removes all graph objects, both the hover or click tooltips and the
        /// threshold text, since these are positioned for the old view.
        /// </summary>
        private void zgcRecordCurve_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            zgcRecordCurve.GraphPane.GraphObjList.Clear();
        }

        //paint the directory
        //添加目录
        private void PaintTreeView(TreeView tvwNode, string strPath)
        {
            // Rebuilds the tree from scratch under one root that uses image 1. Each *.bribevik
            // file in the folder becomes a child node.
            string rootTitle = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                rootTitle = "Data Record";
            }
            else
            {
                rootTitle = "数据记录";
            }

            tvwNode.Nodes.Clear();
            TreeNode tndRoot = new TreeNode(rootTitle);
            tndRoot.ImageIndex = 1;
            tndRoot.SelectedImageIndex = 1;
            tvwNode.Nodes.Add(tndRoot);
            DirectoryInfo diRoot = new DirectoryInfo(strPath);
            foreach (FileInfo fi in diRoot.GetFiles("*.bribevik"))
            {
                // The node text is the file name without its extension. Opening and deleting
                // rebuild the path as folder + text + ".bribevik".
                string newName = fi.Name.Remove(fi.Name.LastIndexOf('.'));
                TreeNode tndFiles = new TreeNode(newName);
                tndRoot.Nodes.Add(tndFiles);
            }
            tvwNode.Nodes[0].Expand();
        }

        #endregion Initialisation

        #region UI Functions Process

        //side panle closed
        private void tsrbtnClose_Click(object sender, EventArgs e)
        {
            // Only collapses the panel. The child controls keep their visibility until the next
            // panel button picks one to show.
            spcDataAndGraph.Panel1Collapsed = true;
        }

        //A glance of saved data
        private void tsrbtnFileList_Click(object sender, EventArgs e)
        {
            // Shows the file tree and hides the other three panel views. It rereads the folder
            // each time, so files saved since the last look appear.
            string title = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                title = "File List";
            }
            else
            {
                title = "文件列表";
            }
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }

            tvwFileList.Visible = true;
            dgvRecordGroup.Visible = false;
            tlpSearch.Visible = false;
            pnlConfiguration.Visible = false;
            tsrlblPanel1Caption.Text = title;
            PaintTreeView(tvwFileList, strRawPath);
        }

        //device connection
        private void tsrbtnConnection_Click(object sender, EventArgs e)
        {
            // Starts a transfer: it resets the group counters, sends 'R' at index 1 of a zeroed
            // report-sized buffer, and arms the watchdog. It does nothing more than show a message
            // when the device is absent.
            string content = "";
            string title = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                content = "Please insert device";
                title = "Tips";
            }
            else
            {
                content = "请插入设备！";
                title = "提示";
            }

            // 设备未找到则退出
            if (!bHidEnumeration)
            {
                MessageBox.Show(content, title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A zero iSheetNum keeps the progress bar at 0 in OnDataRecieved until a header with
            // groups arrives.
            iSheetNum = 0;
            iCurrentSheet = 0;
            this.Cursor = Cursors.WaitCursor;
            tsrprgTransmission.Visible = true;

            byte[] Command = new byte[iHidPacketSize];
            Command[1] = (byte)'R';

            // bConnectionCommmand makes the bar's hide event parse the data, and
            // bConnectionSuccessful makes StatusUpdate keep Open, File List and Connect locked.
            bConnectionCommmand = true;
            bConnectionSuccessful = true;
            // This is the watchdog run by tmrConnectionTimeOut_Elapsed. countBuff starts at 0, so
            // a device that sends nothing within 5 s gets the command again. The watchdog of an
            // earlier Connect whose transfer is still running is stopped first.
            if (tmrConnectionTimeOut != null)
            {
                tmrConnectionTimeOut.Stop();
            }
            tmrConnectionTimeOut = new System.Timers.Timer();
            tmrConnectionTimeOut.Interval = 5000;
            tmrConnectionTimeOut.Elapsed += new ElapsedEventHandler(tmrConnectionTimeOut_Elapsed);
            tmrConnectionTimeOut.Start();
            countBuff = 0;
            usbHidDevice.SpecifiedDevice.SendData(Command);
        }

        //机器故障还原
        private void tmrConnectionTimeOut_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, since this System.Timers.Timer has no
            // synchronizing object. For example, a count of 130 at two ticks in a row means
            // nothing arrived, so everything received is dropped and 'R' is sent again; a count of
            // 195 just becomes the new reference.
            byte[] btSendCommand = new byte[iHidPacketSize];
            btSendCommand[1] = (byte)'R';
            if (listReceiveData.Count == countBuff)
            {
                // The received data, SendData and the progress bar are touched only on the UI
                // thread.
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    listReceiveData.Clear();
                    iPacketIndex = 0;
                    iPacketOffset = 0;
                    tsrprgTransmission.Value = 0;
                    countBuff = 0;
                    usbHidDevice.SpecifiedDevice.SendData(btSendCommand);
                }));
                return;
            }
            // Data is still flowing, so the count is kept for the next 5 s comparison.
            countBuff = listReceiveData.Count;
        }

        /// <summary>
        /// The port may raise this off the UI thread. The handler then re-enters itself through
        /// Invoke, and that second pass appends the report, lets ParsePacket0 inspect it, and
        /// counts it once a header has parsed.
        /// </summary>
        private void usbHidDevice_OnDataRecieved(object sender, DataRecievedEventArgs args)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    try
                    {
                        this.Invoke(new DataRecievedEventHandler(usbHidDevice_OnDataRecieved), new object[] { sender, args });
                    }
                    catch (Exception exp)
                    {
                        Console.WriteLine(exp.ToString());
                    }
                }
                else
                {
                    // ParsePacket0 copies from offset 0, so the offset is reset before each
                    // report.
                    iPacketOffset = 0;
                    foreach (byte btBuff in args.data)
                    {
                        listReceiveData.Add(btBuff);
                    }
                    ParsePacket0();

                    // 处理第一个猪数据包，其作为后续数据包的数目依据
                    if (bParsePacket0Success)
                    {
                        // The header packet itself is counted, so after iPacketNum reports
                        // iPacketIndex equals iPacketNum, which is the bar's Maximum.
                        iPacketIndex++;
                    }
                }
            }
            finally
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    // Before a header with groups arrives the bar stays at 0. After a header with
                    // zero groups, Maximum is 0 as well, so the completion test below passes at
                    // once and the 'No records' path runs.
                    if (iSheetNum == 0)
                    {
                        tsrprgTransmission.Value = 0;
                    }
                    else
                    {
                        tsrprgTransmission.Value = iPacketIndex;
                    }

                    // A full bar marks the end of the transfer: the watchdog stops and the bar
                    // hides. Hiding raises VisibleChanged, which does the parsing.
                    if (tsrprgTransmission.Value == tsrprgTransmission.Maximum)
                    {
                        bParsePacket0Success = false;
                        tmrConnectionTimeOut.Stop();
                        tmrConnectionTimeOut.Dispose();
                        tsrprgTransmission.Visible = false;
                    }
                }));
            }
        }

        /// <summary>
        /// Inspects only the first packet of a reply and dispatches on the letter at index 1: 'H'
        /// is a header, 'W' the echo of a configuration, 'C' the echo of a clear. Any exception is
        /// swallowed and leaves the fields as they were.
        /// </summary>
        private void ParsePacket0()
        {
            try
            {
                string string1 = "";
                string string2 = "";
                string string3 = "";
                string string4 = "";
                if (Properties.Settings.Default.Lang == "en-US")
                {
                    string1 = "Full storage, please clear the data in device memory";
                    string2 = "Tips";
                    string3 = "Setting successed, device memory will be full in {0}days {1}hours {2}minutes {3}seconds!";
                    string4 = "Delete successed";
                }
                else
                {
                    string1 = "存储区满，请考虑是否清除仪器数据";
                    string2 = "提示";
                    string3 = "设置成功，预计{0}天{1}小时{2}分钟{3}秒后存满！";
                    string4 = "删除成功";
                }

                // Later packets of a transfer arrive with iPacketIndex above 0 and are only
                // stored.
                if (iPacketIndex == 0)
                {
                    // Copies the whole list into one 65-byte row. A list longer than 65 bytes
                    // throws here, and the catch below ends the method.
                    byte[,] btHeadReceive = new byte[1, 65];
                    byte[] btCommandReceive = listReceiveData.ToArray();
                    foreach (byte btBuff in btCommandReceive)
                    {
                        btHeadReceive[iPacketIndex, iPacketOffset] = btBuff;
                        iPacketOffset++;
                    }

                    //处理头数据
                    if (btHeadReceive[iPacketIndex, 1] == (byte)'H')
                    {
                        // A little-endian 32-bit address: bytes 00 30 00 00 give 0x3000.
                        uiStopAddress = (uint)(btHeadReceive[0, 24] + (btHeadReceive[0, 25] << 8) + (btHeadReceive[0, 26] << 16) + (btHeadReceive[0, 27] << 24));
                        // Bytes 05 00 give 5 groups.
                        iSheetNum = btHeadReceive[0, 2] + (btHeadReceive[0, 3] << 8);
                        // With no groups there is nothing to fetch. bParsePacket0Success stays
                        // false, so iPacketIndex does not advance.
                        if (iSheetNum == 0)
                        {
                            tsrprgTransmission.Maximum = 0;
                            return;
                        }
                        // Signed tenths: bytes 2C 01 give 300, which is 30.0, and bytes 9C FF give
                        // -100, which is -10.0.
                        sHighThresholdValue = (short)(btHeadReceive[0, 4] + btHeadReceive[0, 5] * 256);
                        sLowThresholdValue = (short)(btHeadReceive[0, 6] + btHeadReceive[0, 7] * 256);
                        dLowThresholdValue = sLowThresholdValue / 10d;
                        dHighThresholdValue = sHighThresholdValue / 10d;
                        usCurrentPeriod = (ushort)(btHeadReceive[0, 8] + btHeadReceive[0, 9] * 256);
                        if (btHeadReceive[0, 16] == 1)
                        {
                            bRawUnit = true;
                            bRecordUnit = true;
                        }
                        else
                        {
                            bRawUnit = false;
                            bRecordUnit = false;
                        }
                        // Packet 0 holds two group heads and each later head packet holds four, so
                        // this is (iSheetNum + 1) / 4 + 1 in integer arithmetic. For example, 2
                        // groups give 1 packet, 5 give 2, and 7 give 3.
                        iHeadNum = (iSheetNum - 2 + 3) / 4 + 1;
                        // Rounds up by 62-byte packets: a stop address of 0x2000 + 130 gives (130
                        // + 61) / 62 = 3 packets, carrying 62, 62 and 6 bytes.
                        iRecordNum = (int)((uiStopAddress - 0x2000 + 61) / 62);
                        iPacketNum = iHeadNum + iRecordNum;
                        // The transfer counts as complete when iPacketIndex reaches this Maximum.
                        tsrprgTransmission.Maximum = iPacketNum;
                        bParsePacket0Success = true;
                    }
                    //处理配置返回值
                    else if (btHeadReceive[iPacketIndex, 1] == (byte)'W')
                    {
                        // SequenceEqual compares lengths too, so the echo must be exactly one
                        // report long and identical to the command that was sent.
                        if (btCommandReceive.SequenceEqual(btSendData))
                        {
                            bConfigurationSuccess = true;
                            // The message shown for this value says storage is full. uiStopAddress
                            // comes from the last header parsed, or is 0x2000 after a Delete.
                            if (uiStopAddress == 131072)
                            {
                                listReceiveData.Clear();
                                MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                listReceiveData.Clear();
                                // Each reading takes two addresses, so the remaining addresses
                                // divided by two, times the interval from command bytes 6 and 7,
                                // gives seconds. For example, a stop of 0x2000 and an interval of
                                // 60 give (131072 - 8192) × 60 / 2 = 3,686,400 s.
                                ulong lnSecond = (ulong)((131072 - uiStopAddress) * (btSendData[6] + btSendData[7] * 256)) / 2;
                                int iDay = 0;
                                int iSecond = 0;
                                string strTime = "";
                                iDay = (int)(lnSecond / 86400);
                                iSecond = (int)(lnSecond % 86400);
                                // Whole days are split off first, so the TimeSpan only holds the
                                // remainder. 3,686,400 s gives 42 days and 57,600 s, which is 16 h
                                // 0 min 0 s.
                                TimeSpan ts1 = new TimeSpan(0, 0, iSecond);
                                strTime = string.Format(string3, iDay, ts1.Hours, ts1.Minutes, ts1.Seconds);
                                MessageBox.Show(strTime, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    //处理数据删除返回数据
                    else if (btHeadReceive[iPacketIndex, 1] == (byte)'C')
                    {
                        // A clear counts as done only when the device echoes the 'C' command
                        // unchanged.
                        if (btCommandReceive.SequenceEqual(btSendData))
                        {
                            listReceiveData.Clear();
                            MessageBox.Show(string4, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This handler fires on every show or hide of the bar, but works only when
        /// bConnectionCommmand is armed. Zero groups with a hidden bar shows 'No records'; anything
        /// else is parsed and shown.
        /// </summary>
        private void tsrprgTransmission_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                string emptyData = "";
                string title1 = "";
                string listData = "";
                string hideLine = "";
                string lowAlarm = "";
                string highAlarm = "";
                if (Properties.Settings.Default.Lang == "en-US")
                {
                    emptyData = "No records";
                    title1 = "Tips";
                    listData = "Data List";
                    hideLine = "Hide Threshold Line";
                    lowAlarm = "Low Temperature Alarm";
                    highAlarm = "High Temperature Alarm";
                }
                else
                {
                    emptyData = "无数据记录";
                    title1 = "提示";
                    listData = "数据列表";
                    hideLine = "隐藏标线";
                    lowAlarm = "低温报警";
                    highAlarm = "高温报警";
                }
                if (bConnectionCommmand)
                {
                    bConnectionCommmand = false;
                    iPacketIndex = 0;
                    // Connect is disabled after an empty result, while Stop and Configuration stay
                    // usable.
                    if (iSheetNum == 0 && !tsrprgTransmission.Visible)
                    {
                        this.Cursor = Cursors.Arrow;
                        tsrbtnConnection.Enabled = false;
                        tsrbtnStop.Enabled = true;
                        tsrbtnConfiguration.Enabled = true;
                        listReceiveData.Clear();
                        MessageBox.Show(emptyData, title1, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Fills dsRecordSet from listReceiveData. If that fails, the table index
                        // on the next lines throws, and the outer catch skips the rest of the
                        // display set-up.
                        ProtocolParse();
                        picBackground.Visible = false;
                        spcDataAndGraph.Panel1Collapsed = false;
                        dgvRecordGroup.Visible = true;
                        zgcRecordCurve.Visible = true;
                        dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
                        // Date and time size to their content, and the other columns fill the
                        // remaining width.
                        dgvRecordGroup.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                        dgvRecordGroup.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                        // Sorting is turned off because other handlers map a row's Number to grid
                        // row Number - 1 and a curve point index to the same grid row; both need
                        // the grid in table order.
                        for (byte i = 0; i < dgvRecordGroup.Columns.Count; i++)
                        {
                            this.dgvRecordGroup.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        dgvRecordGroup.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvRecordGroup.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        // Both unit columns exist, and only the one for the shown unit is visible.
                        if (bRecordUnit)
                        {
                            dgvRecordGroup.Columns[3].Visible = false;
                            dgvRecordGroup.Columns[4].Visible = true;
                        }
                        else
                        {
                            dgvRecordGroup.Columns[3].Visible = true;
                            dgvRecordGroup.Columns[4].Visible = false;
                        }

                        // IsBackground lets the process end while the loop still runs. The new
                        // thread becomes thrStatus before it starts, so an older loop sees the
                        // change and exits.
                        thrStatus = new Thread(new ThreadStart(StatusUpdate));
                        thrStatus.IsBackground = true;
                        bSheetStatus = true;
                        thrStatus.Start();
                        this.Cursor = Cursors.Arrow;
                        tsrbtnSave.Enabled = true;
                        tsrbtnStop.Enabled = true;
                        tsrbtnDownload.Enabled = true;
                        tsrbtnExport.Enabled = true;
                        tsrbtnDataList.Enabled = true;
                        tsrbtnFileList.Enabled = true;
                        tsrbtnThreshold.Enabled = true;
                        tsrbtnSearch.Enabled = true;
                        if (bHidEnumeration)
                        {
                            tsrbtnDelete.Enabled = true;
                            tsrbtnConfiguration.Enabled = true;
                        }
                        else
                        {
                            tsrbtnDelete.Enabled = false;
                            tsrbtnConfiguration.Enabled = false;
                        }
                        iCurrentSheet = 0;
                        tsrbtnConnection.Enabled = false;
                        tvwFileList.Visible = false;
                        pnlConfiguration.Visible = false;
                        tsrlblPanel1Caption.Text = listData;
                        // The threshold toggle decides by comparing this text, and the limit lines
                        // are switched on just below, so the text must offer hiding.
                        tsrbtnThreshold.Text = hideLine;
                        zgcRecordCurve.GraphPane.Legend.IsVisible = true;
                        zgcRecordCurve.GraphPane.CurveList[lowAlarm].IsVisible = true;
                        zgcRecordCurve.GraphPane.CurveList[highAlarm].IsVisible = true;
                        // The pool thread rebuilds the points while the UI stays responsive;
                        // PaintCurve marshals its control updates back itself.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works in three passes: it cuts the stored bytes into 65-byte packets, collects each
        /// group's 14-byte head, and decodes each group's two-byte readings into a table. It needs
        /// iPacketNum, iSheetNum, iHeadNum and uiStopAddress already set by ParsePacket0 or
        /// ParseHeader.
        /// </summary>
        private void ProtocolParse()
        {
            try
            {
                string string1 = "";
                string string2 = "";
                string string3 = "";
                string string4 = "";
                string string5 = "";
                if (Properties.Settings.Default.Lang == "en-US")
                {
                    string1 = "Number";
                    string2 = "Date";
                    string3 = "Time";
                    string4 = "Temperature(℃)";
                    string5 = "Temperature(℉)";
                }
                else
                {
                    string1 = "序号";
                    string2 = "日期";
                    string3 = "时间";
                    string4 = "温度(℃)";
                    string5 = "温度(℉)";
                }
                // Earlier tables are dropped, so each transfer or file replaces the previous data
                // completely.
                dsRecordSet.Tables.Clear();
                byte[] btRecieve = listReceiveData.ToArray();
                byte[,] btAllPacket = new byte[iPacketNum, 65];
                iPacketIndex = 0;

                while (iPacketIndex < iPacketNum)
                {
                    iPacketOffset = 0;
                    while (iPacketOffset < 65)
                    {
                        // The received packets lie back to back, 65 bytes each, so byte o of
                        // packet p sits at p * 65 + o. Fewer than iPacketNum * 65 bytes throws
                        // here, and the catch then leaves dsRecordSet without tables.
                        btAllPacket[iPacketIndex, iPacketOffset] = btRecieve[iPacketIndex * 65 + iPacketOffset];
                        iPacketOffset++;
                    }
                    iPacketIndex++;
                }

                byte[,] btSheetHead = new byte[iSheetNum, 14];
                byte i = 0;
                int j = 0;
                int k = 0;
                iPacketIndex = 0;
                // Heads begin at offset 33 of packet 0 and are 16 bytes apart: a 'T' marker, one
                // skipped byte, then the 14 copied bytes. Offset 49 plus 16 is 65, which wraps to
                // offset 1 of the next packet, so later packets hold heads at 1, 17, 33 and 49.
                iPacketOffset = 33;
                while (k < iSheetNum)
                {
                    // A slot without 'T' leaves the offset where it is while k still counts, so
                    // the heads after it stay all zero in btSheetHead.
                    if (btAllPacket[iPacketIndex, iPacketOffset] == (byte)'T')
                    {
                        while (i < 14)
                        {
                            btSheetHead[j, i] = btAllPacket[iPacketIndex, iPacketOffset + i + 2];
                            i++;
                        }
                        j++;
                        i = 0;
                        iPacketOffset = iPacketOffset + 16;
                        if (iPacketOffset == 65)
                        {
                            iPacketOffset = 1;
                            iPacketIndex++;
                        }
                    }
                    k++;
                }

                k = 0;
                while (k < iSheetNum)
                {
                    // A head is used only when its 16-bit index in bytes 0 and 1 equals its
                    // position; an all-zero head passes only at position 0.
                    if (k == (btSheetHead[k, 0] + btSheetHead[k, 1] * 256))
                    {
                        dtRecordGroup = new DataTable();

                        dtRecordGroup.Columns.Add(string1, typeof(int));
                        dtRecordGroup.Columns.Add(string2, typeof(String));
                        dtRecordGroup.Columns.Add(string3, typeof(String));
                        dtRecordGroup.Columns.Add(string4, typeof(double));
                        dtRecordGroup.Columns.Add(string5, typeof(double));

                        // Bytes 2 to 7 hold year minus 2000, month, day, hour, minute and second.
                        // An impossible date throws, and the catch drops all data.
                        DateTime dtCurrent = new DateTime(btSheetHead[k, 2] + 2000, btSheetHead[k, 3], btSheetHead[k, 4], btSheetHead[k, 5], btSheetHead[k, 6], btSheetHead[k, 7]);
                        DateTime dtStart = dtCurrent;
                        // The gap between rows, added with AddSeconds below, so it counts seconds.
                        int period = btSheetHead[k, 8] + btSheetHead[k, 9] * 256;
                        uiStartAddress = (uint)(btSheetHead[k, 10] + (btSheetHead[k, 11] << 8) + (btSheetHead[k, 12] << 16) + (btSheetHead[k, 13] << 24));
                        if (k < iSheetNum - 1)
                        {
                            uiEndAddress = (uint)(btSheetHead[k + 1, 10] + (btSheetHead[k + 1, 11] << 8) + (btSheetHead[k + 1, 12] << 16) + (btSheetHead[k + 1, 13] << 24));
                        }
                        else
                        {
                            uiEndAddress = uiStopAddress;
                        }
                        int iNumber = 0;

                        // The loop's x++ together with the x = x + 1 inside steps two addresses
                        // per row. Address x sits in packet iHeadNum + (x - 0x2000) / 62 at offset
                        // (x - 0x2000) % 62 + 3, so 0x2000 + 61 is offset 64 of the first record
                        // packet and 0x2000 + 62 is offset 3 of the next one.
                        for (uint x = uiStartAddress; x < uiEndAddress; x++)
                        {
                            int iTemperature;
                            iTemperature = btAllPacket[iHeadNum + (x - 0x2000) / 62, (x - 0x2000) % 62 + 3];
                            x = x + 1;
                            iTemperature = iTemperature + btAllPacket[iHeadNum + (x - 0x2000) / 62, (x - 0x2000) % 62 + 3] * 256;
                            // Signed tenths: bytes F6 FF give -10, which is -1.0 ℃ and -10 × 1.8 /
                            // 10 + 32 = 30.2 ℉.
                            short sTemperature = (short)iTemperature;
                            double dCelsius = Math.Round((double)sTemperature / 10, 1);
                            double dFahrenheit = Math.Round(sTemperature * 1.8 / 10 + 32, 1);
                            iNumber++;
                            DataRow drInsert = dtRecordGroup.NewRow();
                            // Numbers start at 1 in each group, and the search highlight uses
                            // Number - 1 as the grid row.
                            drInsert[0] = iNumber;
                            drInsert[1] = dtCurrent.ToString("yyyy-MM-dd");
                            drInsert[2] = dtCurrent.ToString("HH:mm:ss");
                            drInsert[3] = dCelsius;
                            drInsert[4] = dFahrenheit;
                            dtCurrent = dtCurrent.AddSeconds(period);
                            dtRecordGroup.Rows.Add(drInsert);
                        }
                        // After the loop, dtCurrent is one period past the last reading, so the end
                        // time in the name is later than the last row's time. btnSearchTable_Click
                        // splits this name on "--" and cuts it at the last '_',
                        // lstResult_MouseDoubleClick matches it exactly, and Export2Access uses it
                        // as the Access table name. The format must stay in step with all three.
                        dtRecordGroup.TableName = string.Format("{0}_{1} -- {2}_{3}", dtStart.ToString("yyyy-MM-dd"), dtStart.ToString("HH:mm:ss"), dtCurrent.ToString("yyyy-MM-dd"), dtCurrent.ToString("HH:mm:ss"));
                        dsRecordSet.Tables.Add(dtRecordGroup);
                    }
                    k++;
                }
                iPacketIndex = 0;
                list2byteReceiveData = listReceiveData.ToArray();
                listReceiveData.Clear();
            }
            catch
            {
                // Data that does not parse is dropped too, so the next transfer starts empty.
                listReceiveData.Clear();
            }
        }

        //get extream value
        private void StatusUpdate()
        {
            // This loops without a pause while bSheetStatus is true. Each pass recomputes the
            // shown group's max and min and pushes them to the status bar with Invoke, which waits
            // for the UI thread. Clearing bSheetStatus (through Stop, opening a file or closing
            // the form) or starting a newer loop ends the loop and restores Open and File List. An
            // exception ends the thread without that restore.
            String strMaxFahrenheit = "";
            // The aggregate expressions name the columns in brackets, so these texts must match
            // the column names ProtocolParse gives in the same language.
            String strMinFahrenheit = "";
            String strMaxCelsius = "";
            String strMinCelsius = "";
            string string1 = "";
            string string2 = "";
            string string3 = "";
            string string4 = "";
            string string5 = "";
            string string6 = "";
            string string7 = "";
            string string8 = "";
            string string9 = "";
            string string10 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                strMaxFahrenheit = "Max([Temperature(℉)])";
                strMinFahrenheit = "Min([Temperature(℉)])";
                strMaxCelsius = "Max([Temperature(℃)])";
                strMinCelsius = "Min([Temperature(℃)])";
                string1 = "Temperature Unit:Fahrenheit";
                string2 = "Temperature Unit:Celsius";
                string3 = " Maximum：";
                string4 = "Minimum：";
                string5 = "Total Groups：";
                string6 = "Current Group：";
                string7 = " -- Data Logger-T";
                string8 = "Data Logger-T";
                string9 = "No device detected";
                string10 = "Ready";
            }
            else
            {
                strMaxFahrenheit = "Max([温度(℉)])";
                strMinFahrenheit = "Min([温度(℉)])";
                strMaxCelsius = "Max([温度(℃)])";
                strMinCelsius = "Min([温度(℃)])";
                string1 = "温度单位：华氏度";
                string2 = "温度单位：摄氏度";
                string3 = " 最大值：";
                string4 = "最小值：";
                string5 = "总组数：";
                string6 = "当前组：";
                string7 = " -- 温度记录仪";
                string8 = "温度记录仪";
                string9 = "未检测到设备";
                string10 = "就绪";
            }
            // The 3 s timer is stored in the same field as the Connect watchdog. It is started on
            // each pass while a hover tooltip is shown.
            tmrConnectionTimeOut = new System.Timers.Timer();
            tmrConnectionTimeOut.Interval = 3000;
            tmrConnectionTimeOut.Elapsed += new ElapsedEventHandler(tmrConnectionTimeOut_ClearGhpObj);

            try
            {
                while (bSheetStatus && thrStatus == Thread.CurrentThread)
                {
                    if (bMouseOnPoint)
                    {
                        tmrConnectionTimeOut.Start();
                    }

                    // Compute returns DBNull for a group with no rows; the cast then throws, and
                    // the catch ends the thread.
                    if (bRecordUnit)
                    {
                        dCurrentMax = (double)dsRecordSet.Tables[iCurrentSheet].Compute(strMaxFahrenheit, null);
                        dCurrentMin = (double)dsRecordSet.Tables[iCurrentSheet].Compute(strMinFahrenheit, null);
                    }
                    else
                    {
                        dCurrentMax = (double)dsRecordSet.Tables[iCurrentSheet].Compute(strMaxCelsius, null);
                        dCurrentMin = (double)dsRecordSet.Tables[iCurrentSheet].Compute(strMinCelsius, null);
                    }
                    // Invoke blocks until the UI thread runs the delegate, so the loop runs at the
                    // UI thread's pace.
                    this.Invoke(new MethodInvoker(delegate
                    {
                        if (bRecordUnit)
                        {
                            tsrlblCurrentStatus.Text = string1;
                        }
                        else
                        {
                            tsrlblCurrentStatus.Text = string2;
                        }

                        tsrlblStatistic.Text = string3 + dCurrentMax.ToString() + "， " + string4 + dCurrentMin.ToString();
                        tsrlblTotalSheet.Text = string5 + iSheetNum.ToString();
                        tsrlblCurrentSheet.Text = string6 + (iCurrentSheet + 1).ToString();
                        // Switch is offered only while the grid is shown, no repaint is pending
                        // and there is more than one group.
                        if (dgvRecordGroup.Visible)
                        {
                            if (!bPaintProcess && iSheetNum > 1)
                            {
                                tsrbtnSwitch.Enabled = true;
                            }
                        }
                        else
                        {
                            tsrbtnSwitch.Enabled = false;
                        }

                        // An opened file locks every device action as well as Open and File List.
                        // A live connection locks Open, File List and Connect.
                        if (bDataFileOpened)
                        {
                            tsrbtnOpen.Enabled = false;
                            tsrbtnFileList.Enabled = false;
                            tsrbtnConnection.Enabled = false;
                            tsrbtnDelete.Enabled = false;
                            tsrbtnConfiguration.Enabled = false;
                        }
                        if (bConnectionSuccessful)
                        {
                            tsrbtnOpen.Enabled = false;
                            tsrbtnFileList.Enabled = false;
                            tsrbtnConnection.Enabled = false;
                        }
                        if (bDataFileOpened)
                        {
                            this.Text = strFileOpened + string7;
                        }
                        else
                        {
                            this.Text = string8;
                        }
                    }));
                }
                //set default value when exit thr
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    tsrlblStatistic.Text = "";
                    if (!bHidEnumeration)
                    {
                        tsrlblCurrentStatus.Text = string9;
                    }
                    else
                    {
                        tsrlblCurrentStatus.Text = string10;
                    }

                    tsrlblTotalSheet.Text = string5;
                    tsrlblCurrentSheet.Text = string6;
                    tsrbtnOpen.Enabled = true;
                    tsrbtnFileList.Enabled = true;
                }));
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Runs on a timer thread every 3 s once started. It clears all graph objects only while a
        /// hover tooltip is flagged, then resets the flag.
        /// </summary>
        private void tmrConnectionTimeOut_ClearGhpObj(object sender, ElapsedEventArgs e)
        {
            if (bMouseOnPoint)
            {
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    zgcRecordCurve.GraphPane.GraphObjList.Clear();
                    zgcRecordCurve.Refresh();
                }));
                bMouseOnPoint = false;
            }
        }

        //Paint curve
        private static Object lockObject = new Object();

        /// <summary>
        /// Rebuilds the shown group's points in the shown unit and sets the title, the threshold
        /// text and the Y range. Control changes go through BeginInvoke or Invoke, while the point
        /// lists and pane settings change on the pool thread.
        /// </summary>
        private void PaintCurve(Object p)
        {
            string string1 = "";
            string string2 = "";
            string string3 = "";
            string string4 = "";
            string str5 = "";
            string str6 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Group";
                string2 = "Temperature Record Curve\r\n";
                string3 = "High Temperature Alarm:";
                string4 = "Low Temperature Alarm:";
                str5 = "Temperature(℉)";
                str6 = "Temperature(℃)";
            }
            else
            {
                string1 = "组";
                string2 = "温度记录曲线\r\n";
                string3 = "高温报警：";
                string4 = "低温报警：";
                str5 = "温度(℉)";
                str6 = "温度(℃)";
            }
            // A repaint queued while another runs (a quick unit toggle, a group switch) waits for
            // it, so the point lists are cleared and filled by one thread at a time.
            lock (lockObject)
            try
            {
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    tsrprgTransmission.Visible = true;
                    // Row indexes run from 0, so Maximum is the row count minus 1.
                    tsrprgTransmission.Maximum = dsRecordSet.Tables[iCurrentSheet].Rows.Count - 1;
                    //表格控件显示所有行
                    if (!bSearchSuccess)
                    {
                        dgvRecordGroup.ClearSelection();
                    }
                }));
                GraphPane ghpPane = zgcRecordCurve.GraphPane;
                // Groups are numbered from 1 in the title: iCurrentSheet 2 gives "#3" followed by
                // the group word.
                string strCurGrp = "#" + (iCurrentSheet + 1).ToString() + string1;
                ghpPane.Title.Text = string2 + strCurGrp;
                pplLowerLimit.Clear();
                pplUpperLimit.Clear();
                pplTemperature.Clear();
                DataTable dtCurGrp = dsRecordSet.Tables[iCurrentSheet];
                double dMin = double.MaxValue;
                double dMax = double.MinValue;
                MethodInvoker invokePos = null;
                for (int iRowIndex = 0; iRowIndex < dtCurGrp.Rows.Count; iRowIndex++)
                {
                    // The date and time columns written by ProtocolParse are joined again and
                    // parsed back into one DateTime.
                    DateTime dt = Convert.ToDateTime(dtCurGrp.Rows[iRowIndex][1].ToString() + " " + dtCurGrp.Rows[iRowIndex][2].ToString());
                    double x = new XDate(dt);
                    double y;
                    if (bRecordUnit)
                    {
                        y = (double)dtCurGrp.Rows[iRowIndex][4];
                    }
                    else
                    {
                        y = (double)dtCurGrp.Rows[iRowIndex][3];
                    }
                    // The delegate is created once and captures iRowIndex, so each Invoke reports
                    // the current row. Each Invoke waits for the UI thread.
                    if (invokePos == null) invokePos = delegate
                    {
                        this.tsrprgTransmission.Value = iRowIndex;
                    };
                    this.Invoke(invokePos);
                    // The limit lines get one point at every x of the data, so they span exactly
                    // the group's range.
                    pplUpperLimit.Add(x, dHighThresholdValue);
                    pplLowerLimit.Add(x, dLowThresholdValue);
                    pplTemperature.Add(x, y);
                    dMin = Math.Min(dMin, y);
                    dMax = Math.Max(dMax, y);
                }
                txbThreshold.Location.AlignH = AlignH.Right;
                txbThreshold.Location.AlignV = AlignV.Top;
                if (bRecordUnit)
                {
                    txbThreshold.Text = string3 + dHighThresholdValue.ToString() + "℉" + "\r\n" + string4 + dLowThresholdValue.ToString() + "℉";
                }
                else
                {
                    txbThreshold.Text = string3 + dHighThresholdValue.ToString() + "℃" + "\r\n" + string4 + dLowThresholdValue.ToString() + "℃";
                }
                txbThreshold.FontSpec.Size = 14;
                txbThreshold.Location.X = 0.95;
                txbThreshold.Location.Y = 0.06;
                txbThreshold.Location.CoordinateFrame = CoordType.PaneFraction;
                txbThreshold.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;

                // The Y range covers both limits and the data, with 5 degrees to spare. Limits of
                // 2.0 and 8.0 with data from 3.1 to 9.4 give a range of -3.0 to 14.4. dMin and dMax
                // are taken from the points just added, in the unit shown.
                ghpPane.YAxis.Scale.Min = dLowThresholdValue < dMin ? dLowThresholdValue - 5 : dMin - 5;
                ghpPane.YAxis.Scale.Max = dHighThresholdValue > dMax ? dHighThresholdValue + 5 : dMax + 5;
                // With the ordinal axis this starts the view at the first point, and the upper end
                // is left automatic.
                ghpPane.XAxis.Scale.Min = 0;
                ghpPane.XAxis.Scale.MaxAuto = true;
                ghpPane.XAxis.Scale.MajorStepAuto = true;
                ghpPane.GraphObjList.Add(txbThreshold);
                this.BeginInvoke(new MethodInvoker(
                        delegate
                        {
                            if (bRecordUnit)
                            {
                                ghpPane.YAxis.Title.Text = str5;
                            }
                            else
                            {
                                ghpPane.YAxis.Title.Text = str6;
                            }
                            // Scale calculation and drawing run on the UI thread after the points
                            // are complete.
                            zgcRecordCurve.AxisChange();
                            zgcRecordCurve.Refresh();
                            this.tsrprgTransmission.Visible = false;
                        }));
                // Lets StatusUpdate enable Switch again. An exception before this line leaves it
                // set.
                bPaintProcess = false;
            }
            catch
            {
            }
        }

        //switch data
        private void tsrbtnSwitch_Click(object sender, EventArgs e)
        {
            // Cycles through the groups: with 3 groups the index goes 0, 1, 2 and back to 0.
            iCurrentSheet++;
            if (iCurrentSheet == iSheetNum)
            {
                iCurrentSheet = 0;
            }
            // Tooltips belong to the previous group's points, so they are removed first.
            zgcRecordCurve.GraphPane.GraphObjList.Clear();
            dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
            // Switch stays off until PaintCurve clears bPaintProcess and StatusUpdate turns it
            // back on.
            tsrbtnSwitch.Enabled = false;
            bPaintProcess = true;
            bSearchSuccess = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve));
        }

        private void DataSourceSwitch()
        {
            this.Invoke(new MethodInvoker(delegate
            {
                dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
            }));
        }

        //A glance of record data
        private void tsrbtnDataList_Click(object sender, EventArgs e)
        {
            // Shows the grid of the current group and hides the other three panel views.
            string str = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                str = "Data List";
            }
            else
            {
                str = "数据列表";
            }
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }

            dgvRecordGroup.Visible = true;
            tvwFileList.Visible = false;
            tlpSearch.Visible = false;
            pnlConfiguration.Visible = false;
            tsrlblPanel1Caption.Text = str;
        }

        //download
        private void tsrbtnDownload_Click(object sender, EventArgs e)
        {
            // Asks for a folder, names the .mdb after the current date and time, and waits for
            // Export2Access on its own thread. Two downloads within the same second produce the
            // same file name.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Download Successed!";
                string2 = "Tips";
            }
            else
            {
                string1 = "下载成功！";
                string2 = "提示";
            }
            FolderBrowserDialog _FolderDlg = new FolderBrowserDialog();
            if (_FolderDlg.ShowDialog() == DialogResult.OK)
            {
                strMdbPath = _FolderDlg.SelectedPath;
            }
            else
            {
                return;//未选中任何文件
            }
            strMdbFileName = DateTime.Now.Date.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".mdb";
            Thread thrExport = new Thread(new ThreadStart(Export2Access));
            expExport = null;
            thrExport.Start();
            // Join keeps the UI waiting until the file is written, so the success message appears
            // only after the work is done, and only if it did not fail.
            thrExport.Join();
            if (expExport != null)
            {
                MessageBox.Show(expExport.Message, string2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Creates a Jet 4.0 database with ADOX. Each group is written to a text file i.txt in the
        /// chosen folder and imported into its own table with SELECT INTO through the Text driver.
        /// The text files are then deleted and the raw bytes saved as well.
        /// </summary>
        private void Export2Access()
        {
            Catalog cataC = new Catalog();

            String strConnect = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\{1};
                                   Jet OLEDB:Engine Type=5", strMdbPath, strMdbFileName);
            cataC.Create(strConnect);
            OleDbCommand cmd = new OleDbCommand();
            OleDbConnection OleConn = null;
            try
            {
                //create txt data table
                for (int i = 0; i < iSheetNum; i++)
                {
                    // Files named 0.txt, 1.txt and so on in the chosen folder; FileMode.Create
                    // replaces any file already there.
                    string strSheetCSV = i + ".txt";
                    string filePathCSV = Path.Combine(strMdbPath, strSheetCSV);
                    FileStream fsWriteCSV = new FileStream(filePathCSV, FileMode.Create);
                    StreamWriter swWriteCSV = new StreamWriter(fsWriteCSV, Encoding.Default);

                    int k = 0;
                    // Writes the column names comma-separated, with the last name ending the line
                    // instead of a comma.
                    for (; k < dsRecordSet.Tables[i].Columns.Count - 1; k++)
                    {
                        swWriteCSV.Write(dsRecordSet.Tables[i].Columns[k].ColumnName + ",");
                    }
                    swWriteCSV.WriteLine(dsRecordSet.Tables[i].Columns[k].ColumnName);

                    for (int iRowCount = 0; iRowCount < dsRecordSet.Tables[i].Rows.Count; iRowCount++)
                    {
                        string strSheetLineCSV;
                        //write each line
                        strSheetLineCSV = dsRecordSet.Tables[i].Rows[iRowCount][0].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][1].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][2].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][3].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][4].ToString();
                        swWriteCSV.WriteLine(strSheetLineCSV);
                    }
                    swWriteCSV.Close();
                }
                //access

                for (int i = 0; i < iSheetNum; i++)
                {
                    OleConn = new OleDbConnection(strConnect);
                    OleConn.Open();
                    cmd.Connection = OleConn;
                    // The Access table takes the group's name; the brackets are needed because the
                    // name contains spaces, dashes and colons.
                    string sql = string.Format("select * into [{0}] from [Text;Database={1}].[{2}]", dsRecordSet.Tables[i].TableName, strMdbPath, i + ".txt");
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                    OleConn.Close();
                    OleConn.Dispose();
                }

                for (int i = 0; i < iSheetNum; i++) // delete txt file after operations finished
                {
                    string strSheetCSV = i + ".txt";
                    string filePathCSV = Path.Combine(strMdbPath, strSheetCSV);
                    FileInfo fi = new FileInfo(filePathCSV);
                    fi.Delete();
                }
                // Keeps a .bribevik copy in the application folder, so a download also appears in
                // the file list.
                RawDataSave();
            }
            catch (Exception exp)
            {
                // Thrown on from this thread, it would end the program; the click handler shows
                // it after Join instead.
                expExport = exp;
            }
            finally
            {
                // Runs on success and on failure, releasing the ADOX connection and catalog COM
                // objects.
                Marshal.FinalReleaseComObject(cataC.ActiveConnection);
                Marshal.FinalReleaseComObject(cataC);
            }
        }

        //export csv
        private void tsrbtnExport_Click(object sender, EventArgs e)
        {
            // Writes all groups into one CSV in the chosen folder on a separate thread and waits
            // for it. The failure, if any, is shown instead of the success message.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Export Successed!";
                string2 = "Tips";
            }
            else
            {
                string1 = "导出成功！";
                string2 = "提示";
            }
            FolderBrowserDialog _FolderDlg = new FolderBrowserDialog();
            if (_FolderDlg.ShowDialog() == DialogResult.OK)
            {
                strMdbPath = _FolderDlg.SelectedPath;
            }
            else
            {
                return;//未选中任何文件
            }
            strMdbFileName = DateTime.Now.Date.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".txt";
            Thread thrExport = new Thread(new ThreadStart(Export2Excel));
            expExport = null;
            thrExport.Start();
            thrExport.Join();
            if (expExport != null)
            {
                MessageBox.Show(expExport.Message, string2, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Writes one header line, taken from the first group, then every row of every group. The
        /// file is written as .txt and renamed to .csv at the end.
        /// </summary>
        private void Export2Excel()
        {
            try
            {
                string strSheetCSV = strMdbFileName;
                string filePathCSV = Path.Combine(strMdbPath, strSheetCSV);
                FileStream fsWriteCSV = new FileStream(filePathCSV, FileMode.Create);
                StreamWriter swWriteCSV = new StreamWriter(fsWriteCSV, Encoding.Default);
                int k = 0;
                //write column header
                for (; k < dsRecordSet.Tables[0].Columns.Count - 1; k++)
                {
                    swWriteCSV.Write(dsRecordSet.Tables[0].Columns[k].ColumnName + ",");
                }
                swWriteCSV.WriteLine(dsRecordSet.Tables[0].Columns[k].ColumnName);

                // Numbers continue across groups: with groups of 120 and 80 rows, the second
                // group's rows are written as 121 to 200.
                int iLineCount = 0;
                for (int i = 0; i < iSheetNum; i++)
                {
                    for (int iRowCount = 0; iRowCount < dsRecordSet.Tables[i].Rows.Count; iRowCount++)
                    {
                        string strLine;
                        //write each line
                        strLine = ((int)dsRecordSet.Tables[i].Rows[iRowCount][0] + iLineCount).ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][1].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][2].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][3].ToString() + ","
                            + dsRecordSet.Tables[i].Rows[iRowCount][4].ToString();
                        swWriteCSV.WriteLine(strLine);
                    }
                    iLineCount += dsRecordSet.Tables[i].Rows.Count;
                }
                swWriteCSV.Close();
                // File.Move throws when a file with the new name already exists, and that failure
                // is shown by the click handler.
                string strNewName = Path.ChangeExtension(filePathCSV, "csv");
                System.IO.File.Move(filePathCSV, strNewName);
            }
            catch (Exception exp)
            {
                // Thrown on from this thread, it would end the program; the click handler shows
                // it after Join instead.
                expExport = exp;
            }
        }

        //Display textobject
        private void dgvRecordGroup_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Toggles a tooltip for the clicked row: an arrow from the point plus a text box, one
            // major Y step above the point or below it. Any earlier tooltip and the threshold text
            // are cleared first.
            string string1 = "";
            string string2 = "";
            string string3 = "";
            string string4 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Number:";
                string2 = "Date:";
                string3 = "Time:";
                string4 = "Temperature:";
            }
            else
            {
                string1 = "序号：";
                string2 = "日期：";
                string3 = "时间：";
                string4 = "温度值：";
            }
            GraphPane ghpPane = zgcRecordCurve.GraphPane;
            ghpPane.GraphObjList.Clear();
            if (iSelectedRowIndex != dgvRecordGroup.CurrentRow.Index) //Toggle Tooltip
            {
                iSelectedRowIndex = dgvRecordGroup.CurrentRow.Index;
                // The x position is the row's Number, matching the point's place on the ordinal
                // axis.
                double doInex = Convert.ToDouble(dgvRecordGroup.CurrentRow.Cells[0].Value);
                double doTemp;
                string strUnit;
                string strTemp;
                if (bRecordUnit)
                {
                    strUnit = "℉";
                    doTemp = Convert.ToDouble(dgvRecordGroup.CurrentRow.Cells[4].Value);
                    strTemp = dgvRecordGroup.CurrentRow.Cells[4].Value.ToString();
                }
                else
                {
                    strUnit = "℃";
                    doTemp = Convert.ToDouble(dgvRecordGroup.CurrentRow.Cells[3].Value);
                    strTemp = dgvRecordGroup.CurrentRow.Cells[3].Value.ToString();
                }
                // The tooltip goes above when there is room under the axis maximum. At 25.0 with a
                // step of 5 and a maximum of 30, 30 is not below 30, so it goes below, at 20.
                if (doTemp + ghpPane.YAxis.Scale.MajorStep < ghpPane.YAxis.Scale.Max)
                {
                    TextObj txbExtrPoint = new TextObj(string1 + dgvRecordGroup.CurrentRow.Cells[0].Value.ToString()
                        + "\r\n" + string2 + dgvRecordGroup.CurrentRow.Cells[1].Value.ToString()
                        + "\r\n" + string3 + dgvRecordGroup.CurrentRow.Cells[2].Value.ToString()
                        + "\r\n" + string4 + strTemp + strUnit, doInex, doTemp + ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                    txbExtrPoint.Location.AlignH = AlignH.Center;
                    txbExtrPoint.Location.AlignV = AlignV.Bottom;
                    txbExtrPoint.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                    txbExtrPoint.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90);
                    ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15, doInex, doTemp + ghpPane.YAxis.Scale.MajorStep, doInex, doTemp);
                    arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                    arrow.Line.Width = 2;
                    ghpPane.GraphObjList.Add(arrow);
                    ghpPane.GraphObjList.Add(txbExtrPoint);
                }
                else
                {
                    TextObj txbExtrPoint = new TextObj(string1 + dgvRecordGroup.CurrentRow.Cells[0].Value.ToString()
                        + "\r\n" + string2 + dgvRecordGroup.CurrentRow.Cells[1].Value.ToString()
                        + "\r\n" + string3 + dgvRecordGroup.CurrentRow.Cells[2].Value.ToString()
                        + "\r\n" + string4 + strTemp + strUnit, doInex, doTemp - ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                    txbExtrPoint.Location.AlignH = AlignH.Center;
                    txbExtrPoint.Location.AlignV = AlignV.Top;
                    txbExtrPoint.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                    txbExtrPoint.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90);
                    ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15, doInex, doTemp - ghpPane.YAxis.Scale.MajorStep, doInex, doTemp);
                    arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                    arrow.Line.Width = 2;
                    ghpPane.GraphObjList.Add(arrow);
                    ghpPane.GraphObjList.Add(txbExtrPoint);
                }
            }
            else
            {
                // A second click on the same row removes the tooltip and the selection.
                dgvRecordGroup.ClearSelection();
                iSelectedRowIndex = -1;
            }
            zgcRecordCurve.Refresh();
        }

        /// <summary>
        /// Handles hovering over a curve point. iPt is the point's index, which equals the grid row
        /// index because the grid is unsorted and the curve follows table order. A tooltip is drawn
        /// only when the point's Y equals that row's temperature, which picks out the data curve.
        /// </summary>
        private String zgcRecordCurve_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            string string1 = "";
            string string2 = "";
            string string3 = "";
            string string4 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Number:";
                string2 = "Date:";
                string3 = "Time:";
                string4 = "Temperature:";
            }
            else
            {
                string1 = "序号：";
                string2 = "日期：";
                string3 = "时间：";
                string4 = "温度值：";
            }
            PointPair ppPoint = curve[iPt];
            DataGridViewRow dgvRow = dgvRecordGroup.Rows[iPt];
            GraphPane ghpPane = zgcRecordCurve.GraphPane;
            // Hovering a limit-line point whose value equals an alarm puts the threshold text
            // back.
            if (ppPoint.Y == dHighThresholdValue)
                ghpPane.GraphObjList.Add(txbThreshold);
            if (ppPoint.Y == dLowThresholdValue)
                ghpPane.GraphObjList.Add(txbThreshold);
            if (bRecordUnit)
            {
                if (ppPoint.Y == (double)dgvRow.Cells[4].Value)
                {
                    // Arms the 3 s clear that StatusUpdate starts and
                    // tmrConnectionTimeOut_ClearGhpObj carries out.
                    bMouseOnPoint = true;
                    ghpPane.GraphObjList.Clear();
                    double doInex = Convert.ToDouble(dgvRow.Cells[0].Value);
                    double doTemp = Convert.ToDouble(dgvRow.Cells[4].Value);
                    if (doTemp + ghpPane.YAxis.Scale.MajorStep < ghpPane.YAxis.Scale.Max)
                    {
                        TextObj txbExtrPoint = new TextObj(string1 + dgvRow.Cells[0].Value.ToString()
                            + "\r\n" + string2 + dgvRow.Cells[1].Value.ToString()
                            + "\r\n" + string3 + dgvRow.Cells[2].Value.ToString()
                            + "\r\n" + string4 + dgvRow.Cells[4].Value.ToString() + "℉",
                            doInex, doTemp + ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txbExtrPoint.Location.AlignH = AlignH.Center;
                        txbExtrPoint.Location.AlignV = AlignV.Bottom;
                        txbExtrPoint.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txbExtrPoint.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15, doInex, doTemp + ghpPane.YAxis.Scale.MajorStep, doInex, doTemp);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txbExtrPoint);
                    }
                    else
                    {
                        TextObj txbExtrPoint = new TextObj(string1 + dgvRow.Cells[0].Value.ToString()
                            + "\r\n" + string2 + dgvRow.Cells[1].Value.ToString()
                            + "\r\n" + string3 + dgvRow.Cells[2].Value.ToString()
                            + "\r\n" + string4 + dgvRow.Cells[4].Value.ToString() + "℉",
                            doInex, doTemp - ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txbExtrPoint.Location.AlignH = AlignH.Center;
                        txbExtrPoint.Location.AlignV = AlignV.Top;
                        txbExtrPoint.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txbExtrPoint.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15, doInex, doTemp - ghpPane.YAxis.Scale.MajorStep, doInex, doTemp);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txbExtrPoint);
                    }
                }
            }
            else
            {
                if (ppPoint.Y == (double)dgvRow.Cells[3].Value)
                {
                    bMouseOnPoint = true;
                    ghpPane.GraphObjList.Clear();
                    double doInex = Convert.ToDouble(dgvRow.Cells[0].Value);
                    double doTemp = Convert.ToDouble(dgvRow.Cells[3].Value);
                    if (doTemp + ghpPane.YAxis.Scale.MajorStep < ghpPane.YAxis.Scale.Max)
                    {
                        TextObj txbExtrPoint = new TextObj(string1 + dgvRow.Cells[0].Value.ToString()
                            + "\r\n" + string2 + dgvRow.Cells[1].Value.ToString()
                            + "\r\n" + string3 + dgvRow.Cells[2].Value.ToString()
                            + "\r\n" + string4 + dgvRow.Cells[3].Value.ToString() + "℃",
                            doInex, doTemp + ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txbExtrPoint.Location.AlignH = AlignH.Center;
                        txbExtrPoint.Location.AlignV = AlignV.Bottom;
                        txbExtrPoint.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txbExtrPoint.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15, doInex, doTemp + ghpPane.YAxis.Scale.MajorStep, doInex, doTemp);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txbExtrPoint);
                    }
                    else
                    {
                        TextObj txbExtrPoint = new TextObj(string1 + dgvRow.Cells[0].Value.ToString()
                            + "\r\n" + string2 + dgvRow.Cells[1].Value.ToString()
                            + "\r\n" + string3 + dgvRow.Cells[2].Value.ToString()
                            + "\r\n" + string4 + dgvRow.Cells[3].Value.ToString() + "℃",
                            doInex, doTemp - ghpPane.YAxis.Scale.MajorStep, CoordType.AxisXYScale);
                        txbExtrPoint.Location.AlignH = AlignH.Center;
                        txbExtrPoint.Location.AlignV = AlignV.Top;
                        txbExtrPoint.FontSpec.StringAlignment = System.Drawing.StringAlignment.Near;
                        txbExtrPoint.FontSpec.Fill = new Fill(Color.White, Color.OrangeRed, 90);
                        ArrowObj arrow = new ArrowObj(Color.OrangeRed, 15, doInex, doTemp - ghpPane.YAxis.Scale.MajorStep, doInex, doTemp);
                        arrow.Location.CoordinateFrame = CoordType.AxisXYScale;
                        arrow.Line.Width = 2;
                        ghpPane.GraphObjList.Add(arrow);
                        ghpPane.GraphObjList.Add(txbExtrPoint);
                    }
                }
            }
            zgcRecordCurve.Refresh();
            return null;
        }

        //save data
        private void tsrbtnSave_Click(object sender, EventArgs e)
        {
            // Writes the raw copy on a separate thread and waits for it before confirming.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Save Successed!";
                string2 = "Tips";
            }
            else
            {
                string1 = "保存成功！";
                string2 = "提示";
            }
            Thread thrSave = new Thread(new ThreadStart(RawDataSave));
            thrSave.Start();
            thrSave.Join();
            MessageBox.Show(this, string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Writes each byte of the last parsed transfer as a decimal number followed by a comma:
        /// bytes 0, 72, 3 become "0,72,3,". The empty piece after the last comma is skipped when
        /// the file is read back.
        /// </summary>
        private void RawDataSave()
        {
            string strRawFileDate = DateTime.Now.Date.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".bribevik";
            string strRawFile = Path.Combine(strRawPath, strRawFileDate);
            FileStream fsWrite = new FileStream(strRawFile, FileMode.Create);
            StreamWriter swWrite = new StreamWriter(fsWrite, Encoding.Default);
            foreach (byte a in list2byteReceiveData)
            {
                swWrite.Write(a.ToString() + ",");
            }
            swWrite.Close();
        }

        //delet file
        private TreeNode tndSelected;

        /// <summary>
        /// Remembers the clicked node for delete and open. A file node gets the delete menu on its
        /// first click, and a right-click on the root does nothing more.
        /// </summary>
        private void tvwFileList_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            tndSelected = e.Node;
            if (e.Node.Level == 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    return;
                }
            }
            else
            {
                e.Node.ContextMenuStrip = cmsShortCut;
            }
        }

        /// <summary>
        /// Rebuilds the path from the node text. After confirmation it deletes the file and removes
        /// the node without rereading the folder.
        /// </summary>
        private void 删除文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Determine to delete data records?";
                string2 = "Query";
            }
            else
            {
                string1 = "确定删除该数据记录?";
                string2 = "询问";
            }
            string strRawFile = Path.Combine(strRawPath, tndSelected.Text + ".bribevik");
            DialogResult rlt = MessageBox.Show(string1, string2, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (rlt == DialogResult.Yes)
            {
                System.IO.File.Delete(strRawFile);
                tndSelected.Remove();
            }
        }

        //double click to open files
        private void tvwFileList_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The root node is ignored. Otherwise the status loop is stopped, the file's
            // comma-separated numbers are read back into listReceiveData, and the header is
            // parsed.
            if (tvwFileList.SelectedNode.Level == 0)
            {
                return;
            }

            if (bSheetStatus)
            {
                bSheetStatus = false;
            }

            bDataFileOpened = true;
            tsrlblTotalSheet.Visible = true;
            tsrlblCurrentSheet.Visible = true;
            listReceiveData.Clear();
            string strRawFile = Path.Combine(strRawPath, tndSelected.Text + ".bribevik");
            strFileOpened = tndSelected.Text;
            tsrprgTransmission.Visible = true;
            // Byte.Parse throws for a piece that is not a number from 0 to 255, and nothing here
            // catches it.
            StreamReader sRead = new StreamReader(strRawFile, Encoding.Default);
            string strFileString = sRead.ReadToEnd();
            sRead.Close();
            string[] str = strFileString.Split(',');
            tsrprgTransmission.Maximum = str.Length;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] != "")
                {
                    byte result = Byte.Parse(str[i], NumberStyles.Number);
                    listReceiveData.Add(result);
                }
                tsrprgTransmission.Value = i;
            }
            tsrprgTransmission.Visible = false;
            // The header must fill the first 65 bytes of the file.
            ParseHeader();
            iCurrentSheet = 0;
            bConnectionCommmand = true;
            // The bar was hidden just above, so this shows it again. With bConnectionCommmand
            // armed, the visibility change runs the same parse-and-show step as a finished
            // transfer.
            tsrprgTransmission.Visible = !tsrprgTransmission.Visible;
        }

        //open file
        private void tsrbtnOpen_Click(object sender, EventArgs e)
        {
            // Reads a .bribevik file from any folder, the same way as a double-click in the file
            // list. Here the bar is not hidden first, so the toggle may hide it; with zero groups
            // that leads to the 'No records' message.
            OpenFileDialog _FileDlg = new OpenFileDialog();
            _FileDlg.Filter = "JMY文件(*.bribevik)|*.bribevik";
            _FileDlg.Multiselect = false;
            if (_FileDlg.ShowDialog() == DialogResult.OK)
            {
                if (bSheetStatus)
                {
                    bSheetStatus = false;
                }

                bDataFileOpened = true;
                tsrlblTotalSheet.Visible = true;
                tsrlblCurrentSheet.Visible = true;
                listReceiveData.Clear();
                strFileOpened = Path.GetFileNameWithoutExtension(_FileDlg.FileName);
                StreamReader sRead = new StreamReader(_FileDlg.FileName, Encoding.Default);
                string strFileString = sRead.ReadToEnd();
                sRead.Close();
                string[] str = strFileString.Split(',');
                tsrprgTransmission.Maximum = str.Length;
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] != "")
                    {
                        byte result = Byte.Parse(str[i], NumberStyles.Number);
                        listReceiveData.Add(result);
                    }
                    tsrprgTransmission.Value = i;
                }
                ParseHeader();
                iCurrentSheet = 0;
                bConnectionCommmand = true;
                tsrprgTransmission.Visible = !tsrprgTransmission.Visible;
            }
        }

        /// <summary>
        /// Reads the header from the first 65 stored bytes at the same offsets as ParsePacket0
        /// uses. It skips the interval bytes, so usCurrentPeriod keeps its earlier value. A first
        /// packet without 'H' leaves all fields unchanged.
        /// </summary>
        private void ParseHeader()
        {
            byte[,] btHeadReceive = new byte[1, 65];
            for (int i = 0; i < 65; i++)
            {
                btHeadReceive[0, i] = listReceiveData[i];
            }

            if (btHeadReceive[0, 1] == (byte)'H')
            {
                iSheetNum = btHeadReceive[0, 2] + (btHeadReceive[0, 3] << 8);
                sHighThresholdValue = (short)(btHeadReceive[0, 4] + btHeadReceive[0, 5] * 256);
                sLowThresholdValue = (short)(btHeadReceive[0, 6] + btHeadReceive[0, 7] * 256);
                dLowThresholdValue = sLowThresholdValue / 10d;
                dHighThresholdValue = sHighThresholdValue / 10d;
                if (btHeadReceive[0, 16] == 1)
                {
                    bRawUnit = true;
                    bRecordUnit = true;
                }
                else
                {
                    bRawUnit = false;
                    bRecordUnit = false;
                }
                iHeadNum = (iSheetNum - 2 + 3) / 4 + 1;
                uiStopAddress = (uint)(btHeadReceive[0, 24] + (btHeadReceive[0, 25] << 8) + (btHeadReceive[0, 26] << 16) + (btHeadReceive[0, 27] << 24));
                iRecordNum = (int)((uiStopAddress - 0x2000 + 61) / 62);
                iPacketNum = iHeadNum + iRecordNum;
            }
        }

        //TextObjof threahold
        private void tsrbtnThreshold_Click(object sender, EventArgs e)
        {
            // Toggles the limit lines and the threshold text. The current state is read from the
            // button's text, which the display step sets to the hide text.
            string show = "";
            string hide = "";
            string highAlarm = "";
            string lowAlarm = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                show = "Show Threshold Line";
                hide = "Hide Threshold Line";
                highAlarm = "High Temperature Alarm";
                lowAlarm = "Low Temperature Alarm";
            }
            else
            {
                show = "显示标线";
                hide = "隐藏标线";
                highAlarm = "高温报警";
                lowAlarm = "低温报警";
            }
            if (tsrbtnThreshold.Text == show)
            {
                tsrbtnThreshold.Text = hide;
                zgcRecordCurve.GraphPane.CurveList[highAlarm].IsVisible = true;
                zgcRecordCurve.GraphPane.CurveList[lowAlarm].IsVisible = true;
                zgcRecordCurve.GraphPane.GraphObjList.Add(txbThreshold);
            }
            else if (tsrbtnThreshold.Text == hide)
            {
                tsrbtnThreshold.Text = show;
                zgcRecordCurve.GraphPane.CurveList[highAlarm].IsVisible = false;
                zgcRecordCurve.GraphPane.CurveList[lowAlarm].IsVisible = false;
                // Clearing the whole list removes any tooltip along with the threshold text.
                zgcRecordCurve.GraphPane.GraphObjList.Clear();
            }
            zgcRecordCurve.Refresh();
        }

        //quit directly
        private void frmTemperatureRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // No is the default button. Yes also clears bSheetStatus, so the status loop ends.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Determine to continue to shutdown the windows?";
                string2 = "Query";
            }
            else
            {
                string1 = "将要关闭窗体，是否继续？";
                string2 = "询问";
            }
            DialogResult rlt = MessageBox.Show(string1, string2, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (rlt == DialogResult.Yes)
            {
                bSheetStatus = false;
                e.Cancel = false;
            }
            else
            {
                e.Cancel = true;
            }
        }

        #endregion UI Functions Process

        #region Configuration Process

        /// <summary>
        /// Opens the configuration panel with the clock set to now. Until a configuration succeeds,
        /// the fields are loaded from the last header.
        /// </summary>
        private void tsrbtnConfiguration_Click(object sender, EventArgs e)
        {
            string string1 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Setting Panel";
            }
            else
            {
                string1 = "设置面板";
            }
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }

            pnlConfiguration.Visible = true;
            tvwFileList.Visible = false;
            dgvRecordGroup.Visible = false;
            tlpSearch.Visible = false;
            tsrlblPanel1Caption.Text = string1;

            dtConfiguration.Value = System.DateTime.Now;
            if (!bConfigurationSuccess)
            {
                #region comboBox Configuration

                // The unit is set before the text boxes are filled: a change of index raises
                // SelectedIndexChanged, which empties all three boxes.
                if (bRawUnit)
                {
                    cmbTemperature.SelectedIndex = 1;
                    lblHighUnit.Text = "℉";
                    lblLowUnit.Text = "℉";
                }
                else
                {
                    cmbTemperature.SelectedIndex = 0;
                    lblHighUnit.Text = "℃";
                    lblLowUnit.Text = "℃";
                }

                #endregion comboBox Configuration

                #region High Temperature Alarm TextBox

                // Raw tenths become the display value: 255 becomes 25.5.
                dSetHighThreshold = sHighThresholdValue / 10d;
                txtHighAlarm.Text = dSetHighThreshold.ToString();

                #endregion High Temperature Alarm TextBox

                #region Low Temperature Alarm TextBox

                dSetLowThreshold = sLowThresholdValue / 10d;
                txtLowAlarm.Text = dSetLowThreshold.ToString();

                #endregion Low Temperature Alarm TextBox

                #region Interval TextBox

                usSetPeriod = usCurrentPeriod;
                txtInterval.Text = usCurrentPeriod.ToString();
                #endregion Interval TextBox
            }
        }

        #endregion Configuration Process

        #region Search Process

        /// <summary>
        /// Shows the search panel docked to fill the side panel and hides the other views.
        /// </summary>
        private void tsrbtnSearch_Click(object sender, EventArgs e)
        {
            string str = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                str = "Query Panel";
            }
            else
            {
                str = "查询面板";
            }
            if (spcDataAndGraph.Panel1Collapsed)
            {
                spcDataAndGraph.Panel1Collapsed = false;
            }

            tlpSearch.Visible = true;
            tlpSearch.Dock = DockStyle.Fill;
            tvwFileList.Visible = false;
            dgvRecordGroup.Visible = false;
            pnlConfiguration.Visible = false;
            tsrlblPanel1Caption.Text = str;
        }

        //lists all data files
        private void btnListTable_Click(object sender, EventArgs e)
        {
            // Lists every group as "n. name". The selection moves to each new item so the list
            // scrolls, and is cleared at the end. bSearchSuccess is cleared, so a double-click
            // then shows a group without highlighting.
            lstResult.Items.Clear();
            bSearchSuccess = false;
            for (int i = 0; i < iSheetNum; i++)
            {
                lstResult.Items.Add((i + 1).ToString() + ". " + dsRecordSet.Tables[i].TableName);
                lstResult.SelectedIndex = lstResult.Items.Count - 1;
            }
            lstResult.SelectedIndex = -1;   // clear selection
        }

        //lists all qualified data files
        private void lstResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Shows the double-clicked group, found by its exact table name after the "n. " prefix
            // is cut at the first space: "12. name" becomes "name". If no table matches, the
            // current group stays.
            string _serialNum = "";
            string _date = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                _serialNum = "Number";
                _date = "Date='";
            }
            else
            {
                _serialNum = "序号";
                _date = "日期='";
            }
            // Returns -1 when the click falls below the last item.
            int index = this.lstResult.IndexFromPoint(e.Location);
            if (index != -1)
            {
                tlpSearch.Visible = false;
                dgvRecordGroup.Visible = true;
                string swapStr = lstResult.Items[index].ToString();
                swapStr = swapStr.Substring(swapStr.IndexOf(' ') + 1, swapStr.Length - swapStr.IndexOf(' ') - 1);
                for (int i = 0; i < iSheetNum; i++)
                {
                    if (dsRecordSet.Tables[i].TableName == swapStr)
                    {
                        iCurrentSheet = i;
                        break;
                    }
                }
                zgcRecordCurve.GraphPane.GraphObjList.Clear();
                dgvRecordGroup.DataSource = dsRecordSet.Tables[iCurrentSheet];
                // After a date search, the rows of that day are highlighted through a
                // language-dependent filter on the date column, and the grid scrolls to the first
                // one. MultiSelect is switched on here and stays on.
                if (bSearchSuccess)
                {
                    string strSearchDate = dtpSearch.Value.ToString("yyyy-MM-dd");
                    DataRow[] selectRows = dsRecordSet.Tables[iCurrentSheet].Select(_date + strSearchDate + "'");
                    dgvRecordGroup.ClearSelection();
                    dgvRecordGroup.MultiSelect = true;
                    bool bFirst = true;
                    foreach (DataRow drTemp in selectRows)
                    {
                        // A row's Number minus 1 is its grid row, because numbering starts at 1
                        // and the grid is unsorted.
                        dgvRecordGroup.Rows[(int)drTemp[_serialNum] - 1].Selected = true;
                        if (bFirst)
                        {
                            bFirst = false;
                            dgvRecordGroup.FirstDisplayedScrollingRowIndex = (int)drTemp[_serialNum] - 1;
                            dgvRecordGroup.CurrentCell = dgvRecordGroup.Rows[(int)drTemp[_serialNum] - 1].Cells[0];
                        }
                    }
                }
                tsrbtnSwitch.Enabled = false;
                bPaintProcess = true;
                ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve));
            }
        }

        //search qualified data files
        private void btnSearchTable_Click(object sender, EventArgs e)
        {
            // Lists the groups whose date range contains the chosen day. Each name is split at
            // "--", and each side is cut at its last '_', leaving the date with surrounding
            // spaces, which Convert.ToDateTime accepts.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "No qualified data, please query again.";
                string2 = "Tips";
            }
            else
            {
                string1 = "记录中未找到符合条件的数据，请重新查询。";
                string2 = "提示";
            }
            string strTargetDate = dtpSearch.Value.ToString("yyyy-MM-dd");
            string[] strArray;
            DateTime dtPeriodStart, dtPeriodEnd, dtTarget;
            int k = 0;
            lstResult.Items.Clear();
            for (int i = 0; i < iSheetNum; i++)
            {
                strArray = dsRecordSet.Tables[i].TableName.Split(new string[] { "--" }, StringSplitOptions.RemoveEmptyEntries);
                dtPeriodStart = Convert.ToDateTime(strArray[0].Remove(strArray[0].LastIndexOf('_')));
                dtPeriodEnd = Convert.ToDateTime(strArray[1].Remove(strArray[1].LastIndexOf('_')));
                dtTarget = Convert.ToDateTime(strTargetDate);
                // All three values parse to midnight, so the test compares calendar days only;
                // both end days count as inside.
                if (DateTime.Compare(dtPeriodStart, dtTarget) <= 0 && DateTime.Compare(dtTarget, dtPeriodEnd) <= 0)
                {
                    k++;
                    lstResult.Items.Add(k.ToString() + ". " + dsRecordSet.Tables[i].TableName);
                    lstResult.SelectedIndex = lstResult.Items.Count - 1;    // scroll to end of list box
                }
            }
            if (lstResult.Items.Count == 0)
            {
                MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                bSearchSuccess = true;
            }
        }

        #endregion Search Process

        #region Configuration UI Control

        //change unit in program
        private void cmbTemperature_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switches the unit labels and empties all three boxes, so limits and the interval
            // must be typed again for the new unit. usSetPeriod and the limits keep their old
            // values until then, while the configure button still requires the boxes to be filled.
            if (cmbTemperature.SelectedIndex == 0)       //摄氏度
            {
                lblHighUnit.Text = "℃";
                lblLowUnit.Text = "℃";
            }
            else if (cmbTemperature.SelectedIndex == 1)  //华氏度
            {
                lblHighUnit.Text = "℉";
                lblLowUnit.Text = "℉";
            }
            txtHighAlarm.Text = "";
            txtLowAlarm.Text = "";
            txtInterval.Text = "";
        }

        //clear data in instrument
        private void tsrbtnDelete_Click(object sender, EventArgs e)
        {
            // After confirmation, with No as the default button, it sends 'C' to clear the device
            // memory. uiStopAddress is set to 0x2000 first, so a later configuration reply
            // calculates its time estimate for an empty memory.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Determine to continue to clear data in device memory?";
                string2 = "Clear";
            }
            else
            {
                string1 = "将要清除设备存储数据，是否继续？";
                string2 = "清空仪器";
            }
            DialogResult rlt = MessageBox.Show(string1, string2, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (rlt == DialogResult.Yes)
            {
                uiStopAddress = 0x2000;
                byte[] btSendCommand = new byte[iHidPacketSize];
                btSendCommand[1] = (byte)'C';
                // Keeps a copy for ParsePacket0, which accepts the reply only when it matches byte
                // for byte.
                btSendCommand.CopyTo(btSendData, 0);
                usbHidDevice.SpecifiedDevice.SendData(btSendCommand);
            }
        }

        //high threshold TextBox integer 
        private void txtHighAlarm_KeyPress(object sender, KeyPressEventArgs e)
        {
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Only number";
                string2 = "Tips";
            }
            else
            {
                string1 = "只能输入数字";
                string2 = "提示";
            }
            // Backspace and Enter pass, and so do '-' and '.' for signed decimals; KeyUp checks
            // the whole text.
            if (e.KeyChar != (char)Keys.Back && !Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Enter
                && e.KeyChar != '-' && e.KeyChar != '.')
            {
                MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Handled = true;
            }
        }

        //high threshold TextBox temperature range
        private void txtHighAlarm_KeyUp(object sender, KeyEventArgs e)
        {
            // Checks the whole high-limit text after each key. The Fahrenheit range of -22 to 176
            // is the Celsius range of -30 to 80 converted, since -30 × 1.8 + 32 = -22. A lone "-"
            // is left alone so a negative number can be typed.
            string string1 = "";
            string string2 = "";
            string string3 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Only number from -22~176, at most one decimal";
                string2 = "Tips";
                string3 = "Only number from -30~80, at most one decimal";
            }
            else
            {
                string1 = "只能输入-22~176范围的数字，至多1位小数";
                string2 = "提示";
                string3 = "只能输入-30~80范围的数字，至多1位小数";
            }
            if (txtHighAlarm.Text != "-")
            {
                double result;
                bool hasResult = double.TryParse(txtHighAlarm.Text, out result);
                if (hasResult)
                {
                    if (cmbTemperature.SelectedIndex == 1)
                    {
                        if (result > 176 || result < -22)
                        {
                            MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtHighAlarm.Text = "";
                        }
                        else
                        {
                            // The stored value is rounded while the box keeps what was typed:
                            // 25.46 is stored as 25.5.
                            dSetHighThreshold = Math.Round(result, 1);
                        }
                    }
                    else if (cmbTemperature.SelectedIndex == 0)
                    {
                        if (result > 80 || result < -30)
                        {
                            MessageBox.Show(string3, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtHighAlarm.Text = "";
                        }
                        else
                        {
                            dSetHighThreshold = Math.Round(result, 1);
                        }
                    }
                }
                else
                {
                    // Text that does not parse is wiped, and the last accepted value stays in
                    // dSetHighThreshold.
                    txtHighAlarm.Text = "";
                }
            }
        }

        //low threshold TextBox integer 
        private void txtLowAlarm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through the same keys as the high-limit box: digits, Backspace, Enter, '-' and
            // '.'.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Only number";
                string2 = "Tips";
            }
            else
            {
                string1 = "只能输入数字";
                string2 = "提示";
            }
            if (e.KeyChar != (char)Keys.Back && !Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Enter
                && e.KeyChar != '-' && e.KeyChar != '.')
            {
                MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Handled = true;
            }
        }

        //low threshold TextBox temperature range
        private void txtLowAlarm_KeyUp(object sender, KeyEventArgs e)
        {
            // Checks the low limit with the same ranges and rounding as the high limit; ordering
            // between the two is checked only when Configure is clicked.
            string string1 = "";
            string string2 = "";
            string string3 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Only number from -22~176, at most one decimal";
                string2 = "Tips";
                string3 = "Only number from -30~80, at most one decimal";
            }
            else
            {
                string1 = "只能输入-22~176范围的数字，至多1位小数";
                string2 = "提示";
                string3 = "只能输入-30~80范围的数字，至多1位小数";
            }
            if (txtLowAlarm.Text != "-")
            {
                double result;
                bool hasResult = double.TryParse(txtLowAlarm.Text, out result);
                if (hasResult)
                {
                    if (cmbTemperature.SelectedIndex == 1)
                    {
                        if (result > 176 || result < -22)
                        {
                            MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtLowAlarm.Text = "";
                        }
                        else
                        {
                            dSetLowThreshold = Math.Round(result, 1);
                        }
                    }
                    else if (cmbTemperature.SelectedIndex == 0)
                    {
                        if (result > 80 || result < -30)
                        {
                            MessageBox.Show(string3, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            txtLowAlarm.Text = "";
                        }
                        else
                        {
                            dSetLowThreshold = Math.Round(result, 1);
                        }
                    }
                }
                else
                {
                    txtLowAlarm.Text = "";
                }
            }
        }

        //period TextBox integer 
        private void txtInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The interval box takes digits, Backspace and Enter only, so no sign or decimal point
            // can be typed.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Only positive integer from 2~65535";
                string2 = "Tips";
            }
            else
            {
                string1 = "只能输入2~65535的正整数";
                string2 = "提示";
            }
            if (e.KeyChar != (char)Keys.Back && !Char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Enter)
            {
                MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Handled = true;
            }
        }

        //period TextBox interger range
        private void txtInterval_KeyUp(object sender, KeyEventArgs e)
        {
            // Stores any value from 0 to 65535. Values below 2 are rejected later, when the box
            // loses focus, and a number too long for int fails to parse and is wiped.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Only positive integer from 2~65535";
                string2 = "Tips";
            }
            else
            {
                string1 = "只能输入2~65535的正整数";
                string2 = "提示";
            }
            int result;
            bool hasResult = int.TryParse(txtInterval.Text, out result);
            if (hasResult)
            {
                if (result > 65535 || result < 0)
                {
                    MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtInterval.Text = "";
                }
                else
                {
                    usSetPeriod = (ushort)result;
                }
            }
            else
            {
                txtInterval.Text = "";
            }
        }

        //period TextBox interger 
        private void txtInterval_Validated(object sender, EventArgs e)
        {
            // Tests usSetPeriod, the last accepted value, not the text: typing 1 stores 1, and it
            // is rejected here.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Only positive integer from 2~65535";
                string2 = "Tips";
            }
            else
            {
                string1 = "只能输入2~65535的正整数";
                string2 = "提示";
            }
            if (usSetPeriod < 2)
            {
                MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtInterval.Text = "";
            }
        }

        #endregion Configuration UI Control

        #region Button Click Event

        //Configuration
        private void btnConfiguration_Click(object sender, EventArgs e)
        {
            // Sends a 'W' command only when all three boxes are filled and high is not below low.
            // The limits go out as tenths in little-endian int16 (25.5 becomes 255, bytes FF 00;
            // -10.0 becomes -100, bytes 9C FF), followed by the interval, the picked date and
            // time, and the unit.
            string string1 = "";
            string string2 = "";
            string string3 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Set all the parameters";
                string2 = "Tips";
                string3 = "The temperature upper limit value can not be smaller than the temperature lower limit value, check and type again.";
            }
            else
            {
                string1 = "设置所有参数";
                string2 = "提示";
                string3 = "温度上限值不能小于温度下限值，请检查后重新输入。";
            }

            //set all the parameters
            if (txtHighAlarm.Text == "" || txtLowAlarm.Text == "" || txtInterval.Text == "")
            {
                MessageBox.Show(string1, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            //check if the temperature upperlimit valule is smaller than the lowerlimit value
            else if (dSetHighThreshold < dSetLowThreshold)
            {
                MessageBox.Show(string3, string2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtHighAlarm.Text = "";
                txtLowAlarm.Text = "";
            }
            else
            {
                short sHighTmp = (short)(dSetHighThreshold * 10);
                byte[] bytHighThreshold = BitConverter.GetBytes(sHighTmp);
                short sLowTmp = (short)(dSetLowThreshold * 10);
                byte[] bytLowThreshold = BitConverter.GetBytes(sLowTmp);
                byte[] bytPeriod = BitConverter.GetBytes(usSetPeriod);

                byte[] btSendCommand = new byte[iHidPacketSize];
                btSendCommand[1] = (byte)'W';
                btSendCommand[2] = bytHighThreshold[0];
                btSendCommand[3] = bytHighThreshold[1];
                btSendCommand[4] = bytLowThreshold[0];
                btSendCommand[5] = bytLowThreshold[1];
                btSendCommand[6] = bytPeriod[0];
                btSendCommand[7] = bytPeriod[1];
                // The year is sent minus 2000, matching how group heads are decoded. DayOfWeek
                // counts Sunday as 0.
                btSendCommand[8] = (byte)(dtConfiguration.Value.Year - 2000);
                btSendCommand[9] = (byte)dtConfiguration.Value.Month;
                btSendCommand[10] = (byte)dtConfiguration.Value.Day;
                btSendCommand[11] = (byte)dtConfiguration.Value.DayOfWeek;
                btSendCommand[12] = (byte)dtConfiguration.Value.Hour;
                btSendCommand[13] = (byte)dtConfiguration.Value.Minute;
                btSendCommand[14] = (byte)dtConfiguration.Value.Second;
                // Byte 15 is the unit, 0 for Celsius and 1 for Fahrenheit, the same value the
                // header reports in byte 16.
                if (cmbTemperature.SelectedIndex == 0)
                {
                    btSendCommand[15] = 0;
                }
                else if (cmbTemperature.SelectedIndex == 1)
                {
                    btSendCommand[15] = 1;
                }
                // A matching echo sets bConfigurationSuccess and shows the estimated time until
                // full.
                btSendCommand.CopyTo(btSendData, 0);
                usbHidDevice.SpecifiedDevice.SendData(btSendCommand);
            }
        }

        //stop connection
        private void tsrbtnStop_Click(object sender, EventArgs e)
        {
            // Returns to the state with no data loaded and stops the status loop. The display unit
            // goes back to Celsius, and the logo replaces the graph; dsRecordSet keeps its tables.
            string str = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                str = "Data Logger-T";
            }
            else
            {
                str = "温度记录仪";
            }
            tsrbtnConnection.Enabled = true;
            bDataFileOpened = false;
            bConnectionSuccessful = false;
            UI_Initialise();
            bSheetStatus = false;
            bRecordUnit = false;
            zgcRecordCurve.Visible = false;
            picBackground.Visible = true;
            this.Text = str;
        }

        //switch temperature unit
        private void tsrlblCurrentStatus_Click(object sender, EventArgs e)
        {
            // Toggles the display unit, but only while the status label shows a unit text, which
            // StatusUpdate writes on every pass. The raw limits are converted when the recorded
            // unit differs, and the curve is repainted; the readings themselves already exist in
            // both columns.
            string string1 = "";
            string string2 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Temperature Unit:Fahrenheit";
                string2 = "Temperature Unit:Celsius";
            }
            else
            {
                string1 = "温度单位：华氏度";
                string2 = "温度单位：摄氏度";
            }
            if (tsrlblCurrentStatus.Text != string1 && tsrlblCurrentStatus.Text != string2)
            {
                return;
            }
            if (tsrlblCurrentStatus.Text == string1)
            {
                tsrlblCurrentStatus.Text = string2;
                bRecordUnit = false;

                if (bRawUnit)
                {
                    // Fahrenheit to Celsius: raw 770 is 77.0 ℉, and (77.0 - 32) / 1.8 = 25.0 ℃.
                    dLowThresholdValue = sLowThresholdValue / 10d;
                    dLowThresholdValue = (dLowThresholdValue - 32) / 1.8;
                    dLowThresholdValue = Math.Round(dLowThresholdValue, 1);
                    dHighThresholdValue = sHighThresholdValue / 10d;
                    dHighThresholdValue = (dHighThresholdValue - 32) / 1.8;
                    dHighThresholdValue = Math.Round(dHighThresholdValue, 1);
                }
                else
                {
                    dLowThresholdValue = sLowThresholdValue / 10d;
                    dHighThresholdValue = sHighThresholdValue / 10d;
                }
            }
            else
            {
                tsrlblCurrentStatus.Text = string1;
                bRecordUnit = true;

                if (bRawUnit)
                {
                    dLowThresholdValue = sLowThresholdValue / 10d;
                    dHighThresholdValue = sHighThresholdValue / 10d;
                }
                else
                {
                    // Celsius to Fahrenheit: raw 250 is 25.0 ℃, and 25.0 × 1.8 + 32 = 77.0 ℉.
                    dLowThresholdValue = sLowThresholdValue / 10d;
                    dLowThresholdValue = dLowThresholdValue * 1.8 + 32;
                    dLowThresholdValue = Math.Round(dLowThresholdValue, 1);
                    dHighThresholdValue = sHighThresholdValue / 10d;
                    dHighThresholdValue = dHighThresholdValue * 1.8 + 32;
                    dHighThresholdValue = Math.Round(dHighThresholdValue, 1);
                }
            }

            if (bRecordUnit)
            {
                dgvRecordGroup.Columns[3].Visible = false;
                dgvRecordGroup.Columns[4].Visible = true;
            }
            else
            {
                dgvRecordGroup.Columns[3].Visible = true;
                dgvRecordGroup.Columns[4].Visible = false;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(PaintCurve));
        }

        #endregion Button Click Event

        #region Language Conversion

        //language
        private void toolStripButtonLang_Click(object sender, EventArgs e)
        {
            // Asks before switching. On Yes the setting flips and the program exits, so every text
            // is built again in the new language on the next start.
            string string1 = "";
            string string2 = "";
            string string3 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Determine to switch current language";
                string2 = "Query";
                string3 = "(English)?";
            }
            else
            {
                string1 = "是否切换当前语言";
                string2 = "询问";
                string3 = "（中文）?";
            }
            DialogResult rlt = MessageBox.Show(string1 + string3, string2, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (rlt == DialogResult.Yes)
            {
                ComfirmLanguge();
            }
        }

        /// <summary>
        /// Flips between "en-US" and "zh-CN". SetLanguage saves the setting, the message appears in
        /// the new language, and Environment.Exit ends the process.
        /// </summary>
        private void ComfirmLanguge()
        {
            string string1 = "";
            if (Properties.Settings.Default.Lang == "en-US")
            {
                Properties.Settings.Default.Lang = "zh-CN";
            }
            else
            {
                Properties.Settings.Default.Lang = "en-US";
            }
            if (Properties.Settings.Default.Lang == "en-US")
            {
                string1 = "Please restart the softwear!";
            }
            else
            {
                string1 = "请重新启动软件！";
            }
            SetLanguage();
            MessageBox.Show(this, string1);
            Environment.Exit(0);
        }

        /// <summary>
        /// Saves the language setting and sets the UI culture of the calling thread only. It then
        /// reapplies the culture's resources to every control in allCtrls and to the items of the
        /// status strip, toolbar, context menu and grid columns. Texts built in code follow the
        /// Lang setting, not this culture.
        /// </summary>
        public virtual void SetLanguage()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.Lang);
            Properties.Settings.Default.Save();
            ComponentResourceManager resources = new ComponentResourceManager(this.GetType());
            this.Text = resources.GetString("$this.Text");
            foreach (Control c in allCtrls)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (ToolStripItem c in this.ssrInformation.Items)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (ToolStripItem c in this.tsrShortCut.Items)
            {
                resources.ApplyResources(c, c.Name);
            }
            foreach (ToolStripItem c in this.cmsShortCut.Items)
            {
                resources.ApplyResources(c, c.Name);
            }
            for (int i = 0; i < this.dgvRecordGroup.ColumnCount; i++)
            {
                resources.ApplyResources(dgvRecordGroup.Columns[i], this.dgvRecordGroup.Columns[i].Name);
            }
        }

        /// <summary>
        /// Queues every control depth-first, each parent before its children. The queue is static
        /// and only grows, so each call adds all controls again.
        /// </summary>
        private static void CheckAllCtrls(Control item)
        {
            for (int i = 0; i < item.Controls.Count; i++)
            {
                allCtrls.Enqueue(item.Controls[i]);
                if (item.Controls[i].HasChildren)
                {
                    CheckAllCtrls(item.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Shared by every instance of the form, filled once at load and read by SetLanguage.
        /// </summary>
        private static System.Collections.Generic.Queue<Control> allCtrls = new System.Collections.Generic.Queue<Control>();

        #endregion Language Conversion
    }
}
