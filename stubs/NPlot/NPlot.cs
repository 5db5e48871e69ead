// Stand-in for the NPlot charting library, which no package registry serves here. It holds only
// what the QTLPlot chart code calls: the plot interfaces, a linear axis drawn onto a Graphics, the
// world-to-pixel transform and the rectangle brushes. Written for this project from those callers;
// it is compiled into the QTLPlot assembly, in the namespace where the chart code looks it up.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace QTLPlot
{
    public interface IDrawable
    {
        void Draw(Graphics g, PhysicalAxis xAxis, PhysicalAxis yAxis);
    }

    public interface IPlot : IDrawable
    {
        string Label { get; set; }
        bool ShowInLegend { get; set; }
        Axis SuggestXAxis();
        Axis SuggestYAxis();
        void DrawInLegend(Graphics g, Rectangle startEnd);
        void WriteData(StringBuilder sb, RectangleD region, bool onlyInRegion);
    }

    /// <summary>
    /// A region in world coordinates, handed to IPlot.WriteData.
    /// </summary>
    public struct RectangleD
    {
    }

    /// <summary>
    /// An axis over the world range WorldMin..WorldMax. Reversed puts WorldMax at the physical
    /// minimum. A Hidden axis only maps values and draws nothing.
    /// </summary>
    public abstract class Axis
    {
        private const float tickLength = 4;

        public double WorldMin;
        public double WorldMax;
        public bool Reversed;
        public bool Hidden;
        public string Label = string.Empty;
        public Pen AxisPen = new Pen(Color.Black);
        public Font LabelFont = new Font("Arial", 12, GraphicsUnit.Pixel);
        public Color LabelColor = Color.Black;
        public Font TickTextFont = new Font("Arial", 10, GraphicsUnit.Pixel);
        public Color TickTextColor = Color.Black;
        public bool TickTextNextToAxis = true;
        public bool HideTickText;

        /// <summary>
        /// The point on the line physicalMin..physicalMax where a world value lies.
        /// </summary>
        public PointF WorldToPhysical(double value, Point physicalMin, Point physicalMax)
        {
            double t = WorldMax == WorldMin ? 0 : (value - WorldMin) / (WorldMax - WorldMin);
            if (Reversed)
            {
                t = 1 - t;
            }
            return new PointF((float)(physicalMin.X + t * (physicalMax.X - physicalMin.X)), (float)(physicalMin.Y + t * (physicalMax.Y - physicalMin.Y)));
        }

        /// <summary>
        /// Draws the axis line, a tick mark at each round value with its number unless
        /// HideTickText, and the label centred beyond them. Ticks, numbers and label go on the left
        /// of the direction physicalMin to physicalMax (above a left-to-right axis); numbers not
        /// TickTextNextToAxis go on the other side of the line. bounds covers all that is drawn.
        /// </summary>
        public void Draw(Graphics g, Point physicalMin, Point physicalMax, out Rectangle bounds)
        {
            RectangleF box = RectangleF.FromLTRB(Math.Min(physicalMin.X, physicalMax.X), Math.Min(physicalMin.Y, physicalMax.Y), Math.Max(physicalMin.X, physicalMax.X), Math.Max(physicalMin.Y, physicalMax.Y));
            if (Hidden)
            {
                bounds = Rectangle.Round(box);
                return;
            }
            g.DrawLine(AxisPen, physicalMin, physicalMax);

            float dx = physicalMax.X - physicalMin.X;
            float dy = physicalMax.Y - physicalMin.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            float nx = length == 0 ? 0 : dy / length;
            float ny = length == 0 ? 0 : -dx / length;
            float labelOffset = tickLength;
            double range = Math.Abs(WorldMax - WorldMin);
            if (range > 0)
            {
                double raw = range / 5;
                double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
                double r = raw / magnitude;
                double step = magnitude * (r < 1.5 ? 1 : r < 3.5 ? 2 : r < 7.5 ? 5 : 10);
                double low = Math.Min(WorldMin, WorldMax);
                using (Brush tickBrush = new SolidBrush(TickTextColor))
                {
                    for (long k = (long)Math.Ceiling(low / step); k * step <= low + range * (1 + 1e-9); k++)
                    {
                        PointF p = WorldToPhysical(k * step, physicalMin, physicalMax);
                        PointF tickEnd = new PointF(p.X + nx * tickLength, p.Y + ny * tickLength);
                        g.DrawLine(AxisPen, p, tickEnd);
                        box = RectangleF.Union(box, RectangleF.FromLTRB(Math.Min(p.X, tickEnd.X), Math.Min(p.Y, tickEnd.Y), Math.Max(p.X, tickEnd.X), Math.Max(p.Y, tickEnd.Y)));
                        if (!HideTickText)
                        {
                            string text = (k * step).ToString("G6");
                            float side = TickTextNextToAxis ? 1 : -1;
                            RectangleF textBox = TextBox(g, text, TickTextFont, p, nx * side, ny * side, TickTextNextToAxis ? tickLength + 1 : 1);
                            g.DrawString(text, TickTextFont, tickBrush, textBox.Location);
                            box = RectangleF.Union(box, textBox);
                            if (TickTextNextToAxis)
                            {
                                labelOffset = Math.Max(labelOffset, tickLength + 1 + Math.Abs(nx) * textBox.Width + Math.Abs(ny) * textBox.Height);
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(Label))
            {
                PointF middle = new PointF((physicalMin.X + physicalMax.X) / 2f, (physicalMin.Y + physicalMax.Y) / 2f);
                RectangleF labelBox = TextBox(g, Label, LabelFont, middle, nx, ny, labelOffset + 2);
                using (Brush labelBrush = new SolidBrush(LabelColor))
                {
                    g.DrawString(Label, LabelFont, labelBrush, labelBox.Location);
                }
                box = RectangleF.Union(box, labelBox);
            }
            bounds = Rectangle.Round(box);
        }

        /// <summary>
        /// Where text goes when it sits offset pixels from point p along the unit normal (nx, ny).
        /// </summary>
        private static RectangleF TextBox(Graphics g, string text, Font font, PointF p, float nx, float ny, float offset)
        {
            SizeF size = g.MeasureString(text, font);
            float along = offset + Math.Abs(nx) * size.Width / 2 + Math.Abs(ny) * size.Height / 2;
            return new RectangleF(p.X + nx * along - size.Width / 2, p.Y + ny * along - size.Height / 2, size.Width, size.Height);
        }
    }

    public class LinearAxis : Axis
    {
        public LinearAxis(double worldMin, double worldMax)
        {
            WorldMin = worldMin;
            WorldMax = worldMax;
        }
    }

    /// <summary>
    /// An axis placed on the page: its world range runs from pixel PhysicalMin to PhysicalMax.
    /// </summary>
    public class PhysicalAxis
    {
        public Axis Axis;
        public Point PhysicalMin;
        public Point PhysicalMax;

        public PhysicalAxis(Axis axis, Point physicalMin, Point physicalMax)
        {
            Axis = axis;
            PhysicalMin = physicalMin;
            PhysicalMax = physicalMax;
        }
    }

    public interface ITransform2D
    {
        PointF Transform(double x, double y);
    }

    /// <summary>
    /// Maps world coordinates to pixels, linearly over each axis.
    /// </summary>
    public class Transform2D : ITransform2D
    {
        private readonly PhysicalAxis xAxis;
        private readonly PhysicalAxis yAxis;

        private Transform2D(PhysicalAxis xAxis, PhysicalAxis yAxis)
        {
            this.xAxis = xAxis;
            this.yAxis = yAxis;
        }

        public static ITransform2D GetTransformer(PhysicalAxis xAxis, PhysicalAxis yAxis)
        {
            return new Transform2D(xAxis, yAxis);
        }

        public PointF Transform(double x, double y)
        {
            float px = xAxis.Axis.WorldToPhysical(x, xAxis.PhysicalMin, xAxis.PhysicalMax).X;
            float py = yAxis.Axis.WorldToPhysical(y, yAxis.PhysicalMin, yAxis.PhysicalMax).Y;
            return new PointF(px, py);
        }
    }

    public interface IRectangleBrush
    {
        Brush Get(Rectangle rectangle);
    }

    /// <summary>
    /// Brushes made for a rectangle: solid, or a gradient over it from colour 1 to colour 2
    /// (left to right, or top to bottom); the center fades run colour 1 at the edges to colour 2
    /// in the middle.
    /// </summary>
    public class RectangleBrushes
    {
        public class Solid : IRectangleBrush
        {
            private readonly Color color;

            public Solid(Color color)
            {
                this.color = color;
            }

            public Brush Get(Rectangle rectangle)
            {
                return new SolidBrush(color);
            }
        }

        public abstract class Gradient : IRectangleBrush
        {
            private readonly Color color1;
            private readonly Color color2;
            private readonly LinearGradientMode mode;
            private readonly bool centerFade;

            protected Gradient(Color color1, Color color2, LinearGradientMode mode, bool centerFade)
            {
                this.color1 = color1;
                this.color2 = color2;
                this.mode = mode;
                this.centerFade = centerFade;
            }

            public Brush Get(Rectangle rectangle)
            {
                LinearGradientBrush brush = new LinearGradientBrush(rectangle, color1, color2, mode);
                if (centerFade)
                {
                    brush.SetBlendTriangularShape(0.5f);
                }
                return brush;
            }
        }

        public class Horizontal : Gradient
        {
            public Horizontal(Color color1, Color color2) : base(color1, color2, LinearGradientMode.Horizontal, false)
            {
            }
        }

        public class Vertical : Gradient
        {
            public Vertical(Color color1, Color color2) : base(color1, color2, LinearGradientMode.Vertical, false)
            {
            }
        }

        public class HorizontalCenterFade : Gradient
        {
            public HorizontalCenterFade(Color color1, Color color2) : base(color1, color2, LinearGradientMode.Horizontal, true)
            {
            }
        }

        public class VerticalCenterFade : Gradient
        {
            public VerticalCenterFade(Color color1, Color color2) : base(color1, color2, LinearGradientMode.Vertical, true)
            {
            }
        }
    }
}
