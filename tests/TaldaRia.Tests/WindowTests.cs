/*
 * Checks the plot window and the dialogs reached from the main window's menu. It covers reading a
 * saved data file, exporting it to an Excel workbook through ClosedXML, the About box, reading and
 * writing calibration, and firmware update mode. Each test gets a tab-separated data file in the
 * download's layout, written by the constructor and deleted in Dispose. The tests drive the
 * windows by reflection with Answering and ChooseFile.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace TaldaRia.Tests
{
    public class WindowTests : Harness
    {
        private readonly string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");

        public WindowTests()
        {
            // The rows for impacts 1 and 2 open with five columns, including peak g and velocity
            // change. The middle row carries only time and acceleration, so the per-impact arrays
            // get two values against three samples.
            File.WriteAllLines(data, new[]
            {
                "Impact\tTime (s)\tAcceleration (g)\tPeak g (g)\tVelocity change (m/s)",
                "1\t1700000000.010000\t12.5\t40\t0.5",
                "1\t1700000000.011000\t40",
                "2\t1700000003.000000\t7.25\t7.25\t0.1",
            });
        }

        public override void Dispose()
        {
            File.Delete(data);
            base.Dispose();
        }

        private static PlotForm PlotWindow()
        {
            // Single fails unless exactly one plot window is open, and Harness.Dispose disposes
            // open forms between tests.
            return Application.OpenForms.OfType<PlotForm>().Single();
        }

        [Fact]
        public void OpenFileDrawsTheSavedDataAndABadLineIsNamed()
        {
            // The plot window stays open after Main is disposed, so PlotWindow finds it
            // afterwards.
            using (var main = new Main())
                Answering(() => Call(main, "showPlotWindowStripMenuItem_Click"), onWindow: dialog => ChooseFile(dialog, data));
            PlotForm plot = PlotWindow();
            // impactIndex and acceleration hold one value per data row, while peakg and vc hold
            // one only for each row that carries them.
            Assert.Equal(new ushort[] { 1, 1, 2 }, plot.impactIndex);
            Assert.Equal(new[] { 12.5, 40, 7.25 }, plot.acceleration);
            Assert.Equal(new[] { 40, 7.25 }, plot.peakg);
            Assert.Equal(new[] { 0.5, 0.1 }, plot.vc);

            // The added line has an unreadable time. The error names it, and the plot still holds
            // the three good rows.
            File.AppendAllLines(data, new[] { "2\tnot a time\t1" });
            var texts = Answering(() => Call(plot, "openToolStripMenuItem_Click"), onWindow: dialog => ChooseFile(dialog, data));
            Assert.Equal(new[] { "Can't read line 4" }, texts);
            Assert.Equal(3, plot.acceleration.Length);
            Assert.Equal(new ushort[] { 1, 1, 2 }, plot.impactIndex);
        }

        [Fact]
        public void ExportToExcelWritesThePlottedNumbers()
        {
            string workbook = Path.ChangeExtension(data, ".xlsx");
            // The PlotForm is built straight from the file without Main, and readData fills its
            // arrays before the export.
            var plot = new PlotForm(data);
            plot.readData(data);
            try
            {
                Answering(() => Call(plot, "saveAsToolStripMenuItem_Click"), onWindow: dialog => ChooseFile(dialog, workbook));
                using (var book = new XLWorkbook(workbook))
                {
                    IXLWorksheet sheet = book.Worksheets.First();
                    Assert.Equal("Impact", sheet.Cell(1, 1).GetString());
                    // Row 1 holds the headers, so data starts at row 2, and the times are written
                    // as numbers rather than text.
                    Assert.Equal(new[] { 1.0, 1700000000.01, 12.5, 40, 0.5 }, Enumerable.Range(1, 5).Select(column => sheet.Cell(2, column).GetDouble()));
                    // The middle data row has no peak g, so its cell stays empty rather than
                    // holding zero.
                    Assert.True(sheet.Cell(3, 4).IsEmpty());
                    Assert.Equal(new[] { 2.0, 1700000003, 7.25, 7.25, 0.1 }, Enumerable.Range(1, 5).Select(column => sheet.Cell(4, column).GetDouble()));
                }
            }
            finally
            {
                File.Delete(workbook);
            }
        }

        [Fact]
        public void AboutShowsNameAndVersionAndClosesWithOk()
        {
            using (var main = new Main())
                Answering(() => Call(main, "aboutStripMenuItem_Click"), onWindow: about =>
                {
                    Assert.Equal("Blue Bird", Get<Label>(about, "ProductLabel").Text);
                    Assert.StartsWith("Version 1.0", Get<Label>(about, "VersionLabel").Text);
                    Get<Button>(about, "OkButton").PerformClick();
                    Assert.False(about.Visible);
                });
        }

        [Fact]
        public void CalibrationReadsTheSensorAndWritesItBack()
        {
            using (var main = new Main())
            {
                var texts = Answering(() => Call(main, "sensorCalibrationToolStripMenuItem_Click"), onWindow: window =>
                {
                    // Reading fills the intercepts and slopes from the example sensor's
                    // calibration line.
                    Get<Button>(window, "ReadCalibration").PerformClick();
                    Assert.Equal(new[] { 2048m, 2050m, 2046m, 0.5m }, new[] { "XIntercept", "YIntercept", "ZIntercept", "ZSlope" }.Select(field => Get<NumericUpDown>(window, field).Value));
                    // Only YSlope changes, and it appears fifth in the written line: the three
                    // intercepts come first, then the X, Y and Z slopes.
                    Get<NumericUpDown>(window, "YSlope").Value = 0.488m;
                    Get<Button>(window, "WriteCalibration").PerformClick();
                });
                Assert.Equal(new[] { "Read calibration information successfully.", "Set calibration information successfully." }, texts);
            }
            Assert.Equal("2048 2050 2046 0.5 0.488 0.5", SensorValue(SensorFile, "calibration"));

            // Without a sensor, the same Read button reports failure in a message box.
            Environment.SetEnvironmentVariable("IMPACT_SENSOR", null);
            using (var main = new Main())
            {
                var texts = Answering(() => Call(main, "sensorCalibrationToolStripMenuItem_Click"), onWindow: window => Get<Button>(window, "ReadCalibration").PerformClick());
                Assert.Equal(new[] { "Cannot read calibration information." }, texts);
            }
        }

        [Fact]
        public void FirmwareUpdateSendsTheSensorIntoUpdateModeAndItLeavesTheBus()
        {
            using (var main = new Main())
            {
                Answering(() => Call(main, "updateFirmwareToolStripMenuItem_Click"), onWindow: window =>
                {
                    // Entering update mode makes the sensor drop off, so once the window closes
                    // Main shows Disconnected.
                    Get<Button>(window, "UpdateModeButton").PerformClick();
                    Assert.Equal("The sensor is in firmware update mode.", Get<Label>(window, "StatusLabel").Text);
                });
                Assert.Equal("Disconnected", Get<ToolStripStatusLabel>(main, "sensorStatusStripStatusLabel").Text);
            }
            // With no sensor, the window reports failure in its status label instead of a message
            // box.
            Environment.SetEnvironmentVariable("IMPACT_SENSOR", null);
            using (var main = new Main())
                Answering(() => Call(main, "updateFirmwareToolStripMenuItem_Click"), onWindow: window =>
                {
                    Get<Button>(window, "UpdateModeButton").PerformClick();
                    Assert.Equal("Cannot set the sensor to firmware update mode.", Get<Label>(window, "StatusLabel").Text);
                });
        }
    }
}
