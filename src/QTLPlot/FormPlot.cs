/*
 * Holds the drawing style of one named plot part: line, fill and font colours with their alphas,
 * line width and dash, fill kind and font. Defaults come from SetDefaultData and partly depend on
 * the part name, and a single colour or a palette can replace them. Every colour, brush or pen it
 * returns passes through the private SetColor, which applies the part's alpha and, in gray mode,
 * the gray colour. Styles persist in one binary file per owner, a dictionary from part name to
 * FormPlot, which ReadData and WriteData share.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Binary;

namespace QTLPlot
{
    /// <summary>
    /// Only fields without NonSerialized reach the file, so the owner must set name, form type and
    /// gray settings itself.
    /// </summary>
    [Serializable]
    public class FormPlot
    {
        /// <summary>
        /// Key under which this part's style is stored, and the value that SetDefaultData and the
        /// owner's lookup compare against.
        /// </summary>
        [NonSerialized]
        public string formName;
        [NonSerialized]
        public FormType formType;

        public int lineAlpha;
        public LineType lineType;
        public Color cL;
        public Color cL1;
        public Color cL2;
        [NonSerialized]
        private bool isGray = false;
        public DashStyle lineDashStyle;
        public float lineWidth;

        public int fillAlpha;
        public FillType fillType;
        public Color cF;
        public Color cF1;
        public Color cF2;

        public int fontAlpha;
        public FontsType fontsType;
        public Color cFont;
        public Font font;

        public FormPlot(string formName1, FormType formType1)
        {
            formName = formName1;
            formType = formType1;
            SetDefaultData();
        }
        /// <summary>
        /// Resets every stored style field, then adjusts by name: ChromosomeName gets a 14 pixel
        /// font instead of 12, Background a white fill and dash-dot-dot border, MarkerCalibrator a
        /// 1.0 line width.
        /// </summary>
        public void SetDefaultData()
        {
            lineType = LineType.Solid;
            cL = Color.FromArgb(56, 93, 138);
            cL1 = cL;
            cL2 = cL;
            lineAlpha = 255;
            lineWidth = 2.0f;
            lineDashStyle = DashStyle.Solid;

            fillType = FillType.Solid;
            cF = Color.FromArgb(79, 129, 189);
            cF1 = cF;
            cF2 = cF;
            fillAlpha = 255;

            fontsType = FontsType.Solid;
            font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            cFont = Color.FromArgb(56, 93, 138);
            fontAlpha = 255;
            if (formName == PlotFormType.ChromosomeName.ToString())
            {
                font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            }
            if (formName == PlotFormType.Background.ToString())
            {
                cF = Color.White;
                cF1 = cF;
                cF2 = cF;
                cL = Color.FromArgb(247, 150, 70);
                cL1 = cL;
                cL2 = cL;
                lineDashStyle = DashStyle.DashDotDot;
            }
            if (formName == PlotFormType.MarkerCalibrator.ToString())
            {
                lineWidth = 1.0f;
            }

        }
        /// <summary>
        /// Alphas and the fill and line types stay as they were.
        /// </summary>
        public void SetColor(Color c)
        {
            cF = c;
            cF1 = cF;
            cF2 = cF;

            cL = c;
            cL1 = cL;
            cL2 = cL;

            cFont = c;
        }
        /// <summary>
        /// IDs 0 to 5 each pick a lighter c1 for all fill colours and a darker c2 for line and
        /// font. Any other ID leaves both as the default Color, whose RGB parts are zero, so
        /// outside gray mode the part draws black at its own alphas.
        /// </summary>
        public void SetColorChromosome(int colorID)
        {
            Color c1 = new Color();
            Color c2 = new Color();
            if (colorID == 0)
            {
                c1 = Color.FromArgb(84, 84, 212);
                c2 = Color.FromArgb(26, 3, 197);
            }
            else if (colorID == 1)
            {
                c1 = Color.FromArgb(92, 254, 107);
                c2 = Color.FromArgb(0, 172, 0);
            }
            else if (colorID == 2)
            {
                c1 = Color.FromArgb(254, 63, 48);
                c2 = Color.FromArgb(222, 5, 0);
            }
            else if (colorID == 3)
            {
                c1 = Color.FromArgb(242, 254, 130);
                c2 = Color.FromArgb(198, 203, 1);
            }
            else if (colorID == 4)
            {
                c1 = Color.FromArgb(255, 115, 233);
                c2 = Color.FromArgb(190, 2, 177);
            }
            else if (colorID == 5)
            {
                c1 = Color.FromArgb(147, 233, 255);
                c2 = Color.FromArgb(0, 168, 176);
            }
            cF = c1;
            cF1 = c1;
            cF2 = c1;

            cL = c2;
            cL1 = c2;
            cL2 = c2;

            cFont = c2;
        }
        /// <summary>
        /// Takes this part's style from the file at path, when the file holds one under formName.
        /// </summary>
        public void ReadData(string path)
        {
            // A missing file leaves the current style untouched.
            if (!File.Exists(path)) return;
            FormPlot stored;
            if (ReadFile(path).TryGetValue(formName, out stored))
            {
                // Copying member by member keeps this object, which the owner's list refers to,
                // along with its name, form type and gray settings, which the stored copy does not
                // carry.
                MemberInfo[] members = FormatterServices.GetSerializableMembers(typeof(FormPlot));
                FormatterServices.PopulateObjectMembers(this, members, FormatterServices.GetObjectData(stored, members));
            }
        }
        /// <summary>
        /// Stores this part's style in the file at path under formName, keeping the other parts'.
        /// The name, form type and gray settings are not stored: the owner sets them.
        /// </summary>
        public void WriteData(string path)
        {
            // The whole dictionary is read first so other parts' entries survive; an owner writing
            // N parts therefore reads and rewrites the file N times.
            Dictionary<string, FormPlot> parts = ReadFile(path);
            parts[formName] = this;
            // File.Create fails when the folder is absent, so the folder is created first.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream stream = File.Create(path))
            {
                new BinaryFormatter().Serialize(stream, parts);
            }
        }
        /// <summary>
        /// With no file an empty dictionary comes back, so WriteData starts a new file and ReadData
        /// finds nothing.
        /// </summary>
        private static Dictionary<string, FormPlot> ReadFile(string path)
        {
            if (!File.Exists(path))
            {
                return new Dictionary<string, FormPlot>();
            }
            using (FileStream stream = File.OpenRead(path))
            {
                return (Dictionary<string, FormPlot>)new BinaryFormatter().Deserialize(stream);
            }
        }
        /// <summary>
        /// Not stored; LinkagePlotPar.GetFormPlot sets this and CGray each time it hands out a
        /// part.
        /// </summary>
        public bool IsGray
        {
            get { return isGray; }
            set { isGray = value; }

        }
        public Color CGray
        {
            get { return cGray; }
            set { cGray = value; }

        }
        [NonSerialized]
        private Color cGray = Color.Black;
        /// <summary>
        /// Solid uses cF; the four two-colour kinds use cF1 and cF2. An unlisted fillType gives
        /// null, so callers must check before filling.
        /// </summary>
        public Brush GetFillBrush(Rectangle rectangle)
        {
            if (fillType == FillType.Solid)
            {
                RectangleBrushes.Solid s = new RectangleBrushes.Solid(SetColor(cF, fillAlpha));
                return s.Get(rectangle);
            }
            else if (fillType == FillType.Horizontal)
            {
                RectangleBrushes.Horizontal h = new RectangleBrushes.Horizontal(SetColor(cF1, fillAlpha), SetColor(cF2, fillAlpha));
                return h.Get(rectangle);
            }
            else if (fillType == FillType.Vertical)
            {
                RectangleBrushes.Vertical v = new RectangleBrushes.Vertical(SetColor(cF1, fillAlpha), SetColor(cF2, fillAlpha));
                return v.Get(rectangle);
            }
            else if (fillType == FillType.HorizontalCenterFade)
            {
                RectangleBrushes.HorizontalCenterFade h = new RectangleBrushes.HorizontalCenterFade(SetColor(cF1, fillAlpha), SetColor(cF2, fillAlpha));
                return h.Get(rectangle);
            }
            else if (fillType == FillType.VerticalCenterFade)
            {
                RectangleBrushes.VerticalCenterFade v = new RectangleBrushes.VerticalCenterFade(SetColor(cF1, fillAlpha), SetColor(cF2, fillAlpha));
                return v.Get(rectangle);
            }
            return null;
        }
        /// <summary>
        /// Colour-only pen: Solid uses cL and every other line type takes only cL1, so two-colour
        /// lines show one colour here.
        /// </summary>
        public Pen GetBorderPen()
        {
            Pen p = null;
            if (lineType == LineType.Solid)
            {
                p = new Pen(SetColor(cL, lineAlpha), lineWidth);
            }
            else
            {
                p = new Pen(SetColor(cL1, lineAlpha), lineWidth);
            }
            return SetPen(p, lineDashStyle);
        }
        /// <summary>
        /// The plain pen survives only for line types other than Solid, Horizontal and Vertical;
        /// for those three it is disposed and replaced by a pen built on a rectangle brush, the
        /// latter two from cL1 and cL2.
        /// </summary>
        public Pen GetBorderPen(Rectangle rectangle)
        {
            Pen p = GetBorderPen();
            if (lineType == LineType.Solid)
            {
                p.Dispose();
                p = new Pen(new RectangleBrushes.Solid(SetColor(cL, lineAlpha)).Get(rectangle), lineWidth);
            }
            else if (lineType == LineType.Horizontal)
            {
                p.Dispose();
                p = new Pen(new RectangleBrushes.Horizontal(SetColor(cL1, lineAlpha), SetColor(cL2, lineAlpha)).Get(rectangle), lineWidth);
            }
            else if (lineType == LineType.Vertical)
            {
                p.Dispose();
                p = new Pen(new RectangleBrushes.Vertical(SetColor(cL1, lineAlpha), SetColor(cL2, lineAlpha)).Get(rectangle), lineWidth);
            }
            return SetPen(p, lineDashStyle);
        }
        public Brush GetFontBrush(Rectangle rectangle)
        {
            RectangleBrushes.Solid h = new RectangleBrushes.Solid(SetColor(cFont, fontAlpha));
            return h.Get(rectangle);
        }
        public Color GetFontColor()
        {
            return SetColor(cFont, fontAlpha);
        }
        public Color GetLineColor()
        {
            return SetColor(cL, lineAlpha);
        }
        /// <summary>
        /// Solid fills report cF, other kinds their first colour cF1.
        /// </summary>
        public Color GetFillColor()
        {
            if (fillType == FillType.Solid)
            {
                return SetColor(cF, fillAlpha);
            }
            return SetColor(cF1, fillAlpha);
        }
        private Pen SetPen(Pen p, DashStyle dashStyle)
        {
            if (p != null)
            {
                p.DashStyle = dashStyle;
            }
            return p;
        }
        /// <summary>
        /// Keeps only the RGB of the input and sets the alpha: cF (79, 129, 189) with fillAlpha 128
        /// gives ARGB (128, 79, 129, 189), and in gray mode with cGray black the result is (128, 0,
        /// 0, 0).
        /// </summary>
        private Color SetColor(Color c, int alpha)
        {
            if (isGray)
            {
                c = cGray;
            }
            return Color.FromArgb(alpha, c.R, c.G, c.B);
        }
    }
}
