/*
 * Main window for a USB impact sensor. It finds the device, copies the device's information and
 * stored record settings into the controls, and lets the user change threshold, frequency and
 * name, erase memory, arm recording and download data. usbEvent_receiver is the hub: it fills and
 * enables the device controls when the device is attached and its stored setting is read, and
 * disables them on detach. A download runs on downloadWorker: Download_Click starts or cancels it,
 * DoWork pulls packets and saves the file off the UI thread, and ProgressChanged and
 * RunWorkerCompleted update the controls and open a PlotForm. The is_download_finished flag is
 * shared by the worker thread, the UI thread and Dispose, which spins on it before disposing the
 * device.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using usbGenericHidCommunications;
using DialogCustomLibrary;
using System.Diagnostics;
using System.IO;
using LandeRen;

namespace TaldaRia
{
  /// <summary>
  ///     Impact data analysis program
  /// </summary>
  public class Main : Form
  {

    
    /// <summary>
    /// Order matters here: InitializeComponent creates the controls and downloadWorker, and
    /// SetTimer creates batteryReadTimer, before findTargetDevice runs, so both are in place if
    /// usbEvent_receiver is reached during the search.
    /// </summary>
    public Main()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Timer to read battery voltage
      SetTimer();

      theUsbDevice = new usbDevice(0x483,0x5721);

      // Subscribed before findTargetDevice so that a usbEvent raised during the search reaches
      // usbEvent_receiver.
      theUsbDevice.usbEvent += new usbGenericHidCommunications.usbGenericHidCommunication.usbEventsHandler(usbEvent_receiver);

      // Check and initialize usb device
      theUsbDevice.findTargetDevice();
      
      // Initialize downloader
      InitializeBackgroundWorker();

      // Set background worker
      downloadWorker.WorkerReportsProgress = true;
      // CancelAsync, used by Download_Click and Dispose, throws InvalidOperationException unless
      // WorkerSupportsCancellation is true; WorkerReportsProgress likewise gates ReportProgress in
      // DoWork.
      downloadWorker.WorkerSupportsCancellation = true;

      // Data download
      is_download_finished = true;

    }

    // Callback functions for USB plug detection
    private void usbEvent_receiver(object o, EventArgs e)
    {

      // Runs on both attach and detach. The attached branch fills and enables the controls; the
      // other disables them and stops battery polling.
      if (theUsbDevice.isDeviceAttached)
      {

        // Read sensor information and set label to the devices information
        if (theUsbDevice.readSensorInfo())
        {
          // Each version arrives as two array elements joined as major.minor, so {1, 3} is shown
          // as "1.3".
          FirmwareVersion.Text = theUsbDevice.info.firmware_version[0].ToString() + "." + theUsbDevice.info.firmware_version[1].ToString();
          HardwareVersion.Text = theUsbDevice.info.hardware_version[0].ToString() + "." + theUsbDevice.info.hardware_version[1].ToString();
          SensorName.Text = theUsbDevice.info.sensor_name;
          ModelNumber.Text = theUsbDevice.info.model_number;
          SerialNumber.Text = theUsbDevice.info.serial_number;

          // Save the sensor name
          sensor_name = theUsbDevice.info.sensor_name;

          // max frequency
          int max_frequency_index = Array.IndexOf(freqValues, theUsbDevice.info.max_frequency);

          // The combo is rebuilt with every freqTexts entry up to the index of the sensor's
          // max_frequency in freqValues, so a combo index equals a table index. A max of 2000
          // gives index 3 and four items, 100 to 2000 Hz; a max_frequency missing from freqValues
          // gives -1 and an empty list.
          FreqValue.Items.Clear();
          for (int i = 0; i <= max_frequency_index; i++)
          {
            FreqValue.Items.Add(freqTexts[i]);
          }
        }
        else
        {
          // With the maxima zeroed, the threshold fallbacks below compute 0 / 20 = 0, and any
          // nonzero stored threshold counts as above the maximum.
          theUsbDevice.info.max_acceleration = 0.0;
          theUsbDevice.info.max_frequency = 0;

          // Display fail messages
          messageTextBox.AppendText("Can't read sensor information.\r\n");


        }


        // Read record setting from the sensor
        if (theUsbDevice.readRecordSetting())
        {


          // If either stored field equals 0xffff, the stored setting is ignored and the else
          // branch picks the defaults.
          if (theUsbDevice.setting.threshold != 0xffff && theUsbDevice.setting.frequency != 0xffff)
          {
            int setting_index = Array.IndexOf(freqValues, theUsbDevice.setting.frequency);

            // Set to the previous settings
            if (setting_index >= 0)
            {
              // Clamps to the list built above: a stored 5000 Hz (index 5) on a sensor limited to
              // 2000 Hz (four items) selects index 3.
              FreqValue.SelectedIndex = (setting_index > (FreqValue.Items.Count - 1)) ? FreqValue.Items.Count - 1 : setting_index;
            }
            else
            {
              // A stored frequency not found in freqValues falls back to the highest offered one;
              // with an empty list this sets -1, which clears the selection.
              FreqValue.SelectedIndex = FreqValue.Items.Count - 1;
            }


            // Threshold will be changed
            if(theUsbDevice.setting.threshold > theUsbDevice.info.max_acceleration)
            {
              // The cast binds to max_acceleration before the integer division, so 250.9 becomes
              // 250 and then 12. ThreshValue.Value must lie within the control's Minimum and
              // Maximum, or the setter throws.
              ThreshValue.Value = (int)theUsbDevice.info.max_acceleration / 20;
            }
            else
            {
              ThreshValue.Value = theUsbDevice.setting.threshold;
            }



          }
          else
          {

            // Defaults when no setting is stored: the highest offered frequency and a threshold of
            // max_acceleration / 20.
            FreqValue.SelectedIndex = FreqValue.Items.Count - 1;
            ThreshValue.Value = (int)theUsbDevice.info.max_acceleration / 20;
          }

          // Controls are enabled only when readRecordSetting succeeded; a failed read leaves them
          // as they were and only logs a message.
          sensorStatusStripStatusLabel.Text = "Connected";
          Download.Enabled = true;
          EraseMemory.Enabled = true;
          StartRecord.Enabled = true;
          SensorNameChangeButton.Enabled = true;
          SensorSetting.Enabled = true;
          SensorName.Enabled = true;
          ThreshValue.Enabled = true;
          FreqValue.Enabled = true;
          SensorName.SelectedText = "";
          ActiveControl = ThreshValue;


          // Battery voltage
          float battery_voltage = 0.0f;
          // One immediate read gives the label a value before the first timer tick, which comes 10
          // s later; on a failed read the label keeps its old text.
          if (theUsbDevice.readBatteryVoltage(out battery_voltage))
          {
            batteryVoltage.Text = battery_voltage.ToString("F2") + "V";

          }
          batteryReadTimer.Enabled = true;

          //  Start timer
          batteryReadTimer.Start();
          batteryVoltage.Visible = true;



        }
        else
        {
          messageTextBox.AppendText("Can't read record settings.\r\n");
        }
      }
      else
      {
        // On detach the device controls, Download included, are disabled; RunWorkerCompleted later
        // re-enables only what isDeviceAttached allows, so they stay off.
        sensorStatusStripStatusLabel.Text = "Disconnected";
        Download.Enabled = false;
        EraseMemory.Enabled = false;
        StartRecord.Enabled = false;
        SensorSetting.Enabled = false;
        SensorNameChangeButton.Enabled = false;
        SensorName.Enabled = false;

        // Stopping the timer keeps OnBatteryTimedEvent from polling a detached device.
        batteryReadTimer.Stop();
        batteryReadTimer.Enabled = false;
        batteryVoltage.Visible = false;
        
        ThreshValue.Enabled = false;
        FreqValue.Enabled = false;
        ActiveControl = null;
      }

    }


    // Set threshold
    private void SetThresh_Click(object sender, EventArgs e)
    {
      // Decimal.ToUInt16 drops any fraction and throws OverflowException outside 0 to 65535.
      UInt16 threshold_value = Decimal.ToUInt16(ThreshValue.Value);

      if (theUsbDevice.setThresh(threshold_value))
      {
        messageTextBox.AppendText("Sensor threshold is set successfully.\r\nCurrent Threshold is "); 
        messageTextBox.AppendText(threshold_value.ToString());
        messageTextBox.AppendText(".\r\n");
      }
      else
      {
        messageTextBox.AppendText("Cannot set threshold.\r\n");
      }
    }


    // Set frequency callback function
    private void SetFreq_Click(object sender, EventArgs e)
    {
      // setFreq receives the combo index, which equals the freqValues index, not the Hz value that
      // StartSample_Click passes to startRecord.
      byte frequency_number = (byte)(FreqValue.SelectedIndex);

      if (theUsbDevice.setFreq(frequency_number))
      {
        messageTextBox.AppendText("Sensor sampling frequency is set successfully.\r\nCurrent frequency is ");
        messageTextBox.AppendText(FreqValue.Text);
        messageTextBox.AppendText(".\r\n");
      }
      else
      {
        messageTextBox.AppendText("Cannot set sampling frequency.\r\n");
      }

    }

    // Erase memory
    private void EraseMemory_Click(object sender, EventArgs e)
    {
      // Only a Yes answer erases; any other result leaves the device untouched.
      if(System.Windows.Forms.MessageBox.Show("This will erase the previous data. Do you want to continue?", "Start Recording", MessageBoxButtons.YesNo) == DialogResult.Yes)
      {

        if (theUsbDevice.eraseMemory())
        {
          messageTextBox.AppendText("Memory is erased.\n");
        }
        else
        {
          messageTextBox.AppendText("Cannot erase memory.\n");
        }
      }

    }

    // Read battery voltage
    private void OnBatteryTimedEvent(Object sender, EventArgs e)
    {
      // Runs on the UI thread every 10 s while batteryReadTimer is enabled; a failed read keeps
      // the last voltage shown.
      float battery_voltage = 0.0f;
      if (theUsbDevice.readBatteryVoltage(out battery_voltage))
      {
        batteryVoltage.Text = battery_voltage.ToString("F2") + "V";
      }
    }

    // Data downloading
    private void downloadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Runs on the UI thread and re-enables what Download_Click disabled, unless the sensor was
      // unplugged meanwhile. The Download button itself is never disabled.
      EraseMemory.Enabled = theUsbDevice.isDeviceAttached;
      StartRecord.Enabled = theUsbDevice.isDeviceAttached;

      SensorSetting.Enabled = theUsbDevice.isDeviceAttached;
      SensorName.Enabled = theUsbDevice.isDeviceAttached;
      SensorNameChangeButton.Enabled = theUsbDevice.isDeviceAttached;

      downloadStatusLabel.Visible = false;
      Download.Text = "Download Data";

      // Battery polling resumes only if the device is still attached; Download_Click turned it off
      // for the length of the download.
      batteryReadTimer.Enabled = theUsbDevice.isDeviceAttached;
      toolTip.SetToolTip(Download, "Download data from the sensor");
      // The IsDisposed checks let this handler finish without touching controls that have already
      // been disposed.
      if (!downloadProgressBar.IsDisposed)
      {
        downloadProgressBar.Value = 0;
        downloadProgressBar.Visible = false;
      }
      downloadPercentage.Text = "";

      // Check whether the background thread is aborted or not
      if (e.Cancelled)
      {
        // Cancelled must be checked before e.Result: on a cancelled run, reading Result throws
        // InvalidOperationException, even though DoWork set it to true.
        if (!messageTextBox.IsDisposed)
        {
          messageTextBox.AppendText("Dowloading was stopped.\r\n");
        }
      }
      else
      {
        // False means a packet read failed; the data read before the failure was still calculated
        // and saved by DoWork.
        if ((bool)e.Result)
        {
          if (!messageTextBox.IsDisposed)
          {
              // An empty datalist means nothing was read, so no plot window is opened.
              if (theUsbDevice.datalist.Count > 0)
              {
                messageTextBox.AppendText("Data was downloaded to ");
                messageTextBox.AppendText(filename);
                messageTextBox.AppendText("\r\n");


                // Show plot window
                PlotForm pf = new PlotForm(filename);

                // Pass data to the new form
                pf.setFileName(filename);
                // calculatePeagVc ran in DoWork before completion, so vc and peakg already
                // correspond to datalist here.
                pf.setData(theUsbDevice.datalist,theUsbDevice.vc,theUsbDevice.peakg);
                pf.plotData();

                // Show the plot form
                pf.Show();

              }
              else
              {
                messageTextBox.AppendText("No data was downloaded.\r\n");
              }
          }

        }
        else
        {
          // Show error message
          if (!messageTextBox.IsDisposed)
          {
            messageTextBox.AppendText("Can't download data.\r\n");
          }

        }
      }


      // DoWork's finally also sets this; setting it here covers the UI side once the worker has
      // completed.
      is_download_finished = true;

    }


    // Update progress bar and status label
    private void downloadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {



      // Exceptions from the progress controls are swallowed, so a failed progress update cannot
      // raise an unhandled exception on the UI thread.
      try
      {
        if (!downloadProgressBar.IsDisposed)
        {
          // Progress comes in tenths of a percent to match the bar's Maximum of 1000: a value of
          // 437 fills the bar to 437 and shows "43.7%".
          downloadProgressBar.Value = e.ProgressPercentage;
          downloadPercentage.Text = string.Format("{0}%", e.ProgressPercentage / 10.0);
        }
      }
      catch
      {
      }


    }

    // Downloading background job
    private void downloadWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // Runs on a thread-pool thread; progress reaches the controls through ReportProgress, and a
      // message through BeginInvoke.
      try
      {
        BackgroundWorker worker = sender as BackgroundWorker;

        // Download data
        UInt32 total_packets;
        double sampling_interval;
        UInt16 size_per_sample;

        // getDataHeader supplies the packet total plus the interval and sample size that each
        // downloadData call needs; a total of 0 skips the loop and goes straight to calculating
        // and saving.
        theUsbDevice.getDataHeader(out total_packets, out sampling_interval, out size_per_sample);
        if (total_packets > 0)
        {
          // Starts at 1 so the loop is entered; a packet reporting 0 valid items ends it.
          UInt16 valid_data_count = 1;
          UInt32 count = 0;


          // The loop ends when a packet yields no valid data, count reaches total_packets,
          // cancellation is requested, or a read fails.
          while (valid_data_count > 0 && (count < total_packets))
          {

            // Check whether the background job is aborted or not
            if (worker.CancellationPending == true)
            {
              e.Cancel = true;
              // Result is set, but RunWorkerCompleted checks Cancelled first and reports the stop.
              // The break leaves only the loop, so partial data is still calculated and saved.
              e.Result = true;

              break;
            }

            // Read a data packet
            bool is_success = theUsbDevice.downloadData(sampling_interval, size_per_sample, out valid_data_count);
            // count adds the items each call reports as valid, and progress is that share of
            // total_packets times 1000: 250 of 1000 reports 250, shown as 25%.
            count = count + valid_data_count;

            // Report progress
            worker.ReportProgress((int)((double)count / total_packets * 1000.0));
            // error
            if (!is_success)
            {
              // A failed read stops reading; the code after the loop still runs on whatever was
              // read.
              e.Result = false;
              break;
            }



          }


        }

        // Calculate accel and velocity
        theUsbDevice.calculatePeagVc();

        // Save data to a file
        if (theUsbDevice.datalist.Count > 0)
        {
            // e.Argument is the file name that Download_Click passed to RunWorkerAsync.
            if (theUsbDevice.saveToFile((string)e.Argument) == false)
            {
              // DoWork runs off the UI thread, so the message goes through BeginInvoke instead of
              // touching the text box directly.
              messageTextBox.BeginInvoke(new Action(() => messageTextBox.AppendText("Can't save data to file.\r\n")));
            }
        }


        // Save the result, unless a failed packet has already set it to false
        if (e.Result == null)
        {
          // Null here means no failure occurred and no cancellation set a result.
          e.Result = true;
        }
      }
      finally
      {
        // The flag is also set here, not only in RunWorkerCompleted. Dispose spins on the UI
        // thread, so the completed event cannot run while it waits, and this assignment is what
        // ends that loop, even when the job above throws.
        is_download_finished = true;
      }
    }

    // Download sample data from the sensor
    private void Download_Click(object sender, EventArgs e)
    {
      SaveFileDialog sfd = new SaveFileDialog();
      
      sfd.Filter = "txt files (*.txt)|*.txt";
      sfd.FilterIndex = 2;
      sfd.RestoreDirectory = true;
      sfd.CheckPathExists = true;
      // The button text selects start or stop. It must match the text set in the designer, in the
      // completed handler and in the stop branch. A worker that was stopped but has not finished
      // yet cannot be started again, so a click then only asks it to stop once more.
      if (Download.Text == "Download Data" && !downloadWorker.IsBusy)
      {
        // Cancelling the dialog starts nothing and leaves the button reading Download Data.
        if (sfd.ShowDialog() == DialogResult.OK)
        {
          // Get file name
          filename = sfd.FileName;
          // A name with no dot at all, such as run1, gets .txt appended to become run1.txt; any
          // dot anywhere in the path suppresses this.
          if (filename.IndexOf(".") == -1)
          {
            filename += ".txt";
          }


          // Background thread
          downloadWorker.RunWorkerAsync(filename);
          // Each change from here down is undone in RunWorkerCompleted, which must restore all of
          // them.
          Download.Text = "Stop Downloading";
          toolTip.SetToolTip(Download, "Stop downloading");
          downloadStatusLabel.Visible = true;
          EraseMemory.Enabled = false;
          StartRecord.Enabled = false;
          // Cleared so that Dispose, if the form closes mid-download, spins until DoWork's finally
          // sets it back.
          is_download_finished = false;

          SensorSetting.Enabled = false;
          SensorName.Enabled = false;
          SensorNameChangeButton.Enabled = false;
          // Battery polling pauses while the download runs.
          batteryReadTimer.Enabled = false;



          // Show progress bar
          downloadProgressBar.Visible = true;
          
        }
      }
      else
      {
        // Cancel downloading
        downloadWorker.CancelAsync();
        // Only a request: DoWork stops at its next loop check, and until RunWorkerCompleted runs,
        // IsBusy keeps the start branch closed.
        Download.Text = "Download Data";



      }
    }


    // Start record : set the sensor to record mode
    private void StartSample_Click(object sender, EventArgs e)
    {
      // The prompt warns that earlier data is erased, and only Yes proceeds; the threshold is then
      // truncated to ushort and sent with the Hz value from freqValues.
      if(MessageBoxEx.ShowCenterOnParent("This will erase the previous data. Do you want to continue?", "Start Recording", MessageBoxButtons.YesNo, this) == DialogResult.Yes)
      {

        // The Hz value is looked up through the combo index. An empty selection (-1), as when the
        // sensor's max frequency is not listed, cannot be recorded at.
        if (FreqValue.SelectedIndex >= 0 && theUsbDevice.startRecord(freqValues[FreqValue.SelectedIndex], (ushort)ThreshValue.Value))
        {

          messageTextBox.AppendText("Sensor was set to record mode.\r\n");
          messageTextBox.AppendText("Disconnect the sensor to start recording.\r\n");
        }
        else
        {
          messageTextBox.AppendText("Cannot set sensor to record mode.\r\n");
        }
      }

    }

    // Reset sensor
    private void reset_Click(object sender, EventArgs e)
    {
      // Calls the same device method as Update_Click, but reports its result in the message box.
      if (theUsbDevice.updateFirmware())
      {
        messageTextBox.AppendText("Reset sensor\r\n");
      }
      else
      {
        messageTextBox.AppendText("Cannot reset sensor.\r\n");
      }
    }

    /// <summary>
    /// Empty, but subscribed to groupBox1.Enter in InitializeComponent; removing it means removing
    /// that subscription too.
    /// </summary>
    private void groupBox1_Enter(object sender, EventArgs e)
    {

    }

    // Update firmware
    private void Update_Click(object sender, EventArgs e)
    {
      theUsbDevice.updateFirmware();
    }

    /// <summary>
    /// Empty, but subscribed to the form's Load event in InitializeComponent.
    /// </summary>
    private void Form1_Load(object sender, EventArgs e)
    {

    }

    private void SensorNameChangeButton_Click(object sender, EventArgs e)
    {
      // The 20-letter limit is checked on Text.Length, which counts UTF-16 code units; longer
      // names are rejected without contacting the device.
      if(SensorName.Text.Length <= 20)
      {
        if (theUsbDevice.setSensorName(SensorName.Text))
        {
          sensor_name = SensorName.Text;
          messageTextBox.AppendText("Sensor name is set to " + sensor_name + ".\r\n");
        }
        else
        {
          // On a failed write, the box is reset to sensor_name, the last name read from or written
          // to the device.
          SensorName.Text = sensor_name;
          messageTextBox.AppendText("Failed to set sensor name.\r\n");

        }
      }
      else
      {
        messageTextBox.AppendText("Sensor name is too long. Maximum length is 20 letters.\r\n");
      }
    }

    /// <summary>
    /// The dialog receives the shared theUsbDevice, not a new connection, and is modal, so the main
    /// form waits until it closes.
    /// </summary>
    public void SensorSetting_Click(object sender, EventArgs e)
    {
      //Creating an instance 
      SettingForm setting_form = new SettingForm();

      // Set usb device instance
      setting_form.usbDevice = theUsbDevice;

      // Display setting window
      setting_form.ShowDialog();
      
    }

    /// <summary>
    /// Event handler for show plot window
    /// </summary>
    /// <param name="sender">sender instance</param>
    /// <param name="e">arguments</param>
    private void showPlotWindowStripMenuItem_Click(object sender, EventArgs e)
    {
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        // Opens a saved data file with no device involved; readData loads it before plotData draws
        // it.
        PlotForm pf = new PlotForm(openFileDialog.FileName);

        pf.readData(openFileDialog.FileName, 0);


        // plot form
        pf.plotData();

        // Show the plot form
        pf.Show();
      }
    }


    // Show sensor calibration window
    private void sensorCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // CalibrationForm gets the shared device and is shown modally, with this form as its owner.
      CalibrationForm calib_form = new CalibrationForm(theUsbDevice);

      calib_form.ShowDialog(this);
    }

    // Show help 
    private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      // Show User guide website
      System.Diagnostics.Process.Start("https://vendor.example/impact-recorder/");
    }

    /// <summary>
    /// Open firmware upgrade window
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">argument</param>
    private void updateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Create an instance
      LandeRen.FirmwareUpgrade firmware_form = new LandeRen.FirmwareUpgrade(theUsbDevice);

      // Show the instance in the modal state
      firmware_form.ShowDialog(this);
    }

    /// <summary>
    /// Open the about window
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">args</param>
    private void aboutStripMenuItem_Click(object sender, EventArgs e)
    {
      // Make an instance
      About about = new About();

      // Show the window in the modal state
      about.ShowDialog(this);
    }



    /// <summary>
    /// Order matters: the timer stops first so no tick reads the device, the worker is stopped
    /// next, and only then is the device disposed, so DoWork cannot still be using it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      batteryReadTimer.Stop();
      // batteryReadTimer is created in SetTimer, not through components, so it is disposed here
      // and not by components.Dispose.
      batteryReadTimer.Dispose();

      // Wait until the background job will stop
      if (downloadWorker.IsBusy)
      {
        // and stop background job
        downloadWorker.CancelAsync();

        // Wait until it stop
        do
        {

        } while (is_download_finished == false);


      }


      // Terminate usb device
      if (theUsbDevice != null)
      {
        theUsbDevice.Dispose();
      }


      // Release all resources
      if (disposing)
      {
        if (components != null)
        {
          // components holds the toolTip created in InitializeComponent.
          components.Dispose();
        }
      }

      // Close the form
      base.Dispose(disposing);

    }

    // Initialize background job
    private void InitializeBackgroundWorker()
    {
      // This must run after InitializeComponent has created downloadWorker, and only once, because
      // each call would add a second subscription to every event.
      downloadWorker.DoWork += new DoWorkEventHandler(downloadWorker_DoWork);
      downloadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(downloadWorker_RunWorkerCompleted);
      downloadWorker.ProgressChanged += new ProgressChangedEventHandler(downloadWorker_ProgressChanged);
    }

    // Initialize Timer
    private void SetTimer()
    {
      // Created outside InitializeComponent; it stays disabled until usbEvent_receiver sees an
      // attached device.
      batteryReadTimer = new Timer();
        // A Windows Forms timer raises Tick on the UI thread, so OnBatteryTimedEvent can set
        // labels directly.
        batteryReadTimer.Tick += new EventHandler(OnBatteryTimedEvent);

      // Set interval
      batteryReadTimer.Interval = 10000; // 10sec

      // Timer is disabled
      batteryReadTimer.Enabled = false;

    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.downloadWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sensorStatusStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.batteryVoltage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.downloadStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.downloadProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.downloadPercentage = new System.Windows.Forms.ToolStripStatusLabel();
            this.Download = new System.Windows.Forms.Button();
            this.StartRecord = new System.Windows.Forms.Button();
            this.EraseMemory = new System.Windows.Forms.Button();
            this.ThreshValue = new System.Windows.Forms.NumericUpDown();
            this.FreqValue = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SensorNameChangeButton = new System.Windows.Forms.Button();
            this.SensorName = new System.Windows.Forms.TextBox();
            this.HardwareVersion = new System.Windows.Forms.Label();
            this.FirmwareVersion = new System.Windows.Forms.Label();
            this.SerialNumber = new System.Windows.Forms.Label();
            this.ModelNumber = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SensorSetting = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.messageTextBox = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.plotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sensorCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThreshValue)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sensorStatusStripStatusLabel,
            this.batteryVoltage,
            this.toolStripStatusLabel3,
            this.downloadStatusLabel,
            this.downloadProgressBar,
            this.downloadPercentage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 348);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(648, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sensorStatusStripStatusLabel
            // 
            this.sensorStatusStripStatusLabel.AutoToolTip = true;
            this.sensorStatusStripStatusLabel.Name = "sensorStatusStripStatusLabel";
            this.sensorStatusStripStatusLabel.Size = new System.Drawing.Size(79, 17);
            this.sensorStatusStripStatusLabel.Text = "Disconnected";
            this.sensorStatusStripStatusLabel.ToolTipText = "Sensor status";
            // 
            // batteryVoltage
            // 
            this.batteryVoltage.AutoToolTip = true;
            this.batteryVoltage.Name = "batteryVoltage";
            this.batteryVoltage.Size = new System.Drawing.Size(10, 17);
            this.batteryVoltage.Text = " ";
            this.batteryVoltage.ToolTipText = "Battery voltage";
            this.batteryVoltage.Visible = false;
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(514, 17);
            this.toolStripStatusLabel3.Spring = true;
            // 
            // downloadStatusLabel
            // 
            this.downloadStatusLabel.Name = "downloadStatusLabel";
            this.downloadStatusLabel.Size = new System.Drawing.Size(78, 17);
            this.downloadStatusLabel.Text = "Downloading";
            this.downloadStatusLabel.Visible = false;
            // 
            // downloadProgressBar
            // 
            this.downloadProgressBar.AutoToolTip = true;
            this.downloadProgressBar.Maximum = 1000;
            this.downloadProgressBar.Name = "downloadProgressBar";
            this.downloadProgressBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.downloadProgressBar.Size = new System.Drawing.Size(100, 16);
            this.downloadProgressBar.ToolTipText = "Data downloading progress";
            this.downloadProgressBar.Visible = false;
            // 
            // downloadPercentage
            // 
            this.downloadPercentage.AccessibleName = "";
            this.downloadPercentage.AutoSize = false;
            this.downloadPercentage.Name = "downloadPercentage";
            this.downloadPercentage.Size = new System.Drawing.Size(40, 17);
            // 
            // Download
            // 
            this.Download.Enabled = false;
            this.Download.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Download.Location = new System.Drawing.Point(16, 103);
            this.Download.Name = "Download";
            this.Download.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Download.Size = new System.Drawing.Size(115, 34);
            this.Download.TabIndex = 4;
            this.Download.Text = "Download Data";
            this.toolTip.SetToolTip(this.Download, "Download data from the sensor");
            this.Download.UseVisualStyleBackColor = true;
            this.Download.Click += new System.EventHandler(this.Download_Click);
            // 
            // StartRecord
            // 
            this.StartRecord.Enabled = false;
            this.StartRecord.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.StartRecord.Location = new System.Drawing.Point(258, 25);
            this.StartRecord.Name = "StartRecord";
            this.StartRecord.Size = new System.Drawing.Size(103, 62);
            this.StartRecord.TabIndex = 3;
            this.StartRecord.Text = "Start Recording";
            this.toolTip.SetToolTip(this.StartRecord, "Click to set the sensor to record mode");
            this.StartRecord.UseVisualStyleBackColor = true;
            this.StartRecord.Click += new System.EventHandler(this.StartSample_Click);
            // 
            // EraseMemory
            // 
            this.EraseMemory.Enabled = false;
            this.EraseMemory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.EraseMemory.Location = new System.Drawing.Point(137, 103);
            this.EraseMemory.Name = "EraseMemory";
            this.EraseMemory.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.EraseMemory.Size = new System.Drawing.Size(115, 34);
            this.EraseMemory.TabIndex = 5;
            this.EraseMemory.Text = "Erase Memory";
            this.toolTip.SetToolTip(this.EraseMemory, "Erase sensor memory");
            this.EraseMemory.UseVisualStyleBackColor = true;
            this.EraseMemory.Click += new System.EventHandler(this.EraseMemory_Click);
            // 
            // ThreshValue
            // 
            this.ThreshValue.Enabled = false;
            this.ThreshValue.Location = new System.Drawing.Point(137, 25);
            this.ThreshValue.Name = "ThreshValue";
            this.ThreshValue.Size = new System.Drawing.Size(115, 20);
            this.ThreshValue.TabIndex = 1;
            this.toolTip.SetToolTip(this.ThreshValue, "Impacts larger than the threshold will be recorded");
            // 
            // FreqValue
            // 
            this.FreqValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FreqValue.Enabled = false;
            this.FreqValue.FormattingEnabled = true;
            this.FreqValue.Location = new System.Drawing.Point(137, 66);
            this.FreqValue.Name = "FreqValue";
            this.FreqValue.Size = new System.Drawing.Size(115, 21);
            this.FreqValue.TabIndex = 2;
            this.toolTip.SetToolTip(this.FreqValue, "Select recording frequency");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(10, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Serial Number:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(10, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 36;
            this.label8.Text = "Sensor Name:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox1.Controls.Add(this.SensorNameChangeButton);
            this.groupBox1.Controls.Add(this.SensorName);
            this.groupBox1.Controls.Add(this.HardwareVersion);
            this.groupBox1.Controls.Add(this.FirmwareVersion);
            this.groupBox1.Controls.Add(this.SerialNumber);
            this.groupBox1.Controls.Add(this.ModelNumber);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(395, 29);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(243, 148);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Information";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // SensorNameChangeButton
            // 
            this.SensorNameChangeButton.Enabled = false;
            this.SensorNameChangeButton.Location = new System.Drawing.Point(189, 70);
            this.SensorNameChangeButton.Name = "SensorNameChangeButton";
            this.SensorNameChangeButton.Size = new System.Drawing.Size(48, 23);
            this.SensorNameChangeButton.TabIndex = 11;
            this.SensorNameChangeButton.Text = "Set";
            this.toolTip.SetToolTip(this.SensorNameChangeButton, "Change sensor name");
            this.SensorNameChangeButton.UseVisualStyleBackColor = true;
            this.SensorNameChangeButton.Click += new System.EventHandler(this.SensorNameChangeButton_Click);
            // 
            // SensorName
            // 
            this.SensorName.Enabled = false;
            this.SensorName.Location = new System.Drawing.Point(106, 72);
            this.SensorName.Name = "SensorName";
            this.SensorName.Size = new System.Drawing.Size(77, 20);
            this.SensorName.TabIndex = 10;
            this.toolTip.SetToolTip(this.SensorName, "Maximum 20 letters");
            // 
            // HardwareVersion
            // 
            this.HardwareVersion.AutoSize = true;
            this.HardwareVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.HardwareVersion.Location = new System.Drawing.Point(106, 123);
            this.HardwareVersion.Name = "HardwareVersion";
            this.HardwareVersion.Size = new System.Drawing.Size(10, 13);
            this.HardwareVersion.TabIndex = 43;
            this.HardwareVersion.Text = " ";
            // 
            // FirmwareVersion
            // 
            this.FirmwareVersion.AutoSize = true;
            this.FirmwareVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.FirmwareVersion.Location = new System.Drawing.Point(106, 99);
            this.FirmwareVersion.Name = "FirmwareVersion";
            this.FirmwareVersion.Size = new System.Drawing.Size(10, 13);
            this.FirmwareVersion.TabIndex = 42;
            this.FirmwareVersion.Text = " ";
            // 
            // SerialNumber
            // 
            this.SerialNumber.AutoSize = true;
            this.SerialNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SerialNumber.Location = new System.Drawing.Point(106, 51);
            this.SerialNumber.Name = "SerialNumber";
            this.SerialNumber.Size = new System.Drawing.Size(10, 13);
            this.SerialNumber.TabIndex = 40;
            this.SerialNumber.Text = " ";
            // 
            // ModelNumber
            // 
            this.ModelNumber.AutoSize = true;
            this.ModelNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ModelNumber.Location = new System.Drawing.Point(106, 27);
            this.ModelNumber.Name = "ModelNumber";
            this.ModelNumber.Size = new System.Drawing.Size(10, 13);
            this.ModelNumber.TabIndex = 39;
            this.ModelNumber.Text = " ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(10, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 13);
            this.label5.TabIndex = 38;
            this.label5.Text = "Hardware Version:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(10, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 37;
            this.label4.Text = "Firmware Version:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(10, 27);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 13);
            this.label6.TabIndex = 34;
            this.label6.Text = "Model Number:";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Window;
            this.groupBox2.Controls.Add(this.SensorSetting);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.EraseMemory);
            this.groupBox2.Controls.Add(this.FreqValue);
            this.groupBox2.Controls.Add(this.Download);
            this.groupBox2.Controls.Add(this.ThreshValue);
            this.groupBox2.Controls.Add(this.StartRecord);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(12, 29);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(372, 148);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Configuration";
            // 
            // SensorSetting
            // 
            this.SensorSetting.Enabled = false;
            this.SensorSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SensorSetting.Location = new System.Drawing.Point(259, 103);
            this.SensorSetting.Name = "SensorSetting";
            this.SensorSetting.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.SensorSetting.Size = new System.Drawing.Size(102, 33);
            this.SensorSetting.TabIndex = 6;
            this.SensorSetting.Text = "Setting";
            this.toolTip.SetToolTip(this.SensorSetting, "Configure sensor settings");
            this.SensorSetting.UseVisualStyleBackColor = true;
            this.SensorSetting.Click += new System.EventHandler(this.SensorSetting_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(19, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 47;
            this.label2.Text = "Record Threshold";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(19, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 46;
            this.label1.Text = "Record Frequency";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // messageTextBox
            // 
            this.messageTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.messageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.messageTextBox.Location = new System.Drawing.Point(4, 19);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.ReadOnly = true;
            this.messageTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.messageTextBox.Size = new System.Drawing.Size(616, 137);
            this.messageTextBox.TabIndex = 20;
            this.messageTextBox.TabStop = false;
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.Color.White;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plotToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(648, 24);
            this.menuStrip.TabIndex = 44;
            this.menuStrip.Text = "menuStrip";
            // 
            // plotToolStripMenuItem
            // 
            this.plotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileToolStripMenuItem,
            this.sensorCalibrationToolStripMenuItem,
            this.updateFirmwareToolStripMenuItem});
            this.plotToolStripMenuItem.Name = "plotToolStripMenuItem";
            this.plotToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.plotToolStripMenuItem.Text = "File";
            // 
            // openFileToolStripMenuItem
            // 
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            this.openFileToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.openFileToolStripMenuItem.Text = "Open File...";
            this.openFileToolStripMenuItem.Click += new System.EventHandler(this.showPlotWindowStripMenuItem_Click);
            // 
            // sensorCalibrationToolStripMenuItem
            // 
            this.sensorCalibrationToolStripMenuItem.Name = "sensorCalibrationToolStripMenuItem";
            this.sensorCalibrationToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.sensorCalibrationToolStripMenuItem.Text = "Sensor Calibration...";
            this.sensorCalibrationToolStripMenuItem.Click += new System.EventHandler(this.sensorCalibrationToolStripMenuItem_Click);
            // 
            // updateFirmwareToolStripMenuItem
            // 
            this.updateFirmwareToolStripMenuItem.Name = "updateFirmwareToolStripMenuItem";
            this.updateFirmwareToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.updateFirmwareToolStripMenuItem.Text = "Update Firmware...";
            this.updateFirmwareToolStripMenuItem.Click += new System.EventHandler(this.updateFirmwareToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.aboutStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(107, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // aboutStripMenuItem
            // 
            this.aboutStripMenuItem.Name = "aboutStripMenuItem";
            this.aboutStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutStripMenuItem.Text = "About";
            this.aboutStripMenuItem.Click += new System.EventHandler(this.aboutStripMenuItem_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "txt files (*.txt)|*.txt";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.messageTextBox);
            this.groupBox4.Location = new System.Drawing.Point(12, 183);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(626, 162);
            this.groupBox4.TabIndex = 45;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Message";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(648, 370);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Blue Bird";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThreshValue)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Set in Download_Click and read in RunWorkerCompleted to report and plot the saved file.
    /// </summary>
    private string filename;
    /// <summary>
    /// Holds the last name read from or written to the device, used to restore the box after a
    /// failed rename.
    /// </summary>
    private string sensor_name;
    /// <summary>
    /// Marked volatile so the spin loop in Dispose rereads the value written by the worker thread
    /// instead of a cached copy.
    /// </summary>
    private volatile bool is_download_finished;
    private System.Windows.Forms.Timer batteryReadTimer;

    // For impact meter
    private usbDevice theUsbDevice;

    
    // Plot form;
    private PlotForm plotform;

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// freqValues and freqTexts are parallel: each index pairs a Hz value with its label, and combo
    /// indexes map onto them directly, so both must keep the same length and order.
    /// </summary>
    private static readonly UInt16[] freqValues = { 100, 500, 1000, 2000, 4000, 5000, 10000 };
    private static readonly string[] freqTexts = { "100 Hz", "500 Hz", "1000 Hz", "2000 Hz", "4000 Hz", "5000 Hz", "10000 Hz" };
    private System.ComponentModel.BackgroundWorker downloadWorker;
    private StatusStrip statusStrip1;
    private ToolStripStatusLabel downloadStatusLabel;
    private Button Download;
    private Button StartRecord;
    private Button EraseMemory;
    private NumericUpDown ThreshValue;
    private ComboBox FreqValue;
    private Label label7;
    private Label label8;
    private GroupBox groupBox1;
    private GroupBox groupBox2;

    private Label label2;
    private Label label1;
    private ToolStripProgressBar downloadProgressBar;
    private ToolStripStatusLabel sensorStatusStripStatusLabel;
    private ToolStripStatusLabel toolStripStatusLabel3;
    private TextBox SensorName;
    private Label HardwareVersion;
    private Label FirmwareVersion;
    private Label SerialNumber;
    private Label ModelNumber;
    private Label label5;
    private Label label4;
    private Label label6;
    private Button SensorNameChangeButton;
    private TextBox messageTextBox;
    private Button SensorSetting;
    private ToolStripStatusLabel batteryVoltage;

    private ToolTip toolTip;
    private MenuStrip menuStrip;
    private ToolStripMenuItem plotToolStripMenuItem;
    private ToolStripMenuItem openFileToolStripMenuItem;
    private ToolStripMenuItem sensorCalibrationToolStripMenuItem;
    private ToolStripMenuItem updateFirmwareToolStripMenuItem;
    private OpenFileDialog openFileDialog;
    private ToolStripMenuItem helpToolStripMenuItem;
    private ToolStripMenuItem helpToolStripMenuItem1;
    private ToolStripStatusLabel downloadPercentage;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private GroupBox groupBox3;
    private GroupBox groupBox4;
    private ToolStripMenuItem aboutStripMenuItem;
  }
}
