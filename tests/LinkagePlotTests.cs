/*
 * Checks the linkage-group chart by drawing it onto a bitmap and reading pixels back, and checks
 * its tooltip text, centromere editing, text export, style handling and the position and LOD
 * helpers of its data. Sample and Par give a fixed group and settings. Render draws at the plot's
 * own size and returns the transform, so a test can turn a chart position into a pixel and compare
 * colours there. Several tests change data or par after building a plot to check that the change
 * shows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using QTLPlot;
using Xunit;

public class LinkagePlotTests
{
    /// <summary>
    /// Six markers 5 cM apart, a centromere at 12, LOD profiles of two traits scanned every 2.5 cM
    /// and one QTL each: T1 at 5 (short arm), T2 at 20 (long arm).
    /// </summary>
    static LinkagePlotData Sample()
    {
        LinkagePlotData data = new LinkagePlotData();
        data.dataLinkageName = "Chr1";
        data.dataLinkageID = 1;
        data.dataMarkerName = new[] { "M1", "M2", "M3", "M4", "M5", "M6" };
        data.dataMarkerPosition = new double[] { 0, 5, 10, 15, 20, 25 };
        data.dataCentromerePos = 12;
        data.dataTraitName = new List<string> { "T1", "T2" };
        data.dataLOD = new LODPlotData();
        data.dataLOD.dataLOD_Pos = Enumerable.Range(0, 11).Select(i => i * 2.5).ToArray();
        data.dataLOD.dataLOD_LOD = new List<double[]>
        {
            new double[] { 1, 3, 6, 3, 1, 0, 0, 0, 0, 0, 0 },
            new double[] { 0, 0, 0, 0, 0, 0, 1, 2, 4, 2, 1 }
        };
        data.dataQTL = new QTLPlotData();
        data.dataQTL.dataQTL_Pos = new List<double[]> { new double[] { 5 }, new double[] { 20 } };
        data.dataQTL.dataQTL_lod = new List<double[]> { new double[] { 6 }, new double[] { 4 } };
        return data;
    }

    static LinkagePlotPar Par()
    {
        LinkagePlotPar par = new LinkagePlotPar();
        par.mapMethod = ICIMMethod.ICIMADD;
        par.isTrait = new List<bool> { true, true };
        par.isLOD = true;
        par.isQTL = true;
        return par;
    }

    /// <summary>
    /// The axes are set up as in Program.Plot, so pixels found through the returned transform are
    /// the pixels drawn; the caller owns and disposes the bitmap.
    /// </summary>
    static Bitmap Render(LinkagePlot plot, out ITransform2D t)
    {
        Bitmap bitmap = new Bitmap(plot.Width(), plot.Height());
        PhysicalAxis xAxis = new PhysicalAxis(plot.SuggestXAxis(), new Point(0, 0), new Point(bitmap.Width, 0));
        PhysicalAxis yAxis = new PhysicalAxis(plot.SuggestYAxis(), new Point(0, bitmap.Height), new Point(0, 0));
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            plot.Draw(g, xAxis, yAxis);
        }
        t = Transform2D.GetTransformer(xAxis, yAxis);
        return bitmap;
    }

    [Fact]
    public void DrawsTheChromosomeAndEachTraitsQtlAndGrowsWithTheNameColumns()
    {
        LinkagePlotData data = Sample();
        LinkagePlotPar par = Par();
        LinkagePlot plot = new LinkagePlot(data, par);
        List<Color> traitColors = new ColorQTL().GetColorS(2, false, Color.Black);
        ITransform2D t;
        // Without name columns the bar starts one space and one bar width in.
        double barCentre = par.space / par.sizeWidth + par.barWidth * 1.5;
        // Pixel reads t when it is called, not when it is declared, so it can only be used after
        // Render has set t, and after a later Render it follows that chart.
        Point Pixel(double drawnPos)
        {
            PointF p = t.Transform(barCentre, drawnPos);
            return new Point((int)p.X, (int)p.Y);
        }
        using (Bitmap bitmap = Render(plot, out t))
        {
            // 2.5 lies on the short arm, between the first marker at 0 and T1's QTL at 5, so it
            // should show the plain ShortArm fill.
            Point arm = Pixel(2.5);
            Point qtl1 = Pixel(5);
            // Past the centromere, positions are drawn one bar width further down.
            Point qtl2 = Pixel(20 + par.barWidth);
            Assert.Equal(par.GetFormPlot(PlotFormType.ShortArm).GetFillColor().ToArgb(), bitmap.GetPixel(arm.X, arm.Y).ToArgb());
            // The chart is expected to colour T1 and T2 with the two colours ColorQTL hands out
            // for two traits outside gray mode.
            Assert.Equal(traitColors[0].ToArgb(), bitmap.GetPixel(qtl1.X, qtl1.Y).ToArgb());
            Assert.Equal(traitColors[1].ToArgb(), bitmap.GetPixel(qtl2.X, qtl2.Y).ToArgb());
            // The name is drawn in its band, one space below the top, above the LOD title.
            FormPlot name = par.GetFormPlot(PlotFormType.ChromosomeName);
            double bandTop = plot.SuggestYAxis().WorldMin + par.space / par.sizeLength;
            int top = (int)t.Transform(0, bandTop).Y;
            int bottom = (int)t.Transform(0, bandTop + name.font.Height / par.sizeLength).Y;
            // Enumerable.Range throws if bottom is above top, so this relies on larger world
            // values lying lower in the bitmap; any pixel of the name's font colour inside the
            // band passes.
            Assert.Contains(Enumerable.Range(top, bottom - top).SelectMany(y => Enumerable.Range(0, bitmap.Width).Select(x => bitmap.GetPixel(x, y).ToArgb())), c => c == name.GetFontColor().ToArgb());
        }

        int width = plot.Width();
        int height = plot.Height();
        par.isMarkerName = true;
        par.isMarkerPositionName = true;
        // Initialize makes the plot size itself again from the changed par; the result is compared
        // with the size taken before.
        plot.Initialize();
        Assert.True(plot.Width() > width);
        // The labels need more room than the markers give, so they run past the chromosome end.
        Assert.True(plot.Height() > height);

        // A CIM band is a thin one at the nearest marker, drawn one bar width down past the
        // centromere like the marker; at the last marker it ends there.
        par = Par();
        par.mapMethod = ICIMMethod.CIM;
        // T2's QTL moves to 25, the last marker, so its band has no marker beyond it.
        data.dataQTL.dataQTL_Pos[1][0] = 25;
        using (Bitmap bitmap = Render(new LinkagePlot(data, par), out t))
        {
            // One unit short of the drawn position of the last marker, so the pixel falls inside
            // the band that ends there.
            Point last = Pixel(25 + par.barWidth - 1);
            // 17.5 lies between markers 15 and 20, away from the band at 25, so the long arm shows
            // its own fill.
            Point between = Pixel(17.5 + par.barWidth);
            Assert.Equal(traitColors[1].ToArgb(), bitmap.GetPixel(last.X, last.Y).ToArgb());
            Assert.Equal(par.GetFormPlot(PlotFormType.LongArm).GetFillColor().ToArgb(), bitmap.GetPixel(between.X, between.Y).ToArgb());
        }
        // Without QTL data the chart draws with no bands.
        data.dataQTL = null;
        // The test passes here if drawing does not throw.
        Render(new LinkagePlot(data, par), out t).Dispose();
    }

    [Fact]
    public void ToolTipListsThePositionTheShownTraitsLodAndTheQtlThere()
    {
        LinkagePlotPar par = Par();
        LinkagePlot plot = new LinkagePlot(Sample(), par);

        // The drawn position 20 + barWidth is chart position 20, scan point index 8: T1's LOD
        // there is 0, T2's is 4, and T2's QTL sits exactly there.
        string text = plot.GetToolTipText(0, 20 + par.barWidth);
        Assert.Equal("Chr1:20.00\r\nLOD:T1(0.00),T2(4.00),\r\nQTL:(qT2-1-1),", text);

        // par is shared with plot, so hiding T2 changes this plot's next tooltip without building
        // it again.
        par.isTrait[1] = false;
        // Inside the centromere gap the position is the centromere's.
        Assert.Equal("Chr1:12.00\r\nLOD:T1(0.20),\r\nQTL:", plot.GetToolTipText(0, 12 + par.barWidth / 2));

        // Without LOD or QTL data their lines are left out.
        LinkagePlotData data = Sample();
        data.dataQTL = null;
        // T2 is still hidden in par, so only T1 is listed.
        Assert.Equal("Chr1:20.00\r\nLOD:T1(0.00),", new LinkagePlot(data, par).GetToolTipText(0, 20 + par.barWidth));
        data.dataLOD = null;
        Assert.Equal("Chr1:20.00", new LinkagePlot(data, par).GetToolTipText(0, 20 + par.barWidth));
    }

    [Fact]
    public void CentromereMovesToTheMousePointAndIsRemoved()
    {
        LinkagePlotData data = Sample();
        LinkagePlot plot = new LinkagePlot(data, Par());

        // The position given to GetMousePoint is where SetCentromere(true) puts the centromere,
        // written into the data object the plot was built from.
        plot.GetMousePoint(8);
        plot.SetCentromere(true);
        Assert.Equal(8, data.dataCentromerePos);
        Assert.True(plot.IsCentromere());

        plot.SetCentromere(false);
        // -100 is the no-centromere value; it lies before the first marker at 0, so IsCentromere
        // on the data is false.
        Assert.Equal(-100, data.dataCentromerePos);
        Assert.False(data.IsCentromere());
    }

    [Fact]
    public void WriteDataWritesTheNameAndOneLinePerMarker()
    {
        StringBuilder sb = new StringBuilder();
        // An empty region with onlyInRegion false asks for every marker.
        new LinkagePlot(Sample(), Par()).WriteData(sb, new RectangleD(), false);

        string[] lines = sb.ToString().Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        // One line for the group name and one for each of the six markers; the split drops empty
        // lines.
        Assert.Equal(7, lines.Length);
        Assert.Equal("Chr1", lines[0]);
        // A marker line pads the name on the left to 20 characters, then a space, then the
        // position with four decimals padded on the right to 12; M2 is at 5.
        Assert.Equal("M2".PadLeft(20) + " " + "5.0000".PadRight(12), lines[2]);
    }

    [Fact]
    public void GrayModeGraysThePartsButTheBackgroundAndColourSchemesColourThem()
    {
        LinkagePlotPar par = Par();
        par.isGray = true;
        par.colorGray = Color.Gray;
        // Gray mode gives the chromosome border and fill the gray colour at full alpha, while the
        // background stays white.
        Assert.Equal(Color.FromArgb(255, Color.Gray).ToArgb(), par.GetFormPlot(PlotFormType.Chromosome).GetBorderPen().Color.ToArgb());
        using (SolidBrush brush = (SolidBrush)par.GetFormPlot(PlotFormType.Chromosome).GetFillBrush(new Rectangle(0, 0, 10, 10)))
        {
            Assert.Equal(Color.FromArgb(255, Color.Gray).ToArgb(), brush.Color.ToArgb());
        }
        Assert.Equal(Color.White.ToArgb(), par.GetFormPlot(PlotFormType.Background).GetFillColor().ToArgb());

        par.isGray = false;
        // Scheme 2 sets the chromosome's fill and line colours to the values checked below.
        par.SetColorChromosome(2);
        Assert.Equal(Color.FromArgb(254, 63, 48).ToArgb(), par.GetFormPlot(PlotFormType.Chromosome).GetFillColor().ToArgb());
        Assert.Equal(Color.FromArgb(222, 5, 0).ToArgb(), par.GetFormPlot(PlotFormType.Chromosome).GetLineColor().ToArgb());
    }

    [Fact]
    public void SavedStylesAreReadBackPerPart()
    {
        LinkagePlotPar par = Par();
        FormPlot marker = par.GetFormPlot(PlotFormType.MarkerName);
        FormPlot chromosome = par.GetFormPlot(PlotFormType.Chromosome);
        marker.SetColor(Color.Green);
        marker.font = new Font("Arial", 20, FontStyle.Italic, GraphicsUnit.Pixel);
        chromosome.SetColor(Color.Orange);
        // ReadData must bring back the colours and font saved here over the later changes, and
        // update the same FormPlot object, as Assert.Same checks.
        par.WriteData();

        marker.SetColor(Color.Yellow);
        marker.font = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Pixel);
        par.ReadData();

        Assert.Equal(Color.Green.ToArgb(), marker.GetFontColor().ToArgb());
        Assert.Equal(20, marker.font.Size);
        Assert.True(marker.font.Italic);
        Assert.Equal(Color.Orange.ToArgb(), chromosome.GetFillColor().ToArgb());
        Assert.Same(marker, par.GetFormPlot(PlotFormType.MarkerName));
    }

    [Fact]
    public void IntervalPositionsAreSummed()
    {
        LinkagePlotData data = Sample();
        data.dataSpaceType = 1;
        // Distances 2, 5, 5, 5, 5, 5 sum to positions 2, 7, 12, 17, 22, 27, so the length is 27 −
        // 2 = 25.
        data.dataMarkerPosition = new double[] { 2, 5, 5, 5, 5, 5 };
        Assert.Equal(25, data.GetDataLength());
        data.dataCentromerePos = 1;
        // 1 lies before the first marker at 2, while 27 equals the last marker and the range is
        // inclusive.
        Assert.False(data.IsCentromere());
        data.dataCentromerePos = 27;
        Assert.True(data.IsCentromere());
    }

    [Fact]
    public void LodValuesAreInterpolatedAndHeldPastTheEnds()
    {
        LODPlotData lod = Sample().dataLOD;
        // 3.75 is halfway between scan points 2.5 (T1 LOD 3) and 5 (LOD 6), giving 4.5. Below the
        // first point the first values 1 and 0 hold, and past the last point at 25 the last values
        // 0 and 1 hold.
        Assert.Equal(new List<float> { 4.5f, 0f }, lod.GetLODValue(3.75f));
        Assert.Equal(new List<float> { 1f, 0f }, lod.GetLODValue(-5f));
        Assert.Equal(new List<float> { 0f, 1f }, lod.GetLODValue(40f));
    }
}
