/*
 * Lays out and paints one linkage group as a vertical rounded bar with marker ticks, position and
 * name labels, an optional LOD profile beside it, and optional QTL bands and names. Initialize
 * turns the marker data into absolute positions, spreads label positions so text rows do not
 * overlap, and measures text. GetWidth and GetHeight then fix the column x offsets and the top
 * offset that Draw, the tooltip code and the suggested axes all read. Positions stay in data
 * units; a centromere opens a gap of one bar width, which GetP_Cen adds on the way to the screen
 * and the tooltip code removes on the way back. The layout fields pick up changes to Data, Par or
 * the centromere position only when Initialize runs again.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace QTLPlot
{
    /// <summary>
    /// Sizes come in pairs: a plain field in plot units and a _T field multiplied by sizeWidth or
    /// sizeLength for drawing with the Graphics. Text measured with the Graphics is divided by the
    /// same factors to bring it back to plot units.
    /// </summary>
    public class LinkagePlot : IPlot, IDrawable
	{
        #region Fields
        /// <summary>
        /// Absolute marker positions from GetPos, in data order; element 0 is the top of the bar.
        /// </summary>
        private double[] dataPos;
        /// <summary>
        /// Per-marker interval: element 0 is the first position itself, later elements the distance
        /// to the previous marker. Draw shows these as label text when spaceType is not Positions.
        /// </summary>
        private double[] dataInterval;
        /// <summary>
        /// Midpoints between consecutive markers, with element 0 being the first position; interval
        /// labels are anchored here.
        /// </summary>
        private double[] dataIntervalPos;
        /// <summary>
        /// First marker position, the top end of the bar; the tooltip hit test and the suggested y
        /// axis are measured from here.
        /// </summary>
        private float chromosomeL0 = 0;
        /// <summary>
        /// Marker label positions after GetNewPos has pushed them at least one MarkerName font
        /// height apart; same length and order as dataPos.
        /// </summary>
        private double[] newPosNamePos;
        private double[] newInterval;
        /// <summary>
        /// Interval label positions spread the same way, with element 0 left at the first marker.
        /// </summary>
        private double[] newIntervalPos;
        private string lodTitle = "LOD Score";
        private float barW = 0;
        private float barL = 0;
        /// <summary>
        /// barW_T is barW scaled by sizeWidth; barW_T_L scales the same width by sizeLength
        /// instead.
        /// </summary>
        private float barW_T = 0;
        private float barW_T_L = 0;
        private float barL_T = 0;
        private float spaceW = 0;
        private float spaceL = 0;
        private float spaceW_T = 0;
        private float spaceL_T = 0;
        /// <summary>
        /// Width of one column of marker text in plot units: the widest position or name plus one
        /// "0".
        /// </summary>
        private float widthWord = 0;
        private float widthWord_T = 0;
        /// <summary>
        /// Centromere position in data units, or -1 when Initialize found no centromere; GetP_Cen
        /// ignores values outside 0 to barL.
        /// </summary>
        private float centromereH = -1;
        private float centromereH_T = -1;
        /// <summary>
        /// Largest LOD value and its drawn length lodMax * sizeLOD; the LOD axis spans this length
        /// to the right of pLODX.
        /// </summary>
        private float lodMax = 0;
        private float lodMax_Size = 0;
        /// <summary>
        /// Width of the widest QTL name in plot units, used for the QTL name column.
        /// </summary>
        private float widthWordQTL = 0;
        private float widthWordQTL_T = 0;
        /// <summary>
        /// Data position last found under the mouse by GetMousePoint, or -1000 when the cursor was
        /// off the bar; SetCentromere reads it.
        /// </summary>
        private float mousePoint = -1000;
        /// <summary>
        /// QTL name entries for the selected traits, ordered by posLine, with name rows spread
        /// apart; built by GetNewQTLNamePos and grouped by GetNewQTLPos and GetNewQTLPosName.
        /// </summary>
        private List<QTLNamePos> newQTLPos = new List<QTLNamePos>();
        /// <summary>
        /// One color per trait, indexed like dataTraitName; left empty when there are no trait
        /// names.
        /// </summary>
        private List<Color> traitColor = new List<Color>();
        private bool showInLegend_;
        /// <summary>
        /// Total layout width and height in plot units; the _T forms are what Width and Height
        /// report.
        /// </summary>
        private float width = 0;
        private float width_T = 0;
        private float height = 0;
        private float height_T = 0;
        /// <summary>
        /// Left x of the bar, and pChromosomeY, the distance from the plot top down to
        /// chromosomeL0; both in plot units and set by GetWidth and GetHeight.
        /// </summary>
        private float pChromosomeX = 0;
        private float pChromosomeY = 0;
        /// <summary>
        /// Left x of the position, marker name, LOD and QTL name columns. 0 marks a column GetWidth
        /// did not place; Draw tests for x above 0 and compares with pChromosomeX to pick a side.
        /// Equal pPositionX and pMarkerX make Draw write one combined name:position label.
        /// </summary>
        private float pPositionX = 0;
        private float pMarkerX = 0;
        private float pLODX = 0;
        private float pQTLX = 0;
        private string label_ = "";
        private LinkagePlotData dataLinkage;
        private LinkagePlotPar parLinkage;
        #endregion

        #region Propertys
        public string Label
        {
            get { return this.label_; }
            set { this.label_ = value; }
        }
        public bool ShowInLegend
        {
            get { return this.showInLegend_; }
            set { this.showInLegend_ = value; }
        }
        /// <summary>
        /// Setting Data or Par does not rerun Initialize, so the layout fields keep describing the
        /// previous values until it is called.
        /// </summary>
        public LinkagePlotData Data
        {
            get { return this.dataLinkage; }
            set { this.dataLinkage = value; }
        }
        public LinkagePlotPar Par
        {
            get { return this.parLinkage; }
            set { this.parLinkage = value; }
        }
        #endregion

        #region Plotter.Constructor
        /// <summary>
        /// Construct a new linkage plotter
        /// </summary>
        /// <param name="basePlotData">the linkage data to plot</param>
        /// <param name="basePlotPar">the options to use for this particular plot</param>
        public LinkagePlot(LinkagePlotData basePlotData, BasePlotPar basePlotPar)
        {
            // The cast throws InvalidCastException for any other BasePlotPar type. Initialize has
            // to run here because Width, Height, Draw and the axis suggestions all read fields it
            // fills.
            this.dataLinkage = basePlotData;
            this.parLinkage = (LinkagePlotPar)basePlotPar;
            this.Initialize();
        }
        #endregion

        #region Plotter.Methods
        /// <summary>
        /// Returns the layout fields to their initial values, so a repeated Initialize, or one that
        /// stops early on an empty marker list, keeps no sizes from the previous data. mousePoint,
        /// the label and the legend flag are left as they are.
        /// </summary>
        private void SetDefaultPar()
        {
            this.dataPos = null;
            this.dataInterval = null;
            this.dataIntervalPos = null;
            this.newPosNamePos = null;
            this.newInterval = null;
            this.newIntervalPos = null;
            this.chromosomeL0 = 0;
            this.barW = 0;
            this.barL = 0;
            this.barW_T = 0;
            this.barW_T_L = 0;
            this.barL_T = 0;
            this.spaceW = 0;
            this.spaceL = 0;
            this.spaceW_T = 0;
            this.spaceL_T = 0;
            this.widthWord = 0;
            this.widthWord_T = 0;
            this.centromereH = -1;
            this.centromereH_T = -1;
            this.lodMax = 0;
            this.lodMax_Size = 0;
            this.widthWordQTL = 0;
            this.widthWordQTL_T = 0;
            this.newQTLPos = new List<QTLNamePos>();
            this.traitColor = new List<Color>();
            this.width = 0;
            this.width_T = 0;
            this.height = 0;
            this.height_T = 0;
            this.pChromosomeX = 0;
            this.pChromosomeY = 0;
            this.pPositionX = 0;
            this.pMarkerX = 0;
            this.pLODX = 0;
            this.pQTLX = 0;
        }
        /// <summary>
        /// Rebuilds the layout from Data and Par. The order matters: label spreading needs dataPos,
        /// GetWidth reads widthWord, widthWordQTL and lodMax_Size, and GetHeight reads
        /// newPosNamePos, so the Whole region has to come last.
        /// </summary>
        public void Initialize()
        {
            this.SetDefaultPar();
            // With no markers the method stops after the reset, leaving dataPos and the spread
            // arrays null and every size zero.
            if (this.dataLinkage.dataMarkerPosition.Length == 0)
            {
                return;
            }

            #region Chromosome
            this.dataPos = GetPos(this.dataLinkage.dataMarkerPosition, this.dataLinkage.dataSpaceType);
            this.dataInterval = this.GetInterval(this.dataPos);
            this.dataIntervalPos = this.GetIntervalPos(this.dataPos);
            this.chromosomeL0 = (float)this.dataPos[0];

            // The minimum label spacing is the MarkerName font height divided by sizeLength.
            // Example: font height 12 and sizeLength 4 give a spacing of 3 plot units.
            this.newPosNamePos = this.GetNewPos(this.dataPos, this.parLinkage.GetFormPlot(PlotFormType.MarkerName).font.Height / this.parLinkage.sizeLength);
            this.newInterval = this.GetNewInterval(this.newPosNamePos);
            // Interval labels use the same spacing but are spread independently of the marker
            // labels.
            this.newIntervalPos = this.GetNewIntervalPos(this.dataPos, this.parLinkage.GetFormPlot(PlotFormType.MarkerName).font.Height / this.parLinkage.sizeLength);

            this.barW = this.parLinkage.barWidth;
            // barL is the chromosome length from the data; the centromere gap and the rounded ends
            // are added on top of it in GetHeight.
            this.barL = (float)this.dataLinkage.GetDataLength();
            this.barW_T = this.barW * this.parLinkage.sizeWidth;
            this.barW_T_L = this.barW * this.parLinkage.sizeLength;
            this.barL_T = this.barL * this.parLinkage.sizeLength;
            // space is given in scaled units, so it is divided by each scale factor to get plot
            // units in each direction; spaceW_T and spaceL_T scale it back.
            this.spaceW = this.parLinkage.space / this.parLinkage.sizeWidth;
            this.spaceL = this.parLinkage.space / this.parLinkage.sizeLength;
            this.spaceW_T = this.spaceW * this.parLinkage.sizeWidth;
            this.spaceL_T = this.spaceL * this.parLinkage.sizeLength;
            this.widthWord = this.GetWidthWord();
            this.widthWord_T = this.widthWord * this.parLinkage.sizeWidth;
            // centromereH is set only when the data reports a centromere at this point, so a
            // centromere placed later needs another Initialize to open its gap.
            if (this.dataLinkage.IsCentromere())
            {
                this.centromereH = this.dataLinkage.dataCentromerePos;
                this.centromereH_T = this.centromereH * this.parLinkage.sizeLength;
            }
            #endregion

            #region LOD
            if (this.dataLinkage.dataLOD != null)
            {
                this.lodMax = this.dataLinkage.lodMax;
                // Example: lodMax 8 and sizeLOD 2 reserve 16 plot units for the LOD axis.
                this.lodMax_Size = this.lodMax * this.parLinkage.sizeLOD;
            }
            #endregion

            #region QTL
            if (this.dataLinkage.dataQTL != null)
            {
                this.widthWordQTL = this.GetWidthWordQTL();
                this.widthWordQTL_T = this.widthWordQTL * this.parLinkage.sizeWidth;
                // dataTraitName and parLinkage.isTrait have to cover every trait in dataQTL, since
                // GetNewQTLNamePos indexes both by trait number.
                this.newQTLPos = this.GetNewQTLNamePos(this.parLinkage.GetFormPlot(PlotFormType.QTLName).font.Height / this.parLinkage.sizeLength, this.parLinkage.GetFormPlot(PlotFormType.QTLNameLine).lineWidth);
            }
            #endregion

            #region TraitName
            if (this.dataLinkage.dataTraitName != null && this.dataLinkage.dataTraitName.Count > 0)
            {
                // Colors are grayscale when isGray is set; Draw indexes this list by trait number.
                this.traitColor = new ColorQTL().GetColorS(this.dataLinkage.dataTraitName.Count, this.parLinkage.isGray, this.parLinkage.colorGray);
            }
            #endregion

            #region Whole
            // GetWidth also sets the x offset of every column and GetHeight sets pChromosomeY, so
            // both have to run after the measurements above.
            this.width = this.GetWidth();
            this.width_T = this.width * this.parLinkage.sizeWidth;
            this.height = this.GetHeight();
            this.height_T = this.height * this.parLinkage.sizeLength;
            #endregion
        }
        /// <summary>
        /// Scaled size for the host, truncated toward zero.
        /// </summary>
        public int Width()
        {
            return (int)this.width_T;
        }
        public int Height()
        {
            return (int)this.height_T;
        }
        /// <summary>
        /// Builds the tooltip for a world point; only y is used. Off the bar it is just the linkage
        /// name. On the bar, y is mapped back to a data position by undoing the centromere gap, the
        /// inverse of GetP_Cen, and LOD values and QTL names for each selected trait are appended.
        /// Example: centromereH 30, barW 2: y 29 gives 29, y 31 gives 30, y 35 gives 33.
        /// </summary>
        public string GetToolTipText(float x, float y)
        {
            #region Get Title
            string toolText = this.dataLinkage.dataLinkageName;
            // The hit range covers barL plus one barW, the room the centromere gap may take.
            if (y >= this.chromosomeL0 && y <= (this.chromosomeL0 + this.barL + this.barW))
            {
                float posCor = y;
                if (this.dataLinkage.IsCentromere())
                {
                    if (y <= this.centromereH)
                    {
                        posCor = y;
                    }
                    else if (y > this.centromereH && y < this.centromereH + this.barW)
                    {
                        posCor = this.centromereH;
                    }
                    else
                    {
                        posCor = y - this.barW;
                    }
                }
                // The position is shown with two decimals after a colon, e.g. "1:33.00" for
                // linkage name 1.
                toolText = toolText + ":" + posCor.ToString("F2");
                #endregion

                #region LOD
                if (this.parLinkage.isLOD && this.dataLinkage.dataLOD != null)
                {
                    toolText = toolText + "\r\nLOD:";
                    // GetLODValue returns one value per trait at the data position; it is read at
                    // the same index as isTrait, so the two lists have to line up. Each entry ends
                    // with a comma, the last one included.
                    List<float> lods = this.dataLinkage.dataLOD.GetLODValue(posCor);
                    for (int i = 0; i < this.parLinkage.isTrait.Count; i++)
                    {
                        if (this.parLinkage.isTrait[i])
                        {
                            toolText = toolText + this.dataLinkage.dataTraitName[i] + "(" + lods[i].ToString("F2") + "),";
                        }
                    }
                }
                #endregion

                #region QTL
                if (this.parLinkage.isQTL && this.dataLinkage.dataLOD != null && this.dataLinkage.dataQTL != null)
                {
                    toolText = toolText + "\r\nQTL:";
                    for (int i = 0; i < this.parLinkage.isTrait.Count; i++)
                    {
                        if (this.parLinkage.isTrait[i])
                        {
                            double[] lodTs = this.dataLinkage.dataQTL.dataQTL_lod[i];
                            // QTL positions are moved into drawn coordinates, because GetPosRange
                            // and the test against y both work on drawn positions rather than on
                            // posCor.
                            double[] posTs = this.GetPos_Cen(this.dataLinkage.dataQTL.dataQTL_Pos[i]);
                            for (int j = 0; j < lodTs.Length; j++)
                            {
                                // Only QTLs with a positive LOD are listed, the same ones Draw
                                // highlights.
                                if (lodTs[j] > 0)
                                {
                                    double start = 0;
                                    double end = 0;
                                    this.GetPosRange(posTs[j], ref start, ref end);

                                    if (y >= start && y <= end)
                                    {
                                        toolText = toolText + "(" + this.GetQTLName(this.dataLinkage.dataTraitName[i], j) + "),";
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }

            #region Return
            return toolText;
            #endregion
        }
        /// <summary>
        /// Stores the data position under y, using the same gap mapping as the tooltip, or -1000
        /// when y is off the bar, for a later SetCentromere.
        /// </summary>
        public void GetMousePoint(float y)
        {
            float pointPos = -1000;
            if (y >= this.chromosomeL0 && y <= (this.chromosomeL0 + this.barL + this.barW))
            {
                float posCor = y;
                if (this.dataLinkage.IsCentromere())
                {
                    if (y <= this.centromereH)
                    {
                        posCor = y;
                    }
                    else if (y > this.centromereH && y < this.centromereH + this.barW)
                    {
                        posCor = this.centromereH;
                    }
                    else
                    {
                        posCor = y - this.barW;
                    }
                }
                pointPos = posCor;
            }
            this.mousePoint = pointPos;
        }
        /// <summary>
        /// With a stored mouse point and isShow true, moves the centromere to that point when it
        /// lies between chromosomeL0 and chromosomeL0 + barL; a point outside that range changes
        /// nothing. With no stored point or isShow false, -100 is written, which IsCentromere
        /// treats as outside the chromosome whenever the first marker is above -100. Only the data
        /// changes; the drawing follows after Initialize.
        /// </summary>
        public void SetCentromere(bool isShow)
        {
            if (this.mousePoint != -1000 && isShow != false)
            {
                if (this.mousePoint >= this.chromosomeL0 && this.mousePoint <= (this.chromosomeL0 + this.barL))
                {
                    this.dataLinkage.dataCentromerePos = this.mousePoint;
                }
            }
            else
            {
                this.dataLinkage.dataCentromerePos = -100;
            }
        }
        /// <summary>
        /// True when the stored centromere position lies between the first and last marker, both
        /// included. The layout and drawing code in this class call dataLinkage.IsCentromere
        /// instead.
        /// </summary>
        public bool IsCentromere()
        {
            float dataMin = (float)this.dataPos[0];
            float dataMax = (float)this.dataPos[this.dataPos.Length - 1];
            if (this.dataLinkage.dataCentromerePos >= dataMin && this.dataLinkage.dataCentromerePos <= dataMax)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns ChromosomeName for any point; x and y are not read.
        /// </summary>
        public PlotFormType GetPlotForm(double x, double y)
        {
            return PlotFormType.ChromosomeName;
        }
        /// <summary>
        /// Computes the total width in plot units and, along the way, the x offset of the bar and
        /// each label column. Text is measured on a temporary 500 by 500 bitmap and divided by
        /// sizeWidth. The branches add one widthWord per label column, half a bar width of gap, and
        /// widthWordQTL plus 1.5 bar widths when a QTL name column is placed.
        /// </summary>
        private float GetWidth()
        {
            Bitmap bitmap = new Bitmap(500, 500);
            Graphics g = Graphics.FromImage(bitmap);

            #region Set
            this.pChromosomeX = 0;
            this.pPositionX = 0;
            this.pMarkerX = 0;
            this.pLODX = 0;
            this.pQTLX = 0;
            #endregion

            // Layout with no labels. Example: spaceW 1 and barW 2 give width 8 and pChromosomeX (8
            // - 2 - 1) / 2 = 2.5.
            float width = this.spaceW * 2 + this.barW * 3;
            this.pChromosomeX = (width - this.barW - this.spaceW) / 2;
            // With the LOD profile shown, every label column sits at spaceW left of the bar,
            // whatever its direction setting, so both label kinds share one x. The LOD axis starts
            // one bar width past the bar, and no QTL name column is placed; Draw writes QTL names
            // only when isLOD is off.
            if (this.parLinkage.isLOD && this.dataLinkage.dataLOD != null)
            {
                // Extra room past the LOD axis: the measured width of lodMax_Size written as text.
                SizeF pSize = g.MeasureString(this.lodMax_Size.ToString(), this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).font);
                float lodPSize = pSize.Width / this.parLinkage.sizeWidth;
                width = this.spaceW * 2 + this.barW + this.barW + this.barW + this.lodMax_Size + lodPSize;
                this.pChromosomeX = this.spaceW + this.barW;
                if (this.parLinkage.isMarkerPositionName && this.parLinkage.isMarkerName)
                {
                    width = this.spaceW * 2 + this.widthWord * 2 + this.barW / 2 + this.barW + this.barW + this.barW + this.lodMax_Size + lodPSize;
                    this.pChromosomeX = this.spaceW + (this.widthWord * 2) + this.barW + (this.barW / 2);
                }
                else if (this.parLinkage.isMarkerPositionName && !this.parLinkage.isMarkerName)
                {
                    width = this.spaceW * 2 + this.widthWord + (this.barW / 2) + this.barW + this.barW + this.barW + this.lodMax_Size + lodPSize;
                    this.pChromosomeX = this.spaceW + this.widthWord + this.barW + (this.barW / 2);
                }
                else if (!this.parLinkage.isMarkerPositionName && this.parLinkage.isMarkerName)
                {
                    width = this.spaceW * 2 + this.widthWord + (this.barW / 2) + this.barW + this.barW + this.barW + this.lodMax_Size + lodPSize;
                    this.pChromosomeX = this.spaceW + this.widthWord + this.barW + (this.barW / 2);
                }
                if (this.parLinkage.isMarkerPositionName)
                {
                    this.pPositionX = this.spaceW;
                }
                if (this.parLinkage.isMarkerName)
                {
                    this.pMarkerX = this.spaceW;
                }
                this.pLODX = this.pChromosomeX + this.barW + this.barW;
            }
            else if (this.parLinkage.isMarkerPositionName && this.parLinkage.isMarkerName)
            {
                // Position and marker names on opposite sides. The QTL name column goes outside
                // the marker names; with marker names on the left, every column shifts right by
                // the QTL column width so the QTL names can take x = spaceW.
                if (this.parLinkage.dirMarkerPositionName != this.parLinkage.dirMarkerName)
                {
                    width = this.spaceW * 2 + this.widthWord * 2 + this.barW * 3 + this.barW;
                    this.pChromosomeX = this.spaceW + this.widthWord + this.barW + (this.barW / 2);
                    if (this.parLinkage.dirMarkerPositionName == NameDirection.Left)
                    {
                        this.pPositionX = this.spaceW;
                        this.pMarkerX = this.pChromosomeX + this.barW + this.barW + (this.barW / 2);
                        if (this.parLinkage.isQTLName && this.dataLinkage.dataQTL != null)
                        {
                            width = width + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pQTLX = this.pMarkerX + this.widthWord + this.barW + (this.barW / 2);
                        }
                    }
                    else
                    {
                        this.pPositionX = this.pChromosomeX + this.barW + this.barW + (this.barW / 2);
                        this.pMarkerX = this.spaceW;
                        if (this.parLinkage.isQTLName && this.dataLinkage.dataQTL != null)
                        {
                            width = width + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pChromosomeX = this.pChromosomeX + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pPositionX = this.pPositionX + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pMarkerX = this.pMarkerX + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pQTLX = this.spaceW;
                        }
                    }
                }
                else
                {
                    // Both label kinds on one side share an x, and two word widths are reserved
                    // for the combined name:position label Draw writes there; the QTL column goes
                    // outside it.
                    width = this.spaceW * 2 + this.widthWord * 2 + this.barW + this.barW / 2 + this.barW + this.barW;
                    if (this.parLinkage.dirMarkerPositionName == NameDirection.Left)
                    {
                        this.pChromosomeX = this.spaceW + this.widthWord * 2 + this.barW + (this.barW / 2);
                        this.pPositionX = this.spaceW;
                        this.pMarkerX = this.pPositionX;
                        if (this.parLinkage.isQTLName && this.dataLinkage.dataQTL != null)
                        {
                            width = width + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pChromosomeX = this.pChromosomeX + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pPositionX = this.pPositionX + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pMarkerX = this.pMarkerX + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pQTLX = this.spaceW;
                        }
                    }
                    else
                    {
                        this.pChromosomeX = this.spaceW + this.barW;
                        this.pPositionX = this.pChromosomeX + this.barW + this.barW + (this.barW / 2);
                        this.pMarkerX = this.pPositionX;
                        if (this.parLinkage.isQTLName && this.dataLinkage.dataQTL != null)
                        {
                            width = width + this.widthWordQTL + this.barW + (this.barW / 2);
                            this.pQTLX = this.pMarkerX + this.widthWord * 2 + this.barW + (this.barW / 2);
                        }
                    }
                }
            }
            else if (this.parLinkage.isMarkerPositionName && !this.parLinkage.isMarkerName)
            {
                // Only position labels: no QTL name column is placed, even when QTL names are
                // enabled.
                width = this.spaceW * 2 + this.widthWord + this.barW + this.barW / 2 + this.barW + this.barW;
                if (this.parLinkage.dirMarkerPositionName == NameDirection.Left)
                {
                    this.pChromosomeX = this.spaceW + this.widthWord + this.barW + (this.barW / 2);
                    this.pPositionX = this.spaceW;
                }
                else
                {
                    this.pChromosomeX = this.spaceW + this.barW;
                    this.pPositionX = this.pChromosomeX + this.barW + this.barW + (this.barW / 2);
                }
            }
            else if (!this.parLinkage.isMarkerPositionName && this.parLinkage.isMarkerName)
            {
                // Only marker names: the QTL name column again goes outside the marker names.
                width = this.spaceW * 2 + this.widthWord + this.barW + this.barW / 2 + this.barW + this.barW;
                if (this.parLinkage.dirMarkerName == NameDirection.Left)
                {
                    this.pChromosomeX = this.spaceW + this.widthWord + this.barW + (this.barW / 2);
                    this.pMarkerX = this.spaceW;
                    if (this.parLinkage.isQTLName && this.dataLinkage.dataQTL != null)
                    {
                        width = width + this.widthWordQTL + this.barW + (this.barW / 2);
                        this.pChromosomeX = this.pChromosomeX + this.widthWordQTL + this.barW + (this.barW / 2);
                        this.pMarkerX = this.pMarkerX + this.widthWordQTL + this.barW + (this.barW / 2);
                        this.pQTLX = this.spaceW;
                    }
                }
                else
                {
                    this.pChromosomeX = this.spaceW + this.barW;
                    this.pMarkerX = this.pChromosomeX + this.barW + this.barW + (this.barW / 2);
                    if (this.parLinkage.isQTLName && this.dataLinkage.dataQTL != null)
                    {
                        width = width + this.widthWordQTL + this.barW + (this.barW / 2);
                        this.pQTLX = this.pMarkerX + this.widthWord + this.barW + (this.barW / 2);
                    }
                }
            }
            // The chromosome name has to fit as well; when it is wider, the width becomes the name
            // plus two spaces and pChromosomeX is recentred in the new width.
            SizeF chromosomeNamePSize = g.MeasureString(this.dataLinkage.dataLinkageName, this.parLinkage.GetFormPlot(PlotFormType.ChromosomeName).font);
            float chromosomeNamePW = chromosomeNamePSize.Width / this.parLinkage.sizeWidth;
            if (width < (chromosomeNamePW + this.spaceW * 2))
            {
                width = chromosomeNamePW + this.spaceW * 2;
                this.pChromosomeX = (width - this.barW) / 2;
            }
            g.Dispose();
            bitmap.Dispose();
            return width;
        }
        /// <summary>
        /// Computes the total height in plot units and pChromosomeY, the distance from the plot top
        /// to chromosomeL0. Above the bar it reserves a space, the chromosome name, two lines for
        /// the LOD axis title and half a bar width for the rounded top cap.
        /// </summary>
        private float GetHeight()
        {
            // Base height: a space above and below, the bar length and one bar width for the two
            // half-width rounded ends. Example: spaceL 1, barL 100 and barW 2 give 104.
            float height = this.spaceL * 2 + this.barL + this.barW;
            if (this.dataLinkage.IsCentromere())
            {
                this.pChromosomeY = this.spaceL + (this.barW / 2);
                // The centromere gap adds one more bar width.
                height = height + this.barW;
            }
            else
            {
                this.pChromosomeY = this.spaceL + (this.barW / 2);
            }

            // Font heights are divided by sizeLength to become plot length units.
            float chromosomeNamePH = this.parLinkage.GetFormPlot(PlotFormType.ChromosomeName).font.Height / this.parLinkage.sizeLength;
            if (this.parLinkage.isChromosomeName)
            {
                height = height + chromosomeNamePH;
                this.pChromosomeY = this.pChromosomeY + chromosomeNamePH;
            }

            // The LOD axis title band is two font lines tall.
            float lodAxisTitlePH = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).font.Height * 2 / this.parLinkage.sizeLength;
            if (this.parLinkage.isLOD && this.dataLinkage.dataLOD != null)
            {
                height = height + lodAxisTitlePH;
                this.pChromosomeY = this.pChromosomeY + lodAxisTitlePH;
            }

            float markerPosPH = this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionText).font.Height / this.parLinkage.sizeLength;
            // When spreading pushed the labels past the bar, the overflow plus half a
            // MarkerPositionText font height is added, but only if some label kind is shown.
            // Example: labels spread over 104 units, half font height 1.5, barL 100: 5.5 is added.
            float newPosDis = (float)this.newPosNamePos[this.newPosNamePos.Length - 1] - (float)this.newPosNamePos[0];
            if ((newPosDis + markerPosPH / 2) > this.barL)
            {
                float markerAdd = newPosDis + markerPosPH / 2 - this.barL;
                if ((this.parLinkage.isMarkerName || this.parLinkage.isMarkerPositionName || this.parLinkage.isQTLName))
                {
                    height = height + markerAdd;
                }
            }

            // Centromere alignment pads the top so the distance from chromosomeL0 to the
            // centromere reaches posCen. Example: chromosomeL0 0, centromere at 30, posCen 50: the
            // bar moves down 20 and the height grows by 20. A centromere already deeper than
            // posCen changes nothing.
            if (this.dataLinkage.IsCentromere() && this.parLinkage.isAlignByCen)
            {
                float add = this.dataLinkage.dataCentromerePos - this.chromosomeL0;
                if (this.parLinkage.posCen > add)
                {
                    this.pChromosomeY = this.pChromosomeY + this.parLinkage.posCen - add;
                    height = height + this.parLinkage.posCen - add;
                }
            }

            return height;
        }
        /// <summary>
        /// Widest marker position or name plus the width of one "0" as a margin, converted to plot
        /// units.
        /// </summary>
        private float GetWidthWord()
        {
            float width = 1;
            Bitmap bitmap = new Bitmap(500, 500);
            Graphics g = Graphics.FromImage(bitmap);

            #region MarkerPositionText
            // Both widths start at 1, so an empty list still yields a positive width.
            float markerPosW = 1;
            for (int i = 0; i < this.dataLinkage.dataMarkerPosition.Length; i++)
            {
                SizeF psize = g.MeasureString(this.dataLinkage.dataMarkerPosition[i].ToString(), this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionText).font);
                float tW = psize.Width;
                if (markerPosW < tW)
                {
                    markerPosW = tW;
                }
            }
            #endregion

            #region MarkerName
            float markerNameW = 1;
            for (int i = 0; i < this.dataLinkage.dataMarkerName.Length; i++)
            {
                SizeF psize = g.MeasureString(this.dataLinkage.dataMarkerName[i], this.parLinkage.GetFormPlot(PlotFormType.MarkerName).font);
                float tW = psize.Width;
                if (markerNameW < tW)
                {
                    markerNameW = tW;
                }
            }
            #endregion

            #region Get
            if (markerPosW > markerNameW)
            {
                width = markerPosW / this.parLinkage.sizeWidth;
            }
            else
            {
                width = markerNameW / this.parLinkage.sizeWidth;
            }
            float spaceWidth = g.MeasureString("0", this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionText).font).Width;
            g.Dispose();
            bitmap.Dispose();
            return width + spaceWidth / this.parLinkage.sizeWidth;
            #endregion
        }
        private float GetWidthWordQTL()
        {
            // Starts at 1 so an empty trait list still yields a positive width.
            float width = 1;
            Bitmap bitmap = new Bitmap(500, 500);
            Graphics g = Graphics.FromImage(bitmap);
            for (int i = 0; i < this.dataLinkage.dataTraitName.Count; i++)
            {
                // GetQTLName(tName) uses index 100, so each measured name ends in -101.
                float tW = g.MeasureString(this.GetQTLName(this.dataLinkage.dataTraitName[i]), this.parLinkage.GetFormPlot(PlotFormType.QTLName).font).Width;
                if (width < tW)
                {
                    width = tW;
                }
            }
            g.Dispose();
            bitmap.Dispose();
            return width / this.parLinkage.sizeWidth;
        }
        /// <summary>
        /// spaceType 2 means data already holds absolute positions and is copied; any other value
        /// treats data as distances between markers and sums them. Example: [0, 10, 5] becomes [0,
        /// 10, 15].
        /// </summary>
        internal static double[] GetPos(double[] data, int spaceType)
        {
            double[] pos = new double[data.Length];
            if (spaceType == 2)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    pos[i] = data[i];
                }
            }
            else
            {
                double pos0 = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    pos0 = pos0 + data[i];
                    pos[i] = pos0;
                }
            }
            return pos;
        }
        /// <summary>
        /// Reverses the summing in GetPos: element 0 keeps the first position and the rest are
        /// differences. Example: [0, 10, 15] gives [0, 10, 5].
        /// </summary>
        private double[] GetInterval(double[] data)
        {
            double[] interval = new double[data.Length];
            if (data.Length > 0)
            {
                interval[0] = data[0];
                for (int i = 1; i < data.Length; i++)
                {
                    interval[i] = data[i] - data[i - 1];
                }
            }
            return interval;
        }
        /// <summary>
        /// Example: [0, 10, 15] gives [0, 5, 12.5]. Element 0 is the first position, not a
        /// midpoint, and Draw skips it for interval labels.
        /// </summary>
        private double[] GetIntervalPos(double[] data)
        {
            double[] pos = new double[data.Length];
            if (data.Length > 0)
            {
                pos[0] = data[0];
                for (int i = 1; i < data.Length; i++)
                {
                    pos[i] = (data[i] + data[i - 1]) / 2;
                }
            }
            return pos;
        }
        /// <summary>
        /// Spreads sorted positions so each neighbouring pair ends up at least size apart. For a
        /// pair that is too close it first takes room from earlier gaps wider than size, shifting
        /// the block between that gap and the pair up. Next it takes room from later gaps, shifting
        /// a block down, and as a last step it shifts everything from the pair to the end down,
        /// which can make the span longer than the input. Element 0 never moves, and the input is
        /// cloned.
        /// </summary>
        private double[] GetNewPos(double[] dataPos, double size)
        {
            #region Init
            double[] newPos = (double[])dataPos.Clone();
            #endregion

            for (int i = 1; i < newPos.Length; i++)
            {
                double dis = newPos[i] - newPos[i - 1];
                if (dis < size)
                {
                    #region Forward
                    // Example, size 3: [0, 10, 11] needs 2 at i = 2; the gap from 0 to 10 can give
                    // 7, so marker 1 moves up by 2, giving [0, 8, 11].
                    double need = size - dis;
                    double has = 0;
                    for (int j = i - 1; j > 0; j--)
                    {
                        if (need > has)
                        {
                            double dis1 = newPos[j] - newPos[j - 1];
                            if (dis1 > size)
                            {
                                double can = dis1 - size;
                                if ((has + can) <= need)
                                {
                                    this.MoveData(ref newPos, j, i - 1, can, true);
                                }
                                else
                                {
                                    this.MoveData(ref newPos, j, i - 1, (need - has), true);
                                }
                                // has grows by the gap's full spare room, not by the amount moved,
                                // so later gaps are skipped once enough room has been found.
                                has = has + can;
                            }
                        }
                    }
                    #endregion

                    #region Backward
                    // Example, size 3: [0, 1, 10] has no earlier gap to use, so the gap from 1 to
                    // 10 gives 2 and marker 1 moves down to 3.
                    if (need > has)
                    {
                        double needBack = need - has;
                        double hasBack = 0;
                        for (int j = i; j < (newPos.Length - 1); j++)
                        {
                            if (needBack > hasBack)
                            {
                                double dis1 = newPos[j + 1] - newPos[j];
                                if (dis1 > size)
                                {
                                    double can = dis1 - size;
                                    if ((needBack - hasBack) < can)
                                    {
                                        this.MoveData(ref newPos, i, j, (needBack - hasBack), false);
                                    }
                                    else
                                    {
                                        this.MoveData(ref newPos, i, j, can, false);
                                    }
                                    hasBack = hasBack + can;
                                }
                            }
                        }
                        // No spare gap is left: the pair is separated by pushing everything from i
                        // to the end down.
                        if (needBack > hasBack)
                        {
                            this.MoveData(ref newPos, i, newPos.Length - 1, (needBack - hasBack), false);
                        }
                    }
                    #endregion
                }
            }
            return newPos;
        }
        /// <summary>
        /// Shifts data[start..end], both ends included, by dis: toward the start of the chromosome
        /// when isForward is true and toward the end otherwise.
        /// </summary>
        private void MoveData(ref double[] data, int start, int end, double dis, bool isForward)
        {
            for (int i = start; i <= end; i++)
            {
                if (isForward)
                {
                    data[i] = data[i] - dis;
                }
                else
                {
                    data[i] = data[i] + dis;
                }
            }
        }
        /// <summary>
        /// Same result as GetInterval, but assumes at least one element.
        /// </summary>
        private double[] GetNewInterval(double[] data)
        {
            double[] pos = new double[data.Length];
            pos[0] = data[0];
            for (int i = 1; i < data.Length; i++)
            {
                pos[i] = data[i] - data[i - 1];
            }
            return pos;
        }
        /// <summary>
        /// Spreads the midpoints between consecutive markers and returns them shifted by one place,
        /// with element 0 set to the first marker so indices match dataPos. Needs at least one
        /// marker; a single marker gives just [dataPos[0]].
        /// </summary>
        private double[] GetNewIntervalPos(double[] dataPos, double size)
        {
            double[] tPos = new double[dataPos.Length - 1];
            for (int i = 1; i < dataPos.Length; i++)
            {
                tPos[i - 1] = (dataPos[i] + dataPos[i - 1]) / 2;
            }

            double[] newTPos = this.GetNewPos(tPos, size);

            double[] newPos = new double[dataPos.Length];
            newPos[0] = dataPos[0];
            for (int i = 1; i < dataPos.Length; i++)
            {
                newPos[i] = newTPos[i - 1];
            }
            return newPos;
        }
        /// <summary>
        /// Builds QTL name entries for the selected traits in two passes. The first pass gives each
        /// QTL a leader-line position posLine, kept inside the space between the labels of the
        /// markers around it. The second orders the entries by posLine and spreads the name rows
        /// posName at least size apart.
        /// </summary>
        private List<QTLNamePos> GetNewQTLNamePos(double size, double lineH)
        {
            // Marker label positions in drawn coordinates, indexed like dataPos.
            double[] posCens = this.GetPos_Cen(this.newPosNamePos);

            #region Get Title
            List<QTLNamePos> qtlPos = new List<QTLNamePos>();
            for (int i = 0; i < this.dataLinkage.dataQTL.dataQTL_Pos.Count; i++)
            {
                if (this.parLinkage.isTrait[i])
                {
                    for (int j = 0; j < this.dataLinkage.dataQTL.dataQTL_Pos[i].Length; j++)
                    {
                        double posT = this.dataLinkage.dataQTL.dataQTL_Pos[i][j];
                        double posT1 = posT;
                        /// 
                        /// adjust if the pos in the blank place
                        /// 
                        for (int k = 1; k < this.dataPos.Length; k++)
                        {
                            // posT lies in marker interval k; posT1 is clamped to stay half a
                            // label height inside labels k-1 and k. Example: labels at 10 and 20,
                            // size 3: 10.5 becomes 11.5, 19 becomes 18.5, 15 stays.
                            if (posT >= this.dataPos[k - 1] && posT <= this.dataPos[k])
                            {
                                if ((posT1 >= (posCens[k - 1] + size / 2)) && (posT1 <= (posCens[k] - size / 2)))
                                {

                                }
                                else
                                {
                                    if (posT1 < (posCens[k - 1] + size / 2))
                                    {
                                        posT1 = posCens[k - 1] + size / 2;
                                    }
                                    else if (posT1 > (posCens[k] - size / 2))
                                    {
                                        posT1 = posCens[k] - size / 2;
                                    }
                                }
                            }
                        }

                        QTLNamePos qtlT = new QTLNamePos();
                        qtlT.traitID = i;
                        qtlT.qtlID = j;
                        qtlT.name = this.GetQTLName(this.dataLinkage.dataTraitName[i], j);
                        qtlT.pos = posT;
                        qtlT.posLine = posT1;
                        // Inserting here keeps qtlPos sorted by pos, an equal pos going after the
                        // existing ones. Example: pos values [10, 20] and a new 20 give index 2.
                        int tID = 0;
                        for (int h = 0; h < qtlPos.Count; h++)
                        {
                            if (qtlT.pos >= qtlPos[h].pos)
                            {
                                tID = h + 1;
                            }
                        }
                        qtlPos.Insert(tID, qtlT);
                    }
                }
            }
            #endregion

            #region Get show QTLName does affect each other
            // Re-sorts the entries by posLine, again placing an entry after any equal posLine.
            List<QTLNamePos> newQTLPos = new List<QTLNamePos>();
            if (qtlPos.Count > 0)
            {
                newQTLPos.Add(qtlPos[0]);
                for (int i = 1; i < qtlPos.Count; i++)
                {
                    double pos = qtlPos[i].posLine;
                    if (pos < newQTLPos[0].posLine)
                    {
                        newQTLPos.Insert(0, qtlPos[i]);
                    }
                    else if (pos >= newQTLPos[0].posLine && pos < newQTLPos[newQTLPos.Count - 1].posLine)
                    {
                        int newQTLPosCount = newQTLPos.Count;
                        bool isAdd = false;
                        for (int j = 1; j < newQTLPosCount; j++)
                        {
                            if (isAdd == false && pos >= newQTLPos[j - 1].posLine && pos < newQTLPos[j].posLine)
                            {
                                newQTLPos.Insert(j, qtlPos[i]);
                                isAdd = true;
                            }
                        }
                    }
                    else if (pos >= newQTLPos[newQTLPos.Count - 1].posLine)
                    {
                        newQTLPos.Add(qtlPos[i]);
                    }
                }
            }
            double[] qtlPosDa = new double[newQTLPos.Count];
            for (int i = 0; i < newQTLPos.Count; i++)
            {
                qtlPosDa[i] = newQTLPos[i].posLine;
            }
            // Name rows are spread with the same routine as marker labels, so QTLs with equal
            // posLine values still get separate name rows.
            double[] newQtlPos = this.GetNewPos(qtlPosDa, size);
            for (int i = 0; i < newQTLPos.Count; i++)
            {
                newQTLPos[i].posName = newQtlPos[i];
            }
            return newQTLPos;
            #endregion
        }
        /// <summary>
        /// Finds the vertical span to highlight for a QTL at `pos`. CIM and SGM give a thin band
        /// around the nearest marker, about one marker-line width plus 2 units tall. IMADD and
        /// ICIMADD give the span between the neighbouring LOD scan points. For other methods start
        /// and end are left as passed in. pos, start and end are drawn positions (see GetP_Cen), so
        /// the markers and scan points are centromere-adjusted here as well.
        /// </summary>
        private void GetPosRange(double pos, ref double start, ref double end)
        {
            #region Multiple QTL Marker Interval
            if (this.parLinkage.mapMethod == ICIMMethod.CIM || this.parLinkage.mapMethod == ICIMMethod.SGM)
            {
                double[] dataPos = this.GetPos_Cen(this.dataPos);
                #region Forward
                // Snaps pos to the nearer marker of its interval, a tie going to the later marker;
                // the band is set on the next pass, when pos equals dataPos[i - 1]. Example:
                // markers 0, 10, 20 and line width 2: pos 7 snaps to 10, giving start 8 and end
                // 12.
                for (int i = 1; i < dataPos.Length; i++)
                {
                    if (pos > dataPos[i - 1] && pos <= dataPos[i])
                    {
                        if (Math.Abs(dataPos[i - 1] - pos) < Math.Abs(dataPos[i] - pos))
                        {
                            pos = dataPos[i - 1];
                        }
                        else
                        {
                            pos = dataPos[i];
                        }
                    }
                    if (pos == dataPos[i - 1])
                    {
                        // At the first marker the band starts at the marker and extends downward
                        // instead of being centred on it.
                        if (i == 1)
                        {
                            start = dataPos[i - 1];
                            end = start + this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionLine).lineWidth + 2;
                        }
                        else
                        {
                            start = dataPos[i - 1] - this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionLine).lineWidth / 2f - 1;
                            end = start + this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionLine).lineWidth + 2;
                        }
                    }
                }
                #endregion
                #region Backward
                // At the last marker the band ends at the marker. The loop above never sets a band
                // there, so this must run after it.
                if (pos == dataPos[dataPos.Length - 1])
                {
                    start = dataPos[dataPos.Length - 1] - this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionLine).lineWidth - 2;
                    end = dataPos[dataPos.Length - 1];
                }
                #endregion

                // Bands are clamped to the span of the markers.
                if (start < dataPos[0])
                {
                    start = dataPos[0];
                }
                if (end > dataPos[dataPos.Length - 1])
                {
                    end = dataPos[dataPos.Length - 1];
                }
                return;
            }
            #endregion

            #region IMAD ICIM QTL Marker Interval
            if (this.parLinkage.mapMethod == ICIMMethod.IMADD || this.parLinkage.mapMethod == ICIMMethod.ICIMADD)
            {
                // Scan positions are centromere-adjusted because pos already is.
                double[] posT1 = this.GetPos_Cen(this.dataLinkage.dataLOD.dataLOD_Pos);
                for (int i = 1; i < posT1.Length; i++)
                {
                    // Example: scan points 0, 1, 2, 3: pos 1.4 gives 1 to 2, pos 2 gives 1.5 to
                    // 2.5, pos 3 gives 2 to 3.
                    if (pos > posT1[i - 1] && pos < posT1[i])
                    {
                        start = posT1[i - 1];
                        end = posT1[i];
                    }
                    /// adjust if is equal or not in the middle
                    if (pos == posT1[i - 1])
                    {
                        if (i == 1)
                        {
                            start = posT1[i - 1];
                            end = posT1[i];
                        }
                        else
                        {
                            start = (posT1[i - 2] + posT1[i - 1]) / 2;
                            end = (posT1[i] + posT1[i - 1]) / 2;
                        }
                    }
                }
                if (pos == posT1[posT1.Length - 1])
                {
                    start = posT1[posT1.Length - 2];
                    end = posT1[posT1.Length - 1];
                }
            }
            #endregion
        }
        /// <summary>
        /// Counts in num how many name entries have exactly the same highlight band as QTL qtlID of
        /// trait tID, and returns in id this QTL's rank among them in newQTLPos order. Draw divides
        /// the bar width by num to stagger overlapping bands.
        /// </summary>
        private void GetNewQTLPos(int tID, int qtlID, ref int id, ref int num)
        {
            #region Set
            id = 0;
            num = 0;
            #endregion

            #region Get PosRange
            double start = 0;
            double end = 0;
            for (int i = 0; i < this.newQTLPos.Count; i++)
            {
                if (this.newQTLPos[i].traitID == tID && this.newQTLPos[i].qtlID == qtlID)
                {
                    double pos = this.newQTLPos[i].pos;
                    // Bands come from the centromere-adjusted position, the same input Draw passes
                    // to GetPosRange, so the comparison below matches the drawn bands.
                    this.GetPosRange(this.GetP_Cen(pos), ref start, ref end);
                }
            }
            #endregion

            #region Get Num
            for (int i = 0; i < this.newQTLPos.Count; i++)
            {
                double start1 = 0;
                double end1 = 0;
                double pos1 = this.newQTLPos[i].pos;
                this.GetPosRange(this.GetP_Cen(pos1), ref start1, ref end1);
                if (start == start1 && end == end1)
                {
                    if (this.newQTLPos[i].traitID == tID && this.newQTLPos[i].qtlID == qtlID)
                    {
                        id = num;
                    }
                    num = num + 1;
                }
            }
            #endregion
        }
        /// <summary>
        /// Reads posLine and posName for the QTL, then counts in num the entries that share that
        /// exact posLine and returns the QTL's rank among them in id. Draw uses these to join
        /// several names to one leader line.
        /// </summary>
        private void GetNewQTLPosName(int tID, int qtlID, ref double qtlLine, ref double qtlName, ref int id, ref int num)
        {
            #region Set
            id = 0;
            num = 0;
            #endregion

            #region Get PosRange
            for (int i = 0; i < this.newQTLPos.Count; i++)
            {
                if (this.newQTLPos[i].traitID == tID && this.newQTLPos[i].qtlID == qtlID)
                {
                    qtlLine = this.newQTLPos[i].posLine;
                    qtlName = this.newQTLPos[i].posName;
                }
            }
            #endregion

            #region Get Num
            for (int i = 0; i < this.newQTLPos.Count; i++)
            {
                if (this.newQTLPos[i].posLine == qtlLine)
                {
                    if (this.newQTLPos[i].traitID == tID && this.newQTLPos[i].qtlID == qtlID)
                    {
                        id = num;
                    }
                    num = num + 1;
                }
            }
            #endregion
        }
        /// <summary>
        /// Used by GetWidthWordQTL for measuring; index 100 yields the suffix -101.
        /// </summary>
        private string GetQTLName(string tName)
        {
            return this.GetQTLName(tName, 100);
        }
        /// <summary>
        /// Joins q plus the trimmed trait name, the linkage ID and the 1-based QTL index with
        /// hyphens. Example: trait " GY ", linkage ID 3, index 0 give qGY-3-1; a null trait name
        /// gives q-3-1.
        /// </summary>
        private string GetQTLName(string tName, int id)
        {
            if (tName == null)
            {
                tName = string.Empty;
            }
            return "q" + tName.Trim() + "-" + this.dataLinkage.dataLinkageID + "-" + (id + 1).ToString();
        }
        /// <summary>
        /// Transforms data positions into points at a fixed x after adding the centromere gap.
        /// </summary>
        private PointF[] GetPoints_Cen(ITransform2D t, float x, double[] data)
        {
            PointF[] points = new PointF[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                points[i] = t.Transform(x, this.GetP_Cen(data[i]));
            }
            return points;
        }
        private double[] GetPos_Cen(double[] data)
        {
            double[] newPos = new double[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                newPos[i] = this.GetP_Cen(data[i]);
            }
            return newPos;
        }
        /// <summary>
        /// Maps a data position to a drawn one: past the centromere it moves down by one bar width
        /// to open the gap where the centromere circle is drawn. Example: centromereH 30 and barW
        /// 2: 29 and 30 stay, 31 becomes 33. With centromereH at -1, positions pass through
        /// unchanged.
        /// </summary>
        private double GetP_Cen(double data)
        {
            double pos = data;
            if (this.dataLinkage.IsCentromere() && this.centromereH >= 0 && this.centromereH <= this.barL)
            {
                if (pos > this.centromereH)
                {
                    pos = pos + this.barW;
                }
            }
            return pos;
        }

        /// <summary>
        /// Draw the plot.
        /// </summary>
        /// <param name="g">Graphics object to draw with</param>
        /// <param name="xAxis">Horizontal axis to use</param>
        /// <param name="yAxis">Vertical axis to use</param>
        public void Draw(Graphics g, PhysicalAxis xAxis, PhysicalAxis yAxis)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            ITransform2D transform = Transform2D.GetTransformer(xAxis, yAxis);

            #region Background
            // The background spans the whole axis range and is outlined in its fill color; the
            // border pen is added only when the plot is selected.
            PointF topLeft = transform.Transform(xAxis.Axis.WorldMin, yAxis.Axis.WorldMin);
            PointF bottomRight = transform.Transform(xAxis.Axis.WorldMax, yAxis.Axis.WorldMax);
            Rectangle rectBase = new Rectangle((int)topLeft.X, (int)topLeft.Y, (int)(bottomRight.X - topLeft.X), (int)(bottomRight.Y - topLeft.Y));

            Pen penBase = this.parLinkage.GetFormPlot(PlotFormType.Background).GetBorderPen();
            Brush brushBase = this.parLinkage.GetFormPlot(PlotFormType.Background).GetFillBrush(rectBase);
            Pen penBase1 = new Pen(this.parLinkage.GetFormPlot(PlotFormType.Background).GetFillColor());
            g.DrawRectangle(penBase1, rectBase);
            if (this.parLinkage.isSelected)
            {
                g.DrawRectangle(penBase, rectBase);
            }
            #endregion

            #region ChromosomeName
            // Centred over the bar in the band GetHeight reserves, one space below the plot top.
            if (this.parLinkage.isChromosomeName)
            {
                Font nameFont = this.parLinkage.GetFormPlot(PlotFormType.ChromosomeName).font;
                PointF pName = transform.Transform(this.pChromosomeX + this.barW / 2, this.chromosomeL0 - this.pChromosomeY + this.spaceL);
                float nameWidth = g.MeasureString(this.dataLinkage.dataLinkageName, nameFont).Width;
                g.DrawString(this.dataLinkage.dataLinkageName, nameFont, this.parLinkage.GetFormPlot(PlotFormType.ChromosomeName).GetFontBrush(rectBase), pName.X - nameWidth / 2, pName.Y);
            }
            #endregion

            #region Chromosome
            // Column anchors at the top of the bar; the per-marker label points below are built
            // from the spread positions.
            PointF chromoP1 = transform.Transform(this.pChromosomeX, this.chromosomeL0);
            PointF posP1 = transform.Transform(this.pPositionX, this.chromosomeL0);
            PointF markerP1 = transform.Transform(this.pMarkerX, this.chromosomeL0);
            PointF lodP1 = transform.Transform(this.pLODX, this.chromosomeL0);
            PointF qtlP0 = transform.Transform(this.pQTLX, this.chromosomeL0);

            PointF[] pointsPosWord = this.GetPoints_Cen(transform, this.pChromosomeX, this.dataPos);
            PointF[] pointsPosWordLine = this.GetPoints_Cen(transform, this.pChromosomeX, this.dataIntervalPos);
            PointF[] pointsPositionName = this.GetPoints_Cen(transform, this.pPositionX, this.newPosNamePos);
            PointF[] pointsPositionNameLine = this.GetPoints_Cen(transform, this.pPositionX, this.newIntervalPos);
            PointF[] pointsMarkerName = this.GetPoints_Cen(transform, this.pMarkerX, this.newPosNamePos);

            Pen chromosomePen = this.parLinkage.GetFormPlot(PlotFormType.Chromosome).GetBorderPen();
            Brush chromosomeBrush = this.parLinkage.GetFormPlot(PlotFormType.Chromosome).GetFillBrush(rectBase);
            Pen shortArmPen = this.parLinkage.GetFormPlot(PlotFormType.ShortArm).GetBorderPen();
            Pen longArmPen = this.parLinkage.GetFormPlot(PlotFormType.LongArm).GetBorderPen();
            Pen cenPen = this.parLinkage.GetFormPlot(PlotFormType.Centromere).GetBorderPen();
            Brush shortArmBrush = this.parLinkage.GetFormPlot(PlotFormType.ShortArm).GetFillBrush(rectBase);
            Brush longArmBrush = this.parLinkage.GetFormPlot(PlotFormType.LongArm).GetFillBrush(rectBase);
            Brush cenBrush = this.parLinkage.GetFormPlot(PlotFormType.Centromere).GetFillBrush(rectBase);
            Pen posLinePen = this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionLine).GetBorderPen();
            Brush posWordBrush = this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionText).GetFontBrush(rectBase);
            Font posWordFont = this.parLinkage.GetFormPlot(PlotFormType.MarkerPositionText).font;
            Pen markerLinePen = this.parLinkage.GetFormPlot(PlotFormType.MarkerNameLine).GetBorderPen();
            Brush markerWordBrush = this.parLinkage.GetFormPlot(PlotFormType.MarkerName).GetFontBrush(rectBase);
            Font markerWordFont = this.parLinkage.GetFormPlot(PlotFormType.MarkerName).font;

            // With a centromere, the short arm runs from the top to centromereH, the long arm from
            // centromereH + barW to the bar end plus the gap, and a circle half the bar width
            // across sits just below centromereH. Grayscale skips the arm fills but fills the
            // centromere with its pen color.
            if (this.dataLinkage.IsCentromere())
            {
                PointF pCen = transform.Transform(this.pChromosomeX, this.centromereH);
                PointF pCen1 = transform.Transform(this.pChromosomeX, this.centromereH + this.barW);
                PointF pCen2 = transform.Transform(this.pChromosomeX, this.chromosomeL0 + this.barL + this.barW);

                /// shortArm
                GraphicsPath pathShortArm = new GraphicsPath();
                pathShortArm.AddLine(chromoP1.X, pCen.Y, chromoP1.X, chromoP1.Y);
                // Each end cap is a half circle one bar width across, centred on the end position;
                // this is why half a bar width is reserved beyond each end of barL.
                pathShortArm.AddArc(chromoP1.X, chromoP1.Y - this.barW_T / 2, this.barW_T, this.barW_T, 0, -180);
                pathShortArm.AddLine(chromoP1.X + this.barW_T, chromoP1.Y, chromoP1.X + this.barW_T, pCen.Y);
                pathShortArm.AddArc(chromoP1.X, pCen.Y - this.barW_T / 2, this.barW_T, this.barW_T, 0, 180);
                if (this.parLinkage.isFillChromosome && !this.parLinkage.isGray)
                {
                    g.FillPath(shortArmBrush, pathShortArm);
                }
                g.DrawPath(shortArmPen, pathShortArm);
                /// longArm
                GraphicsPath pLongArm = new GraphicsPath();
                pLongArm.AddArc(chromoP1.X, pCen1.Y - this.barW_T / 2, this.barW_T, this.barW_T, 0, -180);
                pLongArm.AddLine(chromoP1.X, pCen1.Y, chromoP1.X, pCen2.Y);
                pLongArm.AddArc(chromoP1.X, pCen2.Y - this.barW_T / 2, this.barW_T, this.barW_T, 0, 180);
                pLongArm.AddLine(chromoP1.X + this.barW_T, pCen2.Y, chromoP1.X + this.barW_T, pCen1.Y);
                if (this.parLinkage.isFillChromosome && !this.parLinkage.isGray)
                {
                    g.FillPath(longArmBrush, pLongArm);
                }
                g.DrawPath(longArmPen, pLongArm);
                /// centromere
                GraphicsPath pCentromere = new GraphicsPath();
                pCentromere.AddEllipse(chromoP1.X + this.barW_T / 4, pCen.Y + this.barW_T / 4, this.barW_T / 2, this.barW_T / 2);
                if (this.parLinkage.isFillChromosome)
                {
                    if (!this.parLinkage.isGray)
                    {
                        g.FillPath(cenBrush, pCentromere);
                    }
                    else
                    {
                        g.FillPath(new RectangleBrushes.Solid(cenPen.Color).Get(rectBase), pCentromere);
                    }
                }
                g.DrawPath(cenPen, pCentromere);
            }
            else
            {
                PointF pCe = transform.Transform(this.pChromosomeX, this.chromosomeL0 + this.barL);
                /// chromosome
                GraphicsPath pathChromosome = new GraphicsPath();
                pathChromosome.AddArc(chromoP1.X, chromoP1.Y - this.barW_T / 2, this.barW_T, this.barW_T, 0, -180);
                // Reversing the first arc makes it end on the right edge, where the next line
                // starts, so the outline runs as one continuous figure.
                pathChromosome.Reverse();
                pathChromosome.AddLine(chromoP1.X + this.barW_T, chromoP1.Y, chromoP1.X + this.barW_T, pCe.Y);
                pathChromosome.AddArc(chromoP1.X, pCe.Y - this.barW_T / 2, this.barW_T, this.barW_T, 0, 180);
                pathChromosome.AddLine(chromoP1.X, pCe.Y, chromoP1.X, chromoP1.Y);
                if (this.parLinkage.isFillChromosome && !this.parLinkage.isGray)
                {
                    g.FillPath(chromosomeBrush, pathChromosome);
                }
                g.DrawPath(chromosomePen, pathChromosome);
            }
            #endregion

            #region Marker
            Pen addiPosLinePen = this.parLinkage.GetFormPlot(PlotFormType.MarkerCalibrator).GetBorderPen();
            // A tick across the bar at each marker's drawn position.
            for (int i = 0; i < pointsPosWord.Length; i++)
            {
                g.DrawLine(addiPosLinePen, chromoP1.X, pointsPosWord[i].Y, chromoP1.X + this.barW_T, pointsPosWord[i].Y);
            }
            // Separate position labels are drawn only when they have their own column; when
            // pPositionX equals pMarkerX the position goes into the marker label below.
            if (this.parLinkage.isMarkerPositionName && this.pPositionX != this.pMarkerX)
            {
                for (int i = 0; i < this.dataPos.Length; i++)
                {
                    string posW = string.Empty;
                    if (this.parLinkage.spaceType == SpaceType.Positions)
                    {
                        posW = this.dataPos[i].ToString("F2");
                    }
                    else
                    {
                        posW = this.dataInterval[i].ToString("F2");
                    }
                    float posWordWidth = g.MeasureString(posW, posWordFont).Width;
                    PointF pPosWordLeft = pointsPosWord[i];
                    PointF pPosNameLeft = pointsPositionName[i];
                    PointF pPosWordLineLeft = pointsPosWordLine[i];
                    PointF pPosNameLineLeft = pointsPositionNameLine[i];
                    // Left column: a diagonal leader from the bar edge to the spread label height
                    // one bar width out, a half-width horizontal stub, then text right-aligned
                    // against the stub. In interval mode labels hang off the interval midpoints
                    // and marker 0 gets none, since its interval is the first position.
                    if (this.pPositionX < this.pChromosomeX && this.pPositionX > 0)
                    {
                        if (this.parLinkage.spaceType == SpaceType.Positions)
                        {
                            g.DrawLine(posLinePen, pPosWordLeft.X, pPosWordLeft.Y, pPosWordLeft.X - this.barW_T, pPosNameLeft.Y);
                            g.DrawLine(posLinePen, pPosWordLeft.X - this.barW_T, pPosNameLeft.Y, pPosWordLeft.X - this.barW_T - this.barW_T / 2, pPosNameLeft.Y);
                            g.DrawString(posW, posWordFont, posWordBrush, pPosWordLeft.X - this.barW_T - this.barW_T / 2 - posWordWidth, pPosNameLeft.Y - posWordFont.Height / 2);
                        }
                        else
                        {
                            if (i > 0)
                            {
                                g.DrawLine(posLinePen, pPosWordLineLeft.X - this.barW_T / 8, pPosWordLineLeft.Y, pPosWordLineLeft.X - this.barW_T, pPosNameLineLeft.Y);
                                g.DrawLine(posLinePen, pPosWordLineLeft.X - this.barW_T, pPosNameLineLeft.Y, pPosWordLineLeft.X - this.barW_T - this.barW_T / 2, pPosNameLineLeft.Y);
                                g.DrawString(posW, posWordFont, posWordBrush, pPosWordLineLeft.X - this.barW_T - this.barW_T / 2 - posWordWidth, pPosNameLineLeft.Y - posWordFont.Height / 2);
                            }
                        }
                    }
                    else if (this.pPositionX > this.pChromosomeX)
                    {
                        // Right column: the same leader starting from the bar's right edge, a
                        // quarter-width stub, and text left-aligned at the label point.
                        if (this.parLinkage.spaceType == SpaceType.Positions)
                        {
                            g.DrawLine(posLinePen, pPosWordLeft.X + this.barW_T, pPosWordLeft.Y, pPosWordLeft.X + this.barW_T + this.barW_T, pPosNameLeft.Y);
                            g.DrawLine(posLinePen, pPosWordLeft.X + this.barW_T + this.barW_T, pPosNameLeft.Y, pPosWordLeft.X + this.barW_T + this.barW_T + this.barW_T / 4, pPosNameLeft.Y);
                            g.DrawString(posW, posWordFont, posWordBrush, pPosNameLeft.X, pPosNameLeft.Y - posWordFont.Height / 2);
                        }
                        else
                        {
                            if (i > 0)
                            {
                                g.DrawLine(posLinePen, pPosWordLineLeft.X + this.barW_T + this.barW_T / 8, pPosWordLineLeft.Y, pPosWordLineLeft.X + this.barW_T + this.barW_T, pPosNameLineLeft.Y);
                                g.DrawLine(posLinePen, pPosWordLineLeft.X + this.barW_T + this.barW_T, pPosNameLineLeft.Y, pPosWordLineLeft.X + this.barW_T + this.barW_T + this.barW_T / 4, pPosNameLineLeft.Y);
                                g.DrawString(posW, posWordFont, posWordBrush, pPosNameLineLeft.X, pPosNameLineLeft.Y - posWordFont.Height / 2);
                            }
                        }
                    }
                }
            }
            if (this.parLinkage.isMarkerName)
            {
                for (int i = 0; i < this.dataPos.Length; i++)
                {
                    string markerW = this.dataLinkage.dataMarkerName[i];
                    if (this.parLinkage.isMarkerPositionName && this.pPositionX == this.pMarkerX)
                    {
                        // Combined label. Example: marker M1 at 12.5 is written as M1:12.50.
                        markerW = this.dataLinkage.dataMarkerName[i] + ":" + this.dataPos[i].ToString("F2");
                    }
                    float markerWordWidth = g.MeasureString(markerW, markerWordFont).Width;
                    PointF pPosWordLeft = pointsPosWord[i];
                    PointF pMarkerNameLeft = pointsMarkerName[i];
                    if (this.pMarkerX < this.pChromosomeX && this.pMarkerX > 0)
                    {
                        g.DrawLine(markerLinePen, pPosWordLeft.X, pPosWordLeft.Y, pPosWordLeft.X - this.barW_T, pMarkerNameLeft.Y);
                        g.DrawLine(markerLinePen, pPosWordLeft.X - this.barW_T, pMarkerNameLeft.Y, pPosWordLeft.X - this.barW_T - this.barW_T / 2, pMarkerNameLeft.Y);
                        g.DrawString(markerW, markerWordFont, markerWordBrush, pPosWordLeft.X - this.barW_T - this.barW_T / 2 - markerWordWidth, pMarkerNameLeft.Y - markerWordFont.Height / 2);
                    }
                    else if (this.pMarkerX > this.pChromosomeX)
                    {
                        g.DrawLine(markerLinePen, pPosWordLeft.X + this.barW_T, pPosWordLeft.Y, pPosWordLeft.X + this.barW_T * 2, pMarkerNameLeft.Y);
                        g.DrawLine(markerLinePen, pPosWordLeft.X + this.barW_T * 2, pMarkerNameLeft.Y, pPosWordLeft.X + this.barW_T * 2 + this.barW_T / 4, pMarkerNameLeft.Y);
                        g.DrawString(markerW, markerWordFont, markerWordBrush, pMarkerNameLeft.X, pMarkerNameLeft.Y - markerWordFont.Height / 2);
                    }
                }
            }
            #endregion

            #region LOD
            // The vertical axis runs down the bar, split around the centromere gap when there is
            // one; the horizontal LOD axis runs along the top, lodMax_Size long, labelled 0 to
            // lodMax.
            if (this.parLinkage.isLOD && this.dataLinkage.dataLOD != null)
            {
                PointF pLOD0 = transform.Transform(this.pLODX, this.chromosomeL0);
                PointF pLOD1 = transform.Transform(this.pLODX, this.chromosomeL0 + this.barL);
                if (this.dataLinkage.IsCentromere())
                {
                    pLOD1 = transform.Transform(this.pLODX, this.chromosomeL0 + this.barL + this.barW);
                }
                PointF pLOD2 = transform.Transform(this.pLODX + this.lodMax_Size, this.chromosomeL0);
                PointF pLOD3 = transform.Transform(this.pLODX, this.centromereH);
                PointF pLOD4 = transform.Transform(this.pLODX, this.centromereH + this.barW);
                Point topL = new Point((int)pLOD0.X, (int)pLOD0.Y);
                Point bottomR = new Point((int)pLOD1.X, (int)pLOD1.Y);
                Point topR = new Point((int)pLOD2.X, (int)pLOD2.Y);
                Point center0 = new Point((int)pLOD3.X, (int)pLOD3.Y);
                Point center1 = new Point((int)pLOD4.X, (int)pLOD4.Y);
                if (this.dataLinkage.IsCentromere())
                {
                    Axis yAxis0 = new LinearAxis(0, this.barL);
                    yAxis0.TickTextNextToAxis = false;
                    yAxis0.HideTickText = true;
                    yAxis0.AxisPen = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetBorderPen();
                    yAxis0.LabelFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).font;
                    yAxis0.LabelColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).GetFontColor();
                    yAxis0.TickTextFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).font;
                    yAxis0.TickTextColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetLineColor();
                    Rectangle rect0;
                    yAxis0.Draw(g, topL, center0, out rect0);

                    Axis yAxis1 = new LinearAxis(0, this.barL);
                    yAxis1.TickTextNextToAxis = false;
                    yAxis1.HideTickText = true;
                    yAxis1.AxisPen = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetBorderPen();
                    yAxis1.LabelFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).font;
                    yAxis1.LabelColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).GetFontColor();
                    yAxis1.TickTextFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).font;
                    yAxis1.TickTextColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetLineColor();
                    Rectangle rect1;
                    yAxis1.Draw(g, center1, bottomR, out rect1);
                }
                else
                {
                    Axis yAxisLOD = new LinearAxis(0, this.barL);
                    yAxisLOD.TickTextNextToAxis = false;
                    yAxisLOD.HideTickText = true;
                    yAxisLOD.AxisPen = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetBorderPen();
                    yAxisLOD.LabelFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).font;
                    yAxisLOD.LabelColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).GetFontColor();
                    yAxisLOD.TickTextFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).font;
                    yAxisLOD.TickTextColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetLineColor();
                    Rectangle rect;
                    yAxisLOD.Draw(g, topL, bottomR, out rect);
                }
                Axis xAxisLOD = new LinearAxis(0, this.lodMax);
                xAxisLOD.Label = this.lodTitle;
                xAxisLOD.AxisPen = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetBorderPen();
                xAxisLOD.LabelColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).GetFontColor();
                xAxisLOD.LabelFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxisTitle).font;
                /// LOD Number
                xAxisLOD.TickTextFont = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).font;
                xAxisLOD.TickTextColor = this.parLinkage.GetFormPlot(PlotFormType.LODAxis).GetLineColor();
                Rectangle rectX;
                xAxisLOD.Draw(g, topL, topR, out rectX);

                // Profiles are drawn only for IMADD and ICIMADD; for other methods just the axes
                // appear.
                if (this.parLinkage.mapMethod == ICIMMethod.IMADD || this.parLinkage.mapMethod == ICIMMethod.ICIMADD)
                {
                    #region Draw
                    double[] pos = this.GetPos_Cen(this.dataLinkage.dataLOD.dataLOD_Pos);
                    for (int i = 0; i < this.parLinkage.isTrait.Count; i++)
                    {
                        if (this.parLinkage.isTrait[i])
                        {
                            /// Color
                            this.parLinkage.GetFormPlot(PlotFormType.LODProfile).SetColor(this.traitColor[i]);
                            // The pen is taken after SetColor has put the trait color on the
                            // shared LODProfile form, so each trait gets its own color.
                            Pen pen = this.parLinkage.GetFormPlot(PlotFormType.LODProfile).GetBorderPen();

                            double[] lods = this.dataLinkage.dataLOD.dataLOD_LOD[i];
                            Point[] points = new Point[lods.Length];
                            for (int j = 0; j < lods.Length; j++)
                            {
                                // x grows from pLODX with the LOD value times sizeLOD; y is the
                                // centromere-adjusted scan position. Example: pLODX 10, sizeLOD 2,
                                // LOD 3 give x 16. dataLOD_LOD[i] and dataLOD_Pos have to be the
                                // same length.
                                PointF points1 = transform.Transform(this.pLODX + lods[j] * this.parLinkage.sizeLOD, pos[j]);
                                points[j] = new Point((int)points1.X, (int)points1.Y);
                            }
                            g.DrawLines(pen, points);
                        }
                    }
                    #endregion
                }
            }
            #endregion

            #region QTL
            // QTL highlighting reads dataQTL, and dataLOD for the IMADD and ICIMADD bands, so both
            // must be present.
            if (this.parLinkage.isQTL && this.dataLinkage.dataLOD != null && this.dataLinkage.dataQTL != null)
            {
                for (int i = 0; i < this.parLinkage.isTrait.Count; i++)
                {
                    if (this.parLinkage.isTrait[i])
                    {
                        /// Color
                        this.parLinkage.GetFormPlot(PlotFormType.QTLCalibrator).SetColor(this.traitColor[i]);
                        Brush pB = this.parLinkage.GetFormPlot(PlotFormType.QTLCalibrator).GetFillBrush(rectBase);
                        this.parLinkage.GetFormPlot(PlotFormType.QTLName).SetColor(this.traitColor[i]);
                        Pen tDashP = this.parLinkage.GetFormPlot(PlotFormType.QTLNameLine).GetBorderPen();
                        Brush wordBrush = this.parLinkage.GetFormPlot(PlotFormType.QTLName).GetFontBrush(rectBase);
                        Font wordFont = this.parLinkage.GetFormPlot(PlotFormType.QTLName).font;

                        double[] lodTs = this.dataLinkage.dataQTL.dataQTL_lod[i];
                        double[] posTs = this.GetPos_Cen(this.dataLinkage.dataQTL.dataQTL_Pos[i]);
                        for (int j = 0; j < lodTs.Length; j++)
                        {
                            if (lodTs[j] > 0)
                            {
                                double start = 0;
                                double end = 0;
                                this.GetPosRange(posTs[j], ref start, ref end);

                                int id = 0;
                                int num = 1;
                                this.GetNewQTLPos(i, j, ref id, ref num);
                                PointF qtlP1 = transform.Transform(this.pChromosomeX, start);
                                PointF qtlP2 = transform.Transform(this.pChromosomeX, end);
                                // QTLs sharing a band split it: each is filled from id / num of
                                // the bar width to the right edge. Example: barW_T 30 and num 3:
                                // id 0 covers 0 to 30, id 1 covers 10 to 30, id 2 covers 20 to 30.
                                float qtlBarW_T = this.barW_T / num;

                                g.FillRectangle(pB, qtlP1.X + qtlBarW_T * id, qtlP1.Y, this.barW_T - qtlBarW_T * id, qtlP2.Y - qtlP1.Y);

                                // QTL names are drawn only with the LOD profile off, matching
                                // GetWidth, which places no QTL column when LOD is shown.
                                if (this.parLinkage.isQTLName && !this.parLinkage.isLOD)
                                {
                                    double qtlLine = 0;
                                    double qtlName = 0;
                                    int id1 = 0;
                                    int num1 = 1;
                                    this.GetNewQTLPosName(i, j, ref qtlLine, ref qtlName, ref id1, ref num1);

                                    string qtlNameString = this.GetQTLName(this.dataLinkage.dataTraitName[i], j);
                                    // Right side: a leader from the bar's right edge to posLine
                                    // one bar width out, then across to 1.5 bar widths before
                                    // pQTLX. Among the num1 entries sharing a posLine, the middle
                                    // one (id1 equal to (num1 - 1) / 2 when odd, num1 / 2 - 1 when
                                    // even) draws the link to the name rows, and vertical pieces
                                    // join the rows into a bracket.
                                    if (this.pQTLX > this.pChromosomeX)
                                    {
                                        PointF pPos = transform.Transform(this.pChromosomeX + this.barW, posTs[j]);
                                        PointF pPosNameLine = transform.Transform(this.pQTLX - this.barW - this.barW / 2, qtlLine);
                                        PointF qtlName1 = transform.Transform(this.pQTLX, qtlName);
                                        g.DrawLine(tDashP, pPos.X, pPos.Y, pPos.X + this.barW_T, pPosNameLine.Y);
                                        g.DrawLine(tDashP, pPos.X + this.barW_T, pPosNameLine.Y, pPosNameLine.X, pPosNameLine.Y);
                                        if (num1 % 2 == 1)
                                        {
                                            if (id1 == (num1 - 1) / 2)
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X, pPosNameLine.Y, pPosNameLine.X + this.barW_T, qtlName1.Y);
                                            }
                                        }
                                        else
                                        {
                                            if (num1 % 2 == 0)
                                            {
                                                if (id1 == (num1 / 2 - 1))
                                                {
                                                    g.DrawLine(tDashP, pPosNameLine.X, pPosNameLine.Y, pPosNameLine.X + this.barW_T, qtlName1.Y + wordFont.Height / 2);
                                                }
                                            }
                                        }
                                        /// Draw Line
                                        if (num1 > 1)
                                        {
                                            if (id1 == 0)
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X + this.barW_T, qtlName1.Y, pPosNameLine.X + this.barW_T, qtlName1.Y + wordFont.Height / 2);
                                            }
                                            else if (id1 == (num1 - 1))
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X + this.barW_T, qtlName1.Y, pPosNameLine.X + this.barW_T, qtlName1.Y - wordFont.Height / 2);
                                            }
                                            else
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X + this.barW_T, qtlName1.Y - wordFont.Height, pPosNameLine.X + this.barW_T, qtlName1.Y + wordFont.Height / 2);
                                            }
                                        }
                                        // A horizontal stub to the name, then the name in the
                                        // trait color at its spread row.
                                        g.DrawLine(tDashP, pPosNameLine.X + this.barW_T, qtlName1.Y, qtlName1.X - this.barW_T / 4, qtlName1.Y);

                                        IRectangleBrush rectangleBrushes = new RectangleBrushes.Solid(this.traitColor[i]);
                                        Brush brush1 = rectangleBrushes.Get(rectBase);
                                        g.DrawString(qtlNameString, wordFont, brush1, qtlName1.X, qtlName1.Y - wordFont.Height / 2);
                                    }
                                    else if (this.pQTLX > 0 && this.pQTLX < this.pChromosomeX)
                                    {
                                        // Left side mirrors this: the leader ends at the pMarkerX
                                        // column, and the name is right-aligned within
                                        // widthWordQTL_T of pQTLX.
                                        PointF pPos = transform.Transform(this.pChromosomeX, posTs[j]);
                                        PointF pPosNameLine = transform.Transform(this.pMarkerX, qtlLine);
                                        PointF qtlName1 = transform.Transform(this.pQTLX, qtlName);
                                        g.DrawLine(tDashP, pPos.X, pPos.Y, pPos.X - this.barW_T, pPosNameLine.Y);
                                        g.DrawLine(tDashP, pPos.X - this.barW_T, pPosNameLine.Y, pPosNameLine.X, pPosNameLine.Y);
                                        if (num1 % 2 == 1)
                                        {
                                            if (id1 == (num1 - 1) / 2)
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X, pPosNameLine.Y, pPosNameLine.X - this.barW_T, qtlName1.Y);
                                            }
                                        }
                                        else
                                        {
                                            if (num1 % 2 == 0)
                                            {
                                                if (id1 == (num1 / 2 - 1))
                                                {
                                                    g.DrawLine(tDashP, pPosNameLine.X, pPosNameLine.Y, pPosNameLine.X - this.barW_T, qtlName1.Y + wordFont.Height / 2);
                                                }
                                            }
                                        }
                                        /// Draw Line
                                        if (num1 > 1)
                                        {
                                            if (id1 == 0)
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X - this.barW_T, qtlName1.Y, pPosNameLine.X - this.barW_T, qtlName1.Y + wordFont.Height / 2);
                                            }
                                            else if (id1 == (num1 - 1))
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X - this.barW_T, qtlName1.Y, pPosNameLine.X - this.barW_T, qtlName1.Y - wordFont.Height / 2);
                                            }
                                            else
                                            {
                                                g.DrawLine(tDashP, pPosNameLine.X - this.barW_T, qtlName1.Y - wordFont.Height / 2, pPosNameLine.X - this.barW_T, qtlName1.Y + wordFont.Height / 2);
                                            }
                                        }
                                        g.DrawLine(tDashP, pPosNameLine.X - this.barW_T, qtlName1.Y, pPosNameLine.X - this.barW_T - this.barW_T / 4, qtlName1.Y);

                                        IRectangleBrush rectangleBrushes = new RectangleBrushes.Solid(this.traitColor[i]);
                                        Brush wordBrushTemp = rectangleBrushes.Get(rectBase);
                                        float qtlNameWidth = g.MeasureString(qtlNameString, wordFont).Width;
                                        g.DrawString(qtlNameString, wordFont, wordBrushTemp, qtlName1.X + this.widthWordQTL_T - qtlNameWidth, qtlName1.Y - wordFont.Height / 2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Hidden x axis from 0 to the layout width in plot units.
        /// </summary>
        public Axis SuggestXAxis()
        {
            double start = 0;
            double end = this.width + start;
            Axis xAxis = new LinearAxis(start, end);
            xAxis.Hidden = true;
            return xAxis;
        }
        /// <summary>
        /// Reversed, hidden y axis so positions grow downward; it starts pChromosomeY above
        /// chromosomeL0 and spans the layout height. Example: chromosomeL0 0, pChromosomeY 6,
        /// height 110 give -6 to 104.
        /// </summary>
        public Axis SuggestYAxis()
        {
            double start = this.chromosomeL0 - this.pChromosomeY;
            double end = this.height + start;
            Axis yAxis = new LinearAxis(start, end);
            yAxis.Reversed = true;
            yAxis.Hidden = true;
            return yAxis;
        }
        /// <summary>
        /// Draws nothing in a legend.
        /// </summary>
        public virtual void DrawInLegend(Graphics g, Rectangle startEnd)
        {

        }
        /// <summary>
        /// Writes the linkage name, then one line per marker: the name left-padded to 20
        /// characters, a space, and the raw position with four decimals right-padded to 12.
        /// </summary>
        public void WriteData(StringBuilder sb, RectangleD region, bool onlyInRegion)
        {
            #region Chromosome
            sb.AppendLine(this.dataLinkage.dataLinkageName);
            for (int i = 0; i < this.dataLinkage.dataMarkerPosition.Length; i++)
            {
                sb.AppendLine(this.dataLinkage.dataMarkerName[i].PadLeft(20, ' ') + " " + this.dataLinkage.dataMarkerPosition[i].ToString("F4").PadRight(12, ' '));
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// One QTL name entry: trait and QTL indices, the display name, the raw data position pos,
        /// the leader-line position posLine and the spread name row posName; -1 marks values not
        /// yet set.
        /// </summary>
        class QTLNamePos
        {
            public int traitID = -1;
            public int qtlID = -1;
            public string name = string.Empty;
            public double pos = -1;
            public double posLine = -1;
            public double posName = -1;
        }
    }
}
