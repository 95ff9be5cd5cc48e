using System;
using System.Windows.Forms;

namespace TaldaRia
{
    public partial class SettingForm : Form
    {
        public bool ledOn;
        public bool autoSleep;
        /// <summary>
        /// Must be assigned before the form is shown; both checkbox handlers call it without a null
        /// check.
        /// </summary>
        internal usbDevice usbDevice;
        public SettingForm()
        {
            InitializeComponent();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BlueLedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Caption and tooltip change only when the sensor call returns true, and then name the
            // next click's action, so a checked box reads OFF.
            if (usbDevice.sensorSettings(1, BlueLedCheckBox.Checked))
            {
                BlueLedCheckBox.Text = BlueLedCheckBox.Checked ? "OFF" : "ON";
                toolTip1.SetToolTip(BlueLedCheckBox, BlueLedCheckBox.Checked ? "Turn off light" : "Turn on light");
            }
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            ledOn = BlueLedCheckBox.Checked;
            autoSleep = AutoSleepCheckBox.Checked;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void AutoSleepCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (usbDevice.sensorSettings(2, AutoSleepCheckBox.Checked))
            {
                AutoSleepCheckBox.Text = AutoSleepCheckBox.Checked ? "OFF" : "ON";
                toolTip1.SetToolTip(AutoSleepCheckBox, AutoSleepCheckBox.Checked ? "Turn off auto sleep" : "Turn on auto sleep");
            }
        }

    }
}
