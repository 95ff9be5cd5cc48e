/*
 * Checks how the main window reflects the sensor that Harness plugs in through a copy of the
 * example sensor file. It covers a disconnected start, a single running instance, the information
 * and settings read on plug-in, fallback settings, renaming, starting a recording and the settings
 * window. Most tests build a Main, act through its handlers by reflection, and then read its
 * controls or the sensor file's key=value lines through SensorValue. Modal windows and message
 * boxes are answered by Answering while the handler runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TaldaRia.Tests
{
    public class MainTests : Harness
    {
        [Fact]
        public void StartWithoutSensorShowsDisconnectedAndDisablesTheSensorButtons()
        {
            // Clearing IMPACT_SENSOR before Main is constructed leaves it with no sensor file to
            // connect to.
            Environment.SetEnvironmentVariable("IMPACT_SENSOR", null);
            using (var main = new Main())
            {
                Assert.Equal("Disconnected", Get<ToolStripStatusLabel>(main, "sensorStatusStripStatusLabel").Text);
                // Every sensor-facing button must stay disabled while no sensor is connected.
                foreach (string button in new[] { "Download", "EraseMemory", "StartRecord", "SensorSetting", "SensorNameChangeButton" })
                    Assert.False(Get<Button>(main, button).Enabled);
            }
        }

        [Fact]
        public void SecondLaunchOnlyWarnsThatTheProgramIsRunning()
        {
            // held signals that the other thread owns the mutex, and release tells that thread to
            // let go.
            using (var held = new ManualResetEvent(false))
            using (var release = new ManualResetEvent(false))
            {
                // A separate thread owns the mutex because a Mutex must be released by the thread
                // that acquired it, and it has to stay held while Program.Main runs on this
                // thread.
                var first = new Thread(() =>
                {
                    using (var mutex = new Mutex(false, "singleton.example SingletonApp"))
                    {
                        mutex.WaitOne();
                        held.Set();
                        release.WaitOne();
                        mutex.ReleaseMutex();
                    }
                });
                first.Start();
                held.WaitOne();
                // Program.Main is static and non-public, so it is reached by reflection and
                // invoked with no arguments.
                MethodInfo programMain = typeof(Main).Assembly.GetType("TaldaRia.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                // The warning is the only message box recorded, answered OK, and afterwards no
                // Main window may be left open.
                var texts = Answering(() => programMain.Invoke(null, null));
                // Lets the other thread release the mutex and exit before the checks, so the mutex
                // is not left held.
                release.Set();
                first.Join();
                Assert.Equal(new[] { "Application is already running." }, texts);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is Main);
            }
        }

        [Fact]
        public void PlugInFillsInformationAndSettingsAndUnplugDisables()
        {
            using (var main = new Main())
            {
                // These values come from the example sensor.txt that Harness copies for each test.
                Assert.Equal("IR-500", Get<Label>(main, "ModelNumber").Text);
                Assert.Equal("SN-20481", Get<Label>(main, "SerialNumber").Text);
                Assert.Equal("Drop Test 1", Get<TextBox>(main, "SensorName").Text);
                Assert.Equal("2.3", Get<Label>(main, "FirmwareVersion").Text);
                Assert.Equal("1.1", Get<Label>(main, "HardwareVersion").Text);
                ComboBox frequencies = Get<ComboBox>(main, "FreqValue");
                // The frequencies are listed in rising order, and 1000 Hz is the one selected.
                Assert.Equal(new[] { "100 Hz", "500 Hz", "1000 Hz", "2000 Hz", "4000 Hz", "5000 Hz" }, frequencies.Items.Cast<string>());
                Assert.Equal("1000 Hz", frequencies.SelectedItem);
                Assert.Equal(20m, Get<NumericUpDown>(main, "ThreshValue").Value);
                Assert.Equal("Connected", Get<ToolStripStatusLabel>(main, "sensorStatusStripStatusLabel").Text);
                Assert.True(Get<Button>(main, "Download").Enabled);
                ToolStripStatusLabel voltage = Get<ToolStripStatusLabel>(main, "batteryVoltage");
                Assert.Equal("3.71V", voltage.Text);
                // The battery timer runs while a sensor is connected and must be stopped after the
                // unplug below.
                Assert.True(Get<System.Windows.Forms.Timer>(main, "batteryReadTimer").Enabled);

                // Moving the file away acts as unplugging, and Main has to notice it by itself
                // while PumpUntil runs its events.
                File.Move(SensorFile, SensorFile + ".away");
                try
                {
                    PumpUntil(() => Get<ToolStripStatusLabel>(main, "sensorStatusStripStatusLabel").Text == "Disconnected");
                }
                finally
                {
                    // The file is restored in finally so that Dispose can delete it, whatever the
                    // wait did.
                    File.Move(SensorFile + ".away", SensorFile);
                }
                Assert.False(Get<Button>(main, "Download").Enabled);
                Assert.False(Get<System.Windows.Forms.Timer>(main, "batteryReadTimer").Enabled);
            }
        }

        [Fact]
        public void NoStoredSettingFallsBackToTheHighestFrequencyAndAPartOfMaxAcceleration()
        {
            // With the threshold read as 65535, Main shows the highest listed frequency, 5000 Hz,
            // and a threshold of 100.
            SensorHolds("threshold", "65535");
            using (var main = new Main())
            {
                Assert.Equal("5000 Hz", Get<ComboBox>(main, "FreqValue").SelectedItem);
                Assert.Equal(100m, Get<NumericUpDown>(main, "ThreshValue").Value);
            }
        }

        [Fact]
        public void RenameIsStoredInTheSensorAndReadBackOnTheNextPlugIn()
        {
            using (var main = new Main())
            {
                TextBox name = Get<TextBox>(main, "SensorName");
                name.Text = "Bench B";
                // A seven-character name is accepted and written to the sensor.
                Call(main, "SensorNameChangeButton_Click");
                Assert.Contains("Sensor name is set to Bench B.", Messages(main));

                // A 21-character name is rejected. The second Main below still reads Bench B,
                // which shows the rejected name was not stored.
                name.Text = "A name of twenty-one!";
                Call(main, "SensorNameChangeButton_Click");
                Assert.Contains("Sensor name is too long.", Messages(main));
            }
            using (var main = new Main())
                Assert.Equal("Bench B", Get<TextBox>(main, "SensorName").Text);
        }

        [Fact]
        public void StartRecordingSendsFrequencyThresholdAndStartTime()
        {
            using (var main = new Main())
            {
                // Index 3 of the list checked in
                // PlugInFillsInformationAndSettingsAndUnplugDisables is 2000 Hz, which the sensor
                // file must hold afterwards.
                Get<ComboBox>(main, "FreqValue").SelectedIndex = 3;
                Get<NumericUpDown>(main, "ThreshValue").Value = 35;
                // Starting a recording first asks whether to erase the earlier data, and answering
                // Yes lets it go on.
                var texts = Answering(() => Call(main, "StartSample_Click"), DialogResult.Yes);
                Assert.Equal(new[] { "This will erase the previous data. Do you want to continue?" }, texts);
                Assert.Contains("Sensor was set to record mode.", Messages(main));
            }
            Assert.Equal("2000", SensorValue(SensorFile, "frequency"));
            Assert.Equal("35", SensorValue(SensorFile, "threshold"));
            // The start value holds seconds followed by a second number. Only the seconds are
            // compared against the clock, with a minute allowed.
            long started = long.Parse(SensorValue(SensorFile, "start").Split(' ')[0]);
            Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - started, 0, 60);
        }

        [Fact]
        public void StartRecordingWithNoFrequencyListedSaysItCannot()
        {
            // With max_frequency at 3000 the frequency list comes out empty, so nothing is
            // selected when recording starts.
            SensorHolds("max_frequency", "3000");
            using (var main = new Main())
            {
                Assert.Empty(Get<ComboBox>(main, "FreqValue").Items);
                Answering(() => Call(main, "StartSample_Click"), DialogResult.Yes);
                Assert.Contains("Cannot set sensor to record mode.", Messages(main));
            }
        }

        [Fact]
        public void SettingWindowSendsLightAndAutoSleepAndFlipsTheButtonText()
        {
            using (var main = new Main())
            {
                // The settings window is modal, so its checks run in onWindow while it is open,
                // and Answering closes it afterwards.
                Answering(() => Call(main, "SensorSetting_Click"), onWindow: window =>
                {
                    CheckBox light = Get<CheckBox>(window, "BlueLedCheckBox"), sleep = Get<CheckBox>(window, "AutoSleepCheckBox");
                    // Each change of a check box writes to the sensor file at once, and the box's
                    // text turns to the opposite state.
                    sleep.Checked = true;
                    Assert.Equal("1", SensorValue(SensorFile, "auto_sleep"));
                    Assert.Equal("OFF", sleep.Text);
                    // Switching the light on and back off checks that unchecking writes 0 and
                    // restores the text ON.
                    light.Checked = true;
                    light.Checked = false;
                    Assert.Equal("0", SensorValue(SensorFile, "light"));
                    Assert.Equal("ON", light.Text);
                });
            }
        }
    }
}
