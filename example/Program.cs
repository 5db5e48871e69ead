/*
 * Runs one of three demos of the chart and windows, chosen by the command-line arguments, with all
 * data built in code. "plot PATH" builds one linkage group's markers, LOD profiles and QTLs, draws
 * them on a white bitmap of the plot's own size and saves it as a PNG. "file PATH" opens the
 * document window on a file, and any other arguments fill the linkage-map window with three maps
 * from Map and run it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using QTLPlot;
using TALSARIA;

/// <summary>
/// Does the part of the host program that these windows and the chart are made for, with data
/// built here. No arguments: the linkage-map window. "plot FILE.png": a linkage-group chart saved
/// as a picture. "file PATH": the document window on a file.
/// </summary>
static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // Any other argument count or first word falls through to the map window, so a mistyped
        // command still opens a window.
        if (args.Length == 2 && args[0] == "plot")
        {
            Plot(args[1]);
        }
        else if (args.Length == 2 && args[0] == "file")
        {
            Application.Run(OpenFile(args[1]));
        }
        else
        {
            FormGraphicsLinkageMap form = new FormGraphicsLinkageMap();
            // The same three chromosomes at three scales, so the female map runs 20% longer and
            // the male map 20% shorter than the combined one.
            form.SetCombinedData(Map(1.0));
            form.SetFemaleData(Map(1.2));
            form.SetMaleData(Map(0.8));
            form.GetFileType("map");
            Application.Run(form);
        }
    }

    /// <summary>
    /// Three chromosomes, the marker distances scaled by scale.
    /// </summary>
    static List<ChrData> Map(double scale)
    {
        List<ChrData> map = new List<ChrData>();
        // Chromosome c gets 4 + c markers spaced (8 + 3c) × scale apart, rounded to one decimal:
        // at scale 1.2, Chr1 has five markers at 0, 13.2, 26.4, 39.6 and 52.8, as absolute
        // positions to match the default SpaceType 2.
        for (int c = 1; c <= 3; c++)
        {
            ChrData chr = new ChrData { ChrName = "Chr" + c };
            for (int m = 1; m <= 4 + c; m++)
            {
                chr.MarkerNames.Add("M" + c + "-" + m);
                chr.MarkerPositions.Add(Math.Round((m - 1) * (8 + 3 * c) * scale, 1));
            }
            map.Add(chr);
        }
        return map;
    }

    static void Plot(string pngPath)
    {
        LinkagePlotData data = new LinkagePlotData();
        data.dataLinkageName = "Chr1";
        data.dataLinkageID = 1;
        data.dataMarkerName = new[] { "M1", "M2", "M3", "M4", "M5", "M6" };
        data.dataMarkerPosition = new[] { 0, 12.5, 25, 40, 55, 70 };
        // 30 lies between M3 at 25 and M4 at 40, inside the marker span, so the group has a
        // centromere.
        data.dataCentromerePos = 30;
        data.dataTraitName = new List<string> { "Height", "Yield" };
        data.dataLOD = new LODPlotData();
        data.dataLOD.dataLOD_Pos = new double[15];
        double[] height = new double[15];
        double[] yield = new double[15];
        for (int i = 0; i < 15; i++)
        {
            double pos = i * 5;
            data.dataLOD.dataLOD_Pos[i] = pos;
            // Bell-shaped profiles sampled every 5 over 0 to 70: Height peaks at 6 at position 20,
            // Yield at 4 at 50, and the QTLs below sit at those peaks with those LODs.
            height[i] = 6 * Math.Exp(-Math.Pow((pos - 20) / 10, 2));
            yield[i] = 4 * Math.Exp(-Math.Pow((pos - 50) / 8, 2));
        }
        data.dataLOD.dataLOD_LOD = new List<double[]> { height, yield };
        data.dataQTL = new QTLPlotData();
        data.dataQTL.dataQTL_Pos = new List<double[]> { new double[] { 20 }, new double[] { 50 } };
        data.dataQTL.dataQTL_lod = new List<double[]> { new double[] { 6 }, new double[] { 4 } };

        LinkagePlotPar par = new LinkagePlotPar();
        // ICIMADD is one of the methods for which LOD curves are drawn, so the profiles above
        // appear.
        par.mapMethod = ICIMMethod.ICIMADD;
        par.isTrait = new List<bool> { true, true };
        par.isMarkerName = true;
        par.isMarkerPositionName = true;
        par.dirMarkerPositionName = NameDirection.Left;
        par.isLOD = true;
        par.isQTL = true;

        LinkagePlot plot = new LinkagePlot(data, par);
        // The bitmap takes the size the plot asks for, and the two axes span all of it, y from the
        // bottom row up, so the suggested world ranges fill the image.
        using (Bitmap bitmap = new Bitmap(plot.Width(), plot.Height()))
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.White);
            PhysicalAxis xAxis = new PhysicalAxis(plot.SuggestXAxis(), new Point(0, 0), new Point(bitmap.Width, 0));
            PhysicalAxis yAxis = new PhysicalAxis(plot.SuggestYAxis(), new Point(0, bitmap.Height), new Point(0, 0));
            plot.Draw(g, xAxis, yAxis);
            bitmap.Save(pngPath, ImageFormat.Png);
        }
    }

    /// <summary>
    /// A .map file opens as an input file, any other as a result file.
    /// </summary>
    static FormBaseFile OpenFile(string path)
    {
        FormBaseFile form = new FormBaseFile();
        // The handlers only log to the console or call back into the form that raised the event.
        form.fileActivated += (f, e) => Console.WriteLine("activated: " + f.Text);
        form.fileDeactivate += (f, e) => Console.WriteLine("deactivated: " + f.Text);
        form.closeAll += (f, e) => f.CloseFile();
        form.refresh += (f, e) => f.RefreshData();
        form.eventOut += (c, e) => Console.WriteLine("event from " + c.Name);
        // The extension is lower-cased first, so "A.MAP" also opens as an input file; a path with
        // no extension goes the result way.
        if (Path.GetExtension(path).ToLower() == ".map")
        {
            // The FileBase type "map" selects the map editor; a result file gets no FileBase.
            form.Setdata(1, "map", path, new FileBase { fileType = "map", filePath = path });
        }
        else
        {
            form.Setdata(2, "result", path, null);
        }
        return form;
    }
}
