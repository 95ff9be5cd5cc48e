/*
 * Drives the main window's download button against a sensor file and checks the saved
 * tab-separated file, the plot, stopping, unplugging, a failed save and erasing. Each test builds
 * a Main and answers the save dialog through Answering and ChooseFile with the temp path held in
 * saved. Because the download finishes on a worker, each test then pumps window events until the
 * message box text shows the outcome. Dispose removes the saved file before the base class
 * disposes the open forms and deletes the sensor file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TaldaRia.Tests
{
    public class DownloadTests : Harness
    {
        // Saved without a dot, so Download_Click adds ".txt"
        private readonly string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public override void Dispose()
        {
            File.Delete(saved + ".txt");
            base.Dispose();
        }

        /// <summary>
        /// Types the saved path into the save dialog that Download_Click opens, then waits up to
        /// PumpUntil's five seconds for expectedMessage, failing the test if it never appears.
        /// </summary>
        private void Download(Main main, string expectedMessage)
        {
            Answering(() => Call(main, "Download_Click"), onWindow: dialog => ChooseFile(dialog, saved));
            PumpUntil(() => Messages(main).Contains(expectedMessage));
        }

        /// <summary>An impact long enough that its download can be stopped or cut short.</summary>
        private void RecordALongImpact()
        {
            // All 100000 samples share the sample=9 prefix, so they form one impact that the
            // worker needs a while to read.
            File.AppendAllLines(SensorFile, Enumerable.Range(0, 100000).Select(tick => "sample=9 " + tick + " 2100 2048 2048"));
        }

        [Fact]
        public void DownloadConvertsRawCountsSavesPeakGAndVelocityChangeAndPlots()
        {
            // Intercept 2048 counts and 0.5 g a count on each axis; 1000 Hz from 1700000000.5 s
            SensorHolds("calibration", "2048 2048 2048 0.5 0.5 0.5");
            SensorHolds("start", "1700000000 500000000");
            // Drops every sample line the example file holds and appends these five, so the
            // download sees exactly two impacts. Worked through the calibration: (2084-2048)×0.5 =
            // 18 g and (2096-2048)×0.5 = 24 g, giving √(18²+24²) = 30 g.
            File.WriteAllLines(SensorFile, File.ReadAllLines(SensorFile).Where(line => !line.StartsWith("sample=")).Concat(new[]
            {
                "sample=1 10 2068 2048 2048", // 10 g
                "sample=1 11 2084 2096 2048", // 18 g and 24 g: 30 g
                "sample=1 12 2048 2048 2088", // 20 g
                "sample=2 50 1968 2048 2048", // -40 g: 40 g
                "sample=2 51 4095 2048 2048", // 1023.5 g, the converter's limit
            }));
            using (var main = new Main())
            {
                Download(main, "Data was downloaded to " + saved + ".txt");
                // A finished download also opens a plot window.
                Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is PlotForm);
                // Only the last sample, at count 4095, is flagged over range.
                var samples = Get<usbDevice>(main, "theUsbDevice").datalist;
                Assert.Equal(new ushort[] { 0, 0, 0, 0, 1 }, samples.Select(sample => sample.over_range));
            }
            string[][] rows = File.ReadAllLines(saved + ".txt").Skip(1).Select(line => line.Split('\t')).ToArray();
            // The first row of each impact carries five columns (impact, time, acceleration, peak
            // g, velocity change) and the others carry three, so rows 0 and 3 open impacts 1 and
            // 2.
            Assert.Equal(new[] { 5, 3, 3, 5, 3 }, rows.Select(row => row.Length));
            // Tick 10 at 1000 Hz is 0.010 s after a start of 1700000000 s plus 500000000 ns,
            // giving .510000; tick 51 gives .551000.
            Assert.Equal("1700000000.510000", rows[0][1]);
            Assert.Equal("1700000000.551000", rows[4][1]);
            Assert.Equal(new[] { 10, 30, 20, 40, 1023.5 }, rows.Select(row => Math.Round(double.Parse(row[2]), 9)));
            // Peak g, then velocity change: the impact's accelerations x 9.81 m/s² x 1 ms
            Assert.Equal(30, double.Parse(rows[0][3]), 9);
            // Impact 1 sums 10 + 30 + 20 = 60 g over its three samples.
            Assert.Equal(60 * 9.81 * 0.001, double.Parse(rows[0][4]), 9);
            // Impact 2 peaks at the clipped 1023.5 g and sums 40 + 1023.5 = 1063.5 g.
            Assert.Equal(1023.5, double.Parse(rows[3][3]), 9);
            Assert.Equal(1063.5 * 9.81 * 0.001, double.Parse(rows[3][4]), 9);
        }

        [Fact]
        public void StopDownloadingCancelsTheWorker()
        {
            // The long impact keeps the worker busy, so the second click still finds it running.
            RecordALongImpact();
            using (var main = new Main())
            {
                // Both clicks run inside Answering so that the save dialog from the first click is
                // answered. The button's changed text shows that the worker has started, and the
                // second click on the same button cancels it.
                Answering(() =>
                {
                    Call(main, "Download_Click");
                    Assert.Equal("Stop Downloading", Get<Button>(main, "Download").Text);
                    Call(main, "Download_Click");
                }, onWindow: dialog => ChooseFile(dialog, saved));
                // After cancelling, the button must return to its idle text.
                PumpUntil(() => Messages(main).Contains("Dowloading was stopped."));
                Assert.Equal("Download Data", Get<Button>(main, "Download").Text);
            }
        }

        [Fact]
        public void UnplugDuringDownloadIsReportedAsAFailure()
        {
            RecordALongImpact();
            using (var main = new Main())
            {
                Answering(() => Call(main, "Download_Click"), onWindow: dialog => ChooseFile(dialog, saved));
                // Moving the sensor file away stands for pulling the sensor out mid-download.
                File.Move(SensorFile, SensorFile + ".away");
                try
                {
                    // Both the success and the failure texts contain "download", so the wait ends
                    // on either outcome, and only then does the test check that it was the
                    // failure.
                    PumpUntil(() => Messages(main).Contains("download"));
                }
                finally
                {
                    // The file is put back even if the wait fails, so that Harness.Dispose can
                    // delete it.
                    File.Move(SensorFile + ".away", SensorFile);
                }
                Assert.Contains("Can't download data.", Messages(main));
            }
        }

        [Fact]
        public void AFailedSaveIsReportedFromTheWindowsThread()
        {
            // Saving into a folder that is removed during the run makes the final save fail.
            string folder = saved + ".d";
            Directory.CreateDirectory(folder);
            RecordALongImpact();
            // As under Application.Run, so that the worker's events come back to the window's thread
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (var main = new Main())
            {
                main.Show();
                var writers = new HashSet<int>();
                // Records the thread behind every change to the message box, so the test can check
                // that all of them came from the test's own thread.
                Get<TextBox>(main, "messageTextBox").TextChanged += (sender, e) => writers.Add(Thread.CurrentThread.ManagedThreadId);
                Answering(() => Call(main, "Download_Click"), onWindow: dialog => ChooseFile(dialog, Path.Combine(folder, "run")));
                // The folder goes away while the download runs, and the stopped download saves what it has
                Directory.Delete(folder);
                // Waiting for progress makes sure the worker is reading before the stop click.
                PumpUntil(() => Get<ToolStripProgressBar>(main, "downloadProgressBar").Value > 0);
                // Stopping makes the download save what it has read, into the folder that no
                // longer exists.
                Call(main, "Download_Click");
                PumpUntil(() => Messages(main).Contains("Dowloading was stopped."));
                Assert.Contains("Can't save data to file.", Messages(main));
                Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, writers);
            }
        }

        [Fact]
        public void EraseEmptiesTheSensorSoTheNextDownloadHasNoData()
        {
            using (var main = new Main())
            {
                // The confirmation is answered Yes, and its text is the only message box recorded.
                var texts = Answering(() => Call(main, "EraseMemory_Click"), DialogResult.Yes);
                Assert.Equal(new[] { "This will erase the previous data. Do you want to continue?" }, texts);
                Assert.Contains("Memory is erased.", Messages(main));
                Download(main, "No data was downloaded.");
            }
            // With no data, the download writes no file.
            Assert.False(File.Exists(saved + ".txt"));
        }
    }
}
