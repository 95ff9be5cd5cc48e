// Stand-in for ScottPlot 4's Windows Forms control, which no registry serves: only the members that
// PlotForm calls. The drawing is handed on to ScottPlot 5 (alias ScottPlot5) and the rendered image
// is shown, drawn again on Refresh and on resize.
extern alias ScottPlot5;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ScottPlot
{
    public enum MarkerShape { filledCircle, openCircle }

    public enum LineStyle { None, Solid }

    public class Configuration
    {
        /// <summary>
        /// Only stored in this stub. In ScottPlot 4, false stops a double-click from showing the
        /// render benchmark.
        /// </summary>
        public bool DoubleClickBenchmark { get; set; }
    }

    /// <summary>
    /// This stub takes no mouse input, unlike ScottPlot 4's FormsPlot, which pans and zooms with
    /// the mouse.
    /// </summary>
    public class FormsPlot : Control
    {
        public Configuration Configuration { get; } = new Configuration();
        public Plot Plot { get; } = new Plot();
        private Image image;

        public FormsPlot()
        {
            DoubleBuffered = true;
        }

        public override void Refresh()
        {
            if (Width > 0 && Height > 0)
            {
                image?.Dispose();
                Plot.plot.Axes.AutoScale();
                image = Image.FromStream(new MemoryStream(Plot.plot.GetImageBytes(Width, Height, ScottPlot5::ScottPlot.ImageFormat.Png)));
            }
            base.Refresh();
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (image != null)
                e.Graphics.DrawImage(image, 0, 0);
            base.OnPaint(e);
        }
    }

    public class Plot
    {
        internal readonly ScottPlot5::ScottPlot.Plot plot = new ScottPlot5::ScottPlot.Plot();

        public Plot()
        {
            XAxis = new Axis(plot);
        }

        public Axis XAxis { get; }

        public void Title(string title) => plot.Title(title);

        public void XLabel(string label) => plot.XLabel(label);

        public void YLabel(string label) => plot.YLabel(label);

        public void Clear() => plot.Clear();

        public ScatterPlot AddScatter(double[] xs, double[] ys, float markerSize = 5)
        {
            var scatter = plot.Add.Scatter(xs, ys);
            scatter.MarkerSize = markerSize;
            return new ScatterPlot(scatter);
        }
    }

    public class Axis
    {
        private readonly ScottPlot5::ScottPlot.Plot plot;

        internal Axis(ScottPlot5::ScottPlot.Plot plot)
        {
            this.plot = plot;
        }

        /// <summary>With true, the x values are OLE Automation dates shown as date and time.</summary>
        public void DateTimeFormat(bool enable)
        {
            // False does nothing in this stub, while ScottPlot 4 switches the axis back to numeric
            // ticks.
            if (enable)
                plot.Axes.DateTimeTicksBottom();
        }
    }

    public class ScatterPlot
    {
        private readonly ScottPlot5::ScottPlot.Plottables.Scatter scatter;

        internal ScatterPlot(ScottPlot5::ScottPlot.Plottables.Scatter scatter)
        {
            this.scatter = scatter;
        }

        public MarkerShape MarkerShape
        {
            set => scatter.MarkerShape = value == MarkerShape.filledCircle ? ScottPlot5::ScottPlot.MarkerShape.FilledCircle : ScottPlot5::ScottPlot.MarkerShape.OpenCircle;
        }

        public LineStyle LineStyle
        {
            set => scatter.LineWidth = value == LineStyle.None ? 0 : 1;
        }
    }
}
