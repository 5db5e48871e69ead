/*
 * Tests for the TALSARIA windows, driven through their real controls. A three-chromosome map is
 * built in combined, female and male versions and shown in the linkage map form, whose toolstrip
 * buttons are clicked to check navigation, the chart and map switching. The help test puts a shell
 * script named xdg-open first on PATH so it can capture the manual path, and restores PATH
 * afterwards. The document window tests load input and result files from a temporary folder, and
 * the last test checks how interval positions are summed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TALSARIA;
using Xunit;
using ZedGraph;

public class TalsariaTests
{
    /// <summary>
    /// Chromosome c gets four markers named prefix, c, "-", m at positions m*10*c, so Chr2 sits at
    /// 0, 20, 40, 60. The prefix shows which map is drawn: "C1-3" is the last marker of Chr1 in the
    /// combined map.
    /// </summary>
    static List<ChrData> Map(string prefix)
    {
        List<ChrData> map = new List<ChrData>();
        for (int c = 1; c <= 3; c++)
        {
            ChrData chr = new ChrData { ChrName = "Chr" + c };
            for (int m = 0; m < 4; m++)
            {
                chr.MarkerNames.Add(prefix + c + "-" + m);
                chr.MarkerPositions.Add(m * 10 * c);
            }
            map.Add(chr);
        }
        return map;
    }

    /// <summary>
    /// Loads all three maps and the "map" file type, then shows the form so its controls are live.
    /// toolStrip1 is found by a search that includes nested child controls.
    /// </summary>
    static FormGraphicsLinkageMap ShowMap(out ToolStrip strip)
    {
        FormGraphicsLinkageMap form = new FormGraphicsLinkageMap();
        form.SetCombinedData(Map("C"));
        form.SetFemaleData(Map("F"));
        form.SetMaleData(Map("M"));
        form.GetFileType("map");
        form.Show();
        strip = (ToolStrip)form.Controls.Find("toolStrip1", true)[0];
        return form;
    }

    static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Single throws unless exactly one TextBox is a direct child of the control.
    /// </summary>
    static string TextOf(Control control)
    {
        return control.Controls.OfType<TextBox>().Single().Text;
    }

    [Fact]
    public void LinkageMapStepsThroughChromosomesAndSwitchesMaps()
    {
        ToolStrip strip;
        using (FormGraphicsLinkageMap form = ShowMap(out strip))
        {
            ToolStripItem previous = strip.Items["toolStripButtonPrevious"];
            ToolStripItem next = strip.Items["toolStripButtonNext"];
            ToolStripItem all = strip.Items["toolStripButtonGenome"];
            ZedGraphControl zed = (ZedGraphControl)form.Controls.Find("zed1", true)[0];
            IEnumerable<string> Labels() => zed.GraphPane.GraphObjList.OfType<TextObj>().Select(t => t.Text);

            // On the first chromosome, previous is disabled while next and all are enabled.
            Assert.Equal(new[] { false, true, true }, new[] { previous.Enabled, next.Enabled, all.Enabled });
            Assert.Equal("Chr1", zed.GraphPane.Title.Text);
            Assert.Contains("C1-3", Labels());

            // Two clicks from Chr1 reach Chr3, the last of three chromosomes, so next becomes
            // disabled.
            next.PerformClick();
            next.PerformClick();
            Assert.Equal(new[] { true, false }, new[] { previous.Enabled, next.Enabled });
            Assert.Equal("Chr3", zed.GraphPane.Title.Text);

            // The all view draws one pane per chromosome and disables both step buttons.
            all.PerformClick();
            Assert.Equal(new[] { false, false }, new[] { previous.Enabled, next.Enabled });
            Assert.Equal(3, zed.MasterPane.PaneList.Count);

            ToolStripDropDownItem maps = (ToolStripDropDownItem)strip.Items["MAPtoolStripDropDownButton"];
            maps.DropDownItems["FemaleToolStripMenuItem"].PerformClick();
            Assert.Equal("Female Map", maps.Text);
            Assert.Equal("Chr1", zed.GraphPane.Title.Text);
            Assert.Contains("F1-3", Labels());
            Assert.DoesNotContain("C1-3", Labels());
            // The switch left the all view, so the next click goes back to it.
            all.PerformClick();
            Assert.Equal(3, zed.MasterPane.PaneList.Count);
        }
    }

    [Fact]
    public void HelpOpensTheManualWithTheSystemsOpener()
    {
        string dir = NewFolder();
        string opened = Path.Combine(dir, "opened");
        string opener = Path.Combine(dir, "xdg-open");
        // The script writes its first argument to the "opened" file, which records the path that
        // help hands to the opener.
        File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
        Process.Start("chmod", "+x " + opener).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        // Prepending the folder makes this script win over any xdg-open installed on the system.
        Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
        try
        {
            ToolStrip strip;
            using (ShowMap(out strip))
            {
                strip.Items["HelpToolStripButton"].PerformClick();
            }
            // The opener runs as a separate process, so this waits up to 50 × 100 ms, or 5
            // seconds, for its output.
            for (int i = 0; i < 50 && !File.Exists(opened); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            string manual = File.ReadAllText(opened).Trim();
            Assert.Equal("Manual.txt", Path.GetFileName(manual));
            Assert.Contains("All Chromosomes", File.ReadAllText(manual));
        }
        finally
        {
            // Restored in finally so a failed assert does not leave PATH changed for later tests.
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(dir, true);
        }
    }

    /// <summary>
    /// Records the ParBase passed to SetPar so the test can see whether FormBaseFile forwards it.
    /// </summary>
    class MapEditor : MAPControlFile
    {
        public ParBase par;

        public override void SetPar(ParBase parBase)
        {
            par = parBase;
        }
    }

    [Fact]
    public void DocumentWindowShowsInputAndResultFiles()
    {
        string dir = NewFolder();
        string mapPath = Path.Combine(dir, "a.map");
        string resultPath = Path.Combine(dir, "a.txt");
        File.WriteAllText(mapPath, "marker data");
        File.WriteAllText(resultPath, "first run");
        FileBase data = new FileBase { fileType = "map", filePath = mapPath };

        using (FormBaseFile input = new FormBaseFile())
        {
            input.Setdata(1, "map", mapPath, data);
            Assert.IsType<MAPControlFile>(input.inputFile);
            Assert.Equal("marker data", TextOf(input.inputFile));
            Assert.Equal("a.map", input.Text);

            MapEditor editor = new MapEditor();
            editor.Setdata(data);
            input.inputFile = editor;
            // The type "qtl" differs from the loaded "map" file, and the test expects that ParBase
            // not to be forwarded.
            input.SetPar(new ParBase { inputFileType = "qtl" });
            Assert.Null(editor.par);
            ParBase par = new ParBase { inputFileType = "map" };
            input.SetPar(par);
            Assert.Same(par, editor.par);
        }

        using (FormBaseFile result = new FormBaseFile())
        {
            // Kind 2 with null data is the result view, whose title gets the "[Result]" suffix.
            result.Setdata(2, "txt", resultPath, null);
            Assert.Equal("a.txt[Result]", result.Text);
            Assert.Equal("first run", TextOf(result.outputFile));
            File.WriteAllText(resultPath, "second run");
            result.RefreshData();
            Assert.Equal("second run", TextOf(result.outputFile));

            // A file that cannot be read is reported, not shown as its text.
            File.Delete(resultPath);
            List<Form> reports = new List<Form>();
            // The report blocks RefreshData until it is closed. Timer ticks still run in its
            // message loop, so each tick records and closes every open form other than the result
            // window.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != result).ToList())
                    {
                        reports.Add(box);
                        box.Close();
                    }
                };
                timer.Start();
                result.RefreshData();
            }
            Assert.Single(reports);
            Assert.Equal("", TextOf(result.outputFile));
        }
        Directory.Delete(dir, true);
    }

    [Fact]
    public void ChromosomeIntervalsAreSummed()
    {
        // SpaceType 1 treats positions as intervals: 3, 3+10=13, 13+5=18. Length is 18-3=15 and
        // the start is 3.
        ChrData chr = new ChrData { SpaceType = 1, MarkerPositions = new List<double> { 3, 10, 5 } };
        Assert.Equal(new List<double> { 3, 13, 18 }, chr.GetMarkerPos());
        Assert.Equal(15, chr.GetLength());
        Assert.Equal(3, chr.StartPos0());
    }
}
