// Stand-in for the outside USB HID library usbGenericHidCommunications, which no registry serves:
// only the members that usbDevice calls. There is no USB bus here; the sensor (ImpactSensor, the
// stand-in for the device) is plugged in while the file named by the environment variable
// IMPACT_SENSOR exists, and a Windows Forms timer looks for it once a second.
using System;
using System.IO;
using System.Windows.Forms;

namespace usbGenericHidCommunications
{
    public class usbGenericHidCommunication : IDisposable
    {
        public delegate void usbEventsHandler(object sender, EventArgs e);

        /// <summary>Raised on the UI thread when the sensor is plugged in or out.</summary>
        public event usbEventsHandler usbEvent;

        public bool isDeviceAttached { get; private set; }

        private readonly Timer plugTimer = new Timer();
        private readonly object busLock = new object();
        private ImpactSensor sensor;
        private byte[] pendingReply;
        // A sensor sent to its firmware update mode stays off the bus until it is unplugged.
        private bool inUpdateMode;

        public usbGenericHidCommunication(int vid, int pid)
        {
            plugTimer.Interval = 1000;
            plugTimer.Tick += (sender, e) => findTargetDevice();
        }

        /// <summary>Looks for the sensor and raises usbEvent when it came or went.</summary>
        public void findTargetDevice()
        {
            plugTimer.Start();
            string path = Environment.GetEnvironmentVariable("IMPACT_SENSOR");
            bool present = !string.IsNullOrEmpty(path) && File.Exists(path);
            lock (busLock)
            {
                inUpdateMode &= present;
                present &= !inUpdateMode;
                if (present == isDeviceAttached)
                    return;
                sensor = present ? new ImpactSensor(path) : null;
                pendingReply = null;
                isDeviceAttached = present;
            }
            usbEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Sends one output report (report ID in byte 0) to the sensor.</summary>
        public bool writeRawReportToDevice(byte[] outputReportBuffer)
        {
            bool droppedOff;
            lock (busLock)
            {
                if (!isDeviceAttached)
                    return false;
                pendingReply = sensor.Answer(outputReportBuffer, out droppedOff);
                if (droppedOff)
                {
                    inUpdateMode = true;
                    isDeviceAttached = false;
                    sensor = null;
                }
            }
            if (droppedOff)
                usbEvent?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Reads the sensor's answer to the last report; false when there is none.</summary>
        public bool readSingleReportFromDevice(ref byte[] inputReportBuffer)
        {
            // A full-speed USB HID device moves at most one report a millisecond; answer at that pace.
            System.Threading.Thread.Sleep(1);
            lock (busLock)
            {
                if (!isDeviceAttached || pendingReply == null)
                    return false;
                Array.Copy(pendingReply, inputReportBuffer, Math.Min(pendingReply.Length, inputReportBuffer.Length));
                pendingReply = null;
                return true;
            }
        }

        public void Dispose()
        {
            plugTimer.Dispose();
        }
    }
}
