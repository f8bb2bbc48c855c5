// Stand-in for the UsbLibrary USB HID component, which no registry serves. It holds only the
// members that frmTemperatureRecord uses, and a simulated logger (SimulatedLogger.cs) stands
// behind it in place of the device.
// The logger counts as plugged in while its memory file exists; the environment variable
// SIMULATED_LOGGER_MEMORY names that file. A timer started by RegisterHandle looks for it twice a
// second on the UI thread: arrival raises OnDeviceArrived, removal OnSpecifiedDeviceRemoved and
// OnDeviceRemoved. Replies to SendData are raised through OnDataRecieved from a reading thread.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace UsbLibrary
{
    public delegate void DataRecievedEventHandler(object sender, DataRecievedEventArgs args);

    public class DataRecievedEventArgs : EventArgs
    {
        public readonly byte[] data;

        public DataRecievedEventArgs(byte[] data)
        {
            this.data = data;
        }
    }

    public class UsbHidPort : Component
    {
        public const string MemoryVariable = "SIMULATED_LOGGER_MEMORY";

        private readonly BlockingCollection<byte[]> replies = new BlockingCollection<byte[]>();
        private System.Windows.Forms.Timer tmrPresence;
        private bool bPresent;

        public UsbHidPort(IContainer container)
        {
            container.Add(this);
        }

        public event EventHandler OnSpecifiedDeviceArrived;
        public event EventHandler OnSpecifiedDeviceRemoved;
        public event EventHandler OnDeviceArrived;
        public event EventHandler OnDeviceRemoved;
        public event DataRecievedEventHandler OnDataRecieved;

        public int VendorId { get; set; }

        public int ProductId { get; set; }

        public SpecifiedDevice SpecifiedDevice { get; private set; }

        private static string MemoryFile
        {
            get { return Environment.GetEnvironmentVariable(MemoryVariable); }
        }

        private static bool LoggerPresent
        {
            get { return !string.IsNullOrEmpty(MemoryFile) && File.Exists(MemoryFile); }
        }

        public void RegisterHandle(IntPtr hWnd)
        {
            if (tmrPresence != null)
            {
                return;
            }
            tmrPresence = new System.Windows.Forms.Timer();
            tmrPresence.Interval = 500;
            tmrPresence.Tick += delegate { CheckPresence(); };
            tmrPresence.Start();
            Thread thrRead = new Thread(delegate ()
            {
                foreach (byte[] report in replies.GetConsumingEnumerable())
                {
                    OnDataRecieved?.Invoke(this, new DataRecievedEventArgs(report));
                }
            });
            thrRead.IsBackground = true;
            thrRead.Start();
        }

        /// <summary>
        /// Device notices come from the presence timer here, so window messages carry none.
        /// </summary>
        public void ParseMessages(ref Message m)
        {
        }

        public void CheckDevicePresent()
        {
            if (LoggerPresent && VendorId == SimulatedLogger.VendorId && ProductId == SimulatedLogger.ProductId)
            {
                if (SpecifiedDevice == null)
                {
                    SpecifiedDevice = new SpecifiedDevice(this, MemoryFile);
                }
                OnSpecifiedDeviceArrived?.Invoke(this, EventArgs.Empty);
            }
        }

        private void CheckPresence()
        {
            bool bNow = LoggerPresent;
            if (bNow == bPresent)
            {
                return;
            }
            bPresent = bNow;
            if (bNow)
            {
                OnDeviceArrived?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                if (SpecifiedDevice != null)
                {
                    SpecifiedDevice = null;
                    OnSpecifiedDeviceRemoved?.Invoke(this, EventArgs.Empty);
                }
                OnDeviceRemoved?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Queues a reply report for the reading thread, which raises OnDataRecieved with it.
        /// </summary>
        internal void Receive(byte[] report)
        {
            replies.Add(report);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && tmrPresence != null)
            {
                tmrPresence.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class SpecifiedDevice
    {
        private readonly UsbHidPort port;
        private readonly string strMemoryFile;

        internal SpecifiedDevice(UsbHidPort port, string strMemoryFile)
        {
            this.port = port;
            this.strMemoryFile = strMemoryFile;
        }

        public int OutputReportLength
        {
            get { return SimulatedLogger.ReportLength; }
        }

        /// <summary>
        /// The logger answers each output report with its reply reports, in order.
        /// </summary>
        public void SendData(byte[] data)
        {
            foreach (byte[] report in SimulatedLogger.Answer(strMemoryFile, data))
            {
                port.Receive(report);
            }
        }
    }
}
