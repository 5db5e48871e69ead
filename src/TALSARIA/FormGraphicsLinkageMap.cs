/*
 * Shows genetic linkage maps as ZedGraph drawings in a dockable window: each chromosome is drawn
 * as a bar with rounded ends and a horizontal line at each marker position, and the positions and
 * marker names fan out to evenly spaced labels on either side. The caller passes in up to three
 * lists of ChrData (combined, female, male) through the Set methods, and GetFileType decides
 * whether the map selector is shown; the list in lcd is the one drawn. When lcd is not empty, the
 * Load handler starts on chromosome 1. After that, each toolbar action changes chromosomeID, calls
 * RefreshButton to enable the matching buttons and calls CreateGraph, which rebuilds every pane
 * from scratch. chromosomeID picks the view: -1 means no data, 0 shows every chromosome (or only
 * the ticked ones) side by side in one row, and 1 to chromosomeNum shows a single chromosome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using WeifenLuo.WinFormsUI.Docking;


namespace TALSARIA
{
    public partial class FormGraphicsLinkageMap : DockContent
    {
        /// <summary>
        /// Current view: -1 when the active list is empty, 0 for the all-chromosomes row, otherwise
        /// a 1-based index into lcd, so chromosome n is lcd[n - 1].
        /// </summary>
        private int chromosomeID = -1;
        /// <summary>
        /// The list being drawn. It is assigned to refer to lcdCombined, lcdFemale or lcdMale
        /// rather than a copy, so SetData's Clear and Add act on whichever of those lists lcd
        /// currently refers to.
        /// </summary>
        private List<ChrData> lcd = null;
        private int spaceType = 2;
        /// <summary>
        /// Number of chromosomes in lcd, recomputed only in Load and the map selector handlers;
        /// RefreshButton and the navigation handlers use it as the upper bound for chromosomeID.
        /// </summary>
        private int chromosomeNum = 0;
        /// <summary>
        /// One tick flag per entry in the chooser drop-down. getCList keeps it index-aligned with
        /// toolStripButton.DropDownItems, and it only affects drawing in the all-chromosomes view.
        /// </summary>
        private List<bool> chromosomeChecked = new List<bool>();
        /// <summary>
        /// Starting values only; the Load handler overwrites both with the computed window size.
        /// </summary>
        private int thisW2 = 455 + 30, thisH2 = 644 + 60;
        private List<ChrData> lcdCombined;
        private List<ChrData> lcdFemale;
        private List<ChrData> lcdMale;
        public string filetype;
        public FormGraphicsLinkageMap()
        {
            InitializeComponent();
            // All four lists start empty, so Load and the map selector handlers can read Count
            // before any data has been supplied.
            lcd = new List<ChrData>();
            lcdCombined = new List<ChrData>();
            lcdFemale = new List<ChrData>();
            lcdMale = new List<ChrData>();
            spaceType = 2;
            chromosomeNum = 0;
        }

        /// <summary>
        /// Makes the combined list the one drawn. Call it before the form loads, because Load reads
        /// lcd to pick the first chromosome; chromosomeNum is not updated here.
        /// </summary>
        public void SetCombinedData(List<ChrData> cd)
        {
            lcdCombined.Clear();
            lcdCombined = cd;
            lcd.Clear();
            lcd = lcdCombined;
        }
        /// <summary>
        /// Stores the female list. Passing null hides the map selector, and RefreshButton hides it
        /// again on every redraw while lcdFemale stays null.
        /// </summary>
        public void SetFemaleData(List<ChrData> cdfemale)
        {
            lcdFemale.Clear();
            lcdFemale = cdfemale;
            if (lcdFemale == null)
            {
                this.MAPtoolStripDropDownButton.Visible = false;
            }
        }
        /// <summary>
        /// Stores the male list; a null list hides the map selector here, although RefreshButton
        /// checks only lcdFemale when it redraws.
        /// </summary>
        public void SetMaleData(List<ChrData> cdmale)
        {
            lcdMale.Clear();
            lcdMale = cdmale;
            if (lcdMale == null)
            {
                this.MAPtoolStripDropDownButton.Visible = false;
            }
        }
        /// <summary>
        /// Only the input "map" keeps the selector, labelled and ticked as the combined map to
        /// match the list set by SetCombinedData; any other type hides it. The label is set here
        /// because the designer gives the button no text.
        /// </summary>
        public void GetFileType(string inputfiletype)
        {
            filetype = inputfiletype;
            if (filetype == "map")
            {
                this.MAPtoolStripDropDownButton.Text = "Conbined Map";
                this.CombintoolStripMenuItem.Checked = true;
            }
            else
            {
                this.MAPtoolStripDropDownButton.Visible = false;
            }
        }
       
        /// <summary>
        /// Replaces the contents of whatever list lcd refers to with this one chromosome, so Load
        /// then opens a single-chromosome view with navigation disabled.
        /// </summary>
        public void SetData(ChrData cd1){
            lcd.Clear();
            lcd.Add(cd1); 
        }

        /// <summary>
        /// Hands saving to ZedGraph's own save dialog, offering LinkageMap as the default file
        /// name.
        /// </summary>
        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            this.zed1.SaveAs("LinkageMap");
        }
        /// <summary>
        /// Prints whatever the control currently shows, whether a single pane or the
        /// all-chromosomes row.
        /// </summary>
        private void PrintToolStripButton_Click(object sender, EventArgs e)
        {
            this.zed1.DoPrint();
        }
        private void HelpToolStripButton_Click(object sender, EventArgs e)
        {
            OpenHelp oh = new OpenHelp();
            oh.OpenpathManual();
        }

        /// <summary>
        /// The &gt; 1 guard stops at the first chromosome and does nothing in the all-chromosomes
        /// view (0) or with no data (-1).
        /// </summary>
        private void PreCtoolStripButton_Click(object sender, EventArgs e)
        {
            if (chromosomeID > 1)
            {
                chromosomeID--;
                RefreshButton();
                CreateGraph(this.zed1);
            }
        }
        /// <summary>
        /// Moves forward while below chromosomeNum. In the all-chromosomes view RefreshButton
        /// disables this button, which keeps it from stepping from 0 to 1.
        /// </summary>
        private void NextCtoolStripButton_Click(object sender, EventArgs e)
        {
            if (chromosomeID < chromosomeNum)
            {
                chromosomeID++;
                RefreshButton();
                CreateGraph(this.zed1);
            }
        }
        /// <summary>
        /// CheckOnClick has already flipped Checked when this runs. A checked button switches to
        /// the all-chromosomes view; an unchecked one returns to chromosome 1, not to the
        /// chromosome shown before.
        /// </summary>
        private void toolStripButtonGenome_Click(object sender, EventArgs e)
        {
            if (toolStripButtonGenome.Checked == true)
            {
                chromosomeID = 0;
            }
            else
            {
                chromosomeID = 1;
            }
            RefreshButton();
            CreateGraph(this.zed1);
        }
        /// <summary>
        /// Rebuilds or hides the chooser entries as the pointer reaches the drop-down, because its
        /// contents depend on the current view.
        /// </summary>
        private void toolStripButton_MouseEnter(object sender, EventArgs e)
        {
            getCList();
        }
        /// <summary>
        /// Switches lcd to the combined list and restarts at chromosome 1. An empty list sets
        /// chromosomeID to -1, so the next draw shows an empty titled pane.
        /// </summary>
        private void CombintoolStripMenuItem_Click(object sender, EventArgs e)
        {   
            this.MAPtoolStripDropDownButton.Text = "Conbined Map";
            this.CombintoolStripMenuItem.Checked = true;
            this.FemaleToolStripMenuItem.Checked = false;
            this.MaleToolStripMenuItem.Checked = false;
            lcd = lcdCombined;
            if (lcd.Count > 0)
            {
                this.spaceType = lcd[0].SpaceType;
                this.chromosomeNum = lcd.Count;
                this.chromosomeID = 1;
            }
            else
            {
                this.chromosomeID = -1;
                this.chromosomeNum = 0;
            }
            RefreshButton();
            CreateGraph(this.zed1);

        }
        /// <summary>
        /// Same steps as the combined handler, using the female list. Count is read directly, so
        /// lcdFemale must not be null here; SetFemaleData hides the selector when it is given null.
        /// </summary>
        private void FemaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.MAPtoolStripDropDownButton.Text = "Female Map";
            this.FemaleToolStripMenuItem.Checked = true;
            this.CombintoolStripMenuItem.Checked = false;
            this.MaleToolStripMenuItem.Checked = false;
            lcd = lcdFemale;
            if (lcd.Count > 0)
            {
                this.spaceType = lcd[0].SpaceType;
                this.chromosomeNum = lcd.Count;
                this.chromosomeID = 1;
            }
            else
            {
                this.chromosomeID = -1;
                this.chromosomeNum = 0;
            }
            RefreshButton();
            CreateGraph(this.zed1);
        }
        /// <summary>
        /// Same steps again with the male list; SetMaleData hides the selector when it is given
        /// null.
        /// </summary>
        private void MaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.MAPtoolStripDropDownButton.Text = "Male Map";
            this.MaleToolStripMenuItem.Checked = true;
            this.CombintoolStripMenuItem.Checked = false;
            this.FemaleToolStripMenuItem.Checked = false;
            lcd = lcdMale;
            if (lcd.Count > 0)
            {
                this.spaceType = lcd[0].SpaceType;
                this.chromosomeNum = lcd.Count;
                this.chromosomeID = 1;
            }
            else
            {
                this.chromosomeID = -1;
                this.chromosomeNum = 0;
            }
            RefreshButton();
            CreateGraph(this.zed1);
        }
        /// <summary>
        /// Brings the toolbar in line with chromosomeNum and chromosomeID by disabling everything
        /// first, then re-enabling case by case. No data leaves all buttons off, and one chromosome
        /// allows only save and print. With two or more, the all view, chooser, save and print are
        /// on, and Previous/Next follow the position: with 5 chromosomes, ID 1 enables only Next,
        /// ID 5 only Previous and ID 3 both.
        /// </summary>
        private void RefreshButton()
        {
            SaveToolStripButton.Enabled = false;
            PrintToolStripButton.Enabled = false;
            toolStripButtonPrevious.Enabled = false;
            toolStripButtonNext.Enabled = false;
            toolStripButtonGenome.Enabled = false;
            toolStripButton.Enabled = false;
            // Keeps the toggle's checked look in step with chromosomeID when the view changes
            // elsewhere, for example when a map switch returns to chromosome 1.
            toolStripButtonGenome.Checked = chromosomeID == 0;

            // Applied again on each refresh, so the selector stays hidden while no female list
            // exists.
            if (lcdFemale == null)
            {
                this.MAPtoolStripDropDownButton.Visible = false;
            }
            if (chromosomeNum == 0)
            {
                return;
            }
            if (chromosomeNum == 1)
            {
                SaveToolStripButton.Enabled = true;
                PrintToolStripButton.Enabled = true;
                return;
            }
            SaveToolStripButton.Enabled = true;
            PrintToolStripButton.Enabled = true;
            toolStripButtonGenome.Enabled = true;
            toolStripButton.Enabled = true;
            // Both arrows stay off in the all view; the user leaves that view through the toggle.
            if (chromosomeID == 0)
            {
                toolStripButtonPrevious.Enabled = false;
                toolStripButtonNext.Enabled = false;
                return;
            }
            if (chromosomeID == 1)
            {
                toolStripButtonPrevious.Enabled = false;
                toolStripButtonNext.Enabled = true;
                return;
            }
            if (chromosomeID == chromosomeNum)
            {
                toolStripButtonPrevious.Enabled = true;
                toolStripButtonNext.Enabled = false;
                return;
            }
            toolStripButtonPrevious.Enabled = true;
            toolStripButtonNext.Enabled = true;
            return;
        }
        /// <summary>
        /// Fills the chooser drop-down on demand. In the all view it shows the entries, and
        /// rebuilds one unticked item per chromosome of lcd only when the item count differs from
        /// chromosomeNum, so ticks survive reopening the drop-down. chromosomeChecked is rebuilt in
        /// the same loop to keep both lists the same length. In any other view the entries are
        /// hidden, so nothing can be ticked.
        /// </summary>
        private void getCList()
        {
            if (chromosomeID == 0)
            {
                for (int i = 0; i < toolStripButton.DropDownItems.Count; i++)
                {
                    toolStripButton.DropDownItems[i].Visible = true;
                }
                if (toolStripButton.DropDownItems.Count == chromosomeNum)
                {
                    return;
                }
                else
                {
                    toolStripButton.DropDownItems.Clear();
                    chromosomeChecked.Clear();
                    for (int i = 0; i < chromosomeNum; i++)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem(lcd[i].ChrName);
                        // With CheckOnClick, each click toggles the tick, which raises
                        // CheckedChanged and redraws through ts_CheckedChanged.
                        item.CheckedChanged += new EventHandler(ts_CheckedChanged);
                        item.CheckOnClick = true;
                        item.Checked = false;
                        toolStripButton.DropDownItems.Add(item);
                        chromosomeChecked.Add(false);
                    }
                    return;
                }
            }
            else
            {
                for (int i = 0; i < toolStripButton.DropDownItems.Count; i++)
                {
                    toolStripButton.DropDownItems[i].Visible = false;
                }
                return;
            }
        }
        /// <summary>
        /// Copies an item's tick into chromosomeChecked and redraws, but only in the
        /// all-chromosomes view, the one view where ticks change what is drawn.
        /// </summary>
        private void ts_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // The item's position in the drop-down is its index in chromosomeChecked and equals
            // chrID - 1.
            int i = toolStripButton.DropDownItems.IndexOf(item);
            if (chromosomeID == 0)
            {
                if (item.Checked == true)
                {
                    chromosomeChecked[i] = true;
                }
                else
                {
                    chromosomeChecked[i] = false;
                }
                CreateGraph(this.zed1);
            }
            return;
        }
        /// <summary>
        /// Sizes the window, then picks the starting view from lcd, which must already have been
        /// filled through SetCombinedData or SetData.
        /// </summary>
        private void FormGraphicsLinkageMap_Load(object sender, EventArgs e)
        {
            // The client area gets a 210:297 ratio scaled by ss: 1100 * 210 / 507 rounds to 456
            // and 1100 * 297 / 507 rounds to 644 pixels. Adding Width minus ClientRectangle.Width
            // adds the frame, so the client area gets that size rather than the outer window.
            double ss = 1100;
            this.Width = Convert.ToInt16(ss * 210.0 / 507.0) + this.Width - this.ClientRectangle.Width;
            this.Height = Convert.ToInt16(ss * 297.0 / 507.0) + this.Height - this.ClientRectangle.Height;
            thisW2 = this.Width;
            thisH2 = this.Height;
            this.Text = "[Graph] Linkage Map";

            // A non-empty list opens on chromosome 1; an empty list opens on -1, which draws a
            // blank pane.
            if (lcd.Count > 0)
            {
                spaceType = lcd[0].SpaceType;
                chromosomeNum = lcd.Count;
                chromosomeID = 1;
            }
            else
            {
                chromosomeNum = 0;
                chromosomeID = -1;
            }
            RefreshButton();
            CreateGraph(this.zed1);
        }
        /// <summary>
        /// Drops the previous panes and builds fresh ones, so every redraw starts from the current
        /// lcd, chromosomeID and tick state. The control is then stretched over the form's client
        /// area and its borders hidden.
        /// </summary>
        private void CreateGraph(ZedGraph.ZedGraphControl zgc)
        {

            // New panes first, so nothing from the previous view remains when the builder below
            // replaces only one of the two.
            zgc.MasterPane = new ZedGraph.MasterPane();
            zgc.GraphPane = new ZedGraph.GraphPane();
            CreateGraph_LinkageMap(zgc);
            zgc.Location = this.ClientRectangle.Location;
            zgc.Size = new Size(this.ClientRectangle.Width, this.ClientRectangle.Height);
            zgc.BorderStyle = BorderStyle.None;
            if (zgc.GraphPane != null)
            {
                zgc.GraphPane.Border.IsVisible = false;
            }
            if (zgc.MasterPane != null)
            {
                zgc.MasterPane.Border.IsVisible = false;
            }
        }
        /// <summary>
        /// Chooses the layout from chromosomeID. -1 gives one empty pane; 0 gives a master pane
        /// with one GraphPane per drawn chromosome, laid out in a single row; any other value gives
        /// one chromosome pane with a white chart fill. AxisChange is called after the panes are in
        /// place so ZedGraph recalculates axes and layout for them.
        /// </summary>
        private void CreateGraph_LinkageMap(ZedGraph.ZedGraphControl zgc)
        {
            if (chromosomeID == -1)
            {
                ZedGraph.GraphPane myPane = new ZedGraph.GraphPane();
                CreatePaneLinkageMap(ref myPane);
                CreatePane(ref myPane, 0);
                zgc.GraphPane = myPane;
                zgc.AxisChange();
            }
            else
            {
                if (chromosomeID == 0)
                {
                    ZedGraph.MasterPane myMaster = new ZedGraph.MasterPane();
                    for (int chrID = 1; chrID <= chromosomeNum; chrID++)
                    {
                        // IsAnyChecked is true when at least one chromosome is ticked, and then only
                        // ticked chromosomes are drawn. With none ticked, or before the chooser
                        // has ever been opened, every chromosome is drawn.
                        if (IsAnyChecked())
                        {//选中***
                            if (chromosomeChecked[chrID - 1] == true)
                            {
                                string cName = string.Empty;
                                ZedGraph.GraphPane myPane = GetMyPane_LinkageMap(chrID, ref cName);
                                CreatePaneLinkageMap(ref myPane);
                                myPane.Title.Text = cName;
                                myMaster.Add(myPane);
                            }
                        }
                        else
                        {
                            string cName = string.Empty;
                            ZedGraph.GraphPane myPane = GetMyPane_LinkageMap(chrID, ref cName);
                            CreatePaneLinkageMap(ref myPane);
                            myPane.Title.Text = cName;
                            myMaster.Add(myPane);
                        }
                    }
                    myMaster.Title.Text = "All Chromosomes";
                    myMaster.Fill = GetFill("Master");
                    CreateMasterPane(ref myMaster);
                    zgc.MasterPane = myMaster;
                    // SetLayout needs a Graphics to measure text while it arranges the panes; the
                    // Graphics is disposed as soon as layout is done.
                    using (Graphics g = this.CreateGraphics())
                    {
                        myMaster.SetLayout(g, PaneLayout.SingleRow);
                        zgc.AxisChange();
                    }

                }
                else
                {
                    string cName = string.Empty;
                    ZedGraph.GraphPane myPane = GetMyPane_LinkageMap(chromosomeID, ref cName);
                    CreatePaneLinkageMap(ref myPane);
                    myPane.Title.Text = cName;
                    myPane.Chart.Fill = GetFill("Chart");
                    CreatePane(ref myPane, 0);
                    zgc.GraphPane = myPane;
                    zgc.AxisChange();
                }
            }
        }
        private bool IsAnyChecked()
        {
            // This returns true as soon as any entry is ticked. It reads chromosomeChecked by
            // drop-down index, so the two lists must have the same length.
            bool isAnyChecked = false;
            for (int i = 0; i < toolStripButton.DropDownItems.Count; i++)
            {
                if (chromosomeChecked[i] == true)
                {
                    isAnyChecked = true;
                    break;
                }
            }
            return isAnyChecked;
        }
        /// <summary>
        /// Shared look for every linkage pane. Axes, grids, borders and legend are hidden so only
        /// the chromosome, its lines and its labels show, and the title stays visible to carry the
        /// chromosome name.
        /// </summary>
        private void CreatePaneLinkageMap(ref ZedGraph.GraphPane myPane)
        {
            myPane.Chart.Border.IsVisible = false;
            myPane.XAxis.MajorTic.IsOpposite = false;
            myPane.XAxis.MinorTic.IsOpposite = false;
            myPane.YAxis.MajorTic.IsOpposite = false;
            myPane.YAxis.MinorTic.IsOpposite = false;
            myPane.XAxis.IsVisible = false;
            myPane.YAxis.IsVisible = false;

            myPane.XAxis.MajorGrid.IsVisible = false;
            myPane.YAxis.MajorGrid.IsVisible = false;
            myPane.Title.IsVisible = true;
            myPane.Border.IsVisible = false;
            myPane.Legend.IsVisible = false;

            myPane.Title.FontSpec.Family = "Times New Roman";
            myPane.XAxis.Title.FontSpec.Family = "Times New Roman";
            myPane.YAxis.Title.FontSpec.Family = "Times New Roman";
            myPane.XAxis.Scale.FontSpec.Family = "Times New Roman";
            myPane.YAxis.Scale.FontSpec.Family = "Times New Roman";

        }
        /// <summary>
        /// One line width serves the outline, the marker lines and the connectors alike.
        /// </summary>
        private void CreateLineItemLinkageMap(ref ZedGraph.LineItem myCurve)
        {
            myCurve.Line.Width = 1.4f;
        }
        /// <summary>
        /// Label style for marker positions and names; GetMyPane_LinkageMap shrinks Size from 14 to
        /// 6 when labels are packed tightly.
        /// </summary>
        private void CreateTextObjLinkageMap(ref ZedGraph.TextObj text)
        {
            text.FontSpec.IsBold = true;
            text.FontSpec.IsDropShadow = false;
            text.FontSpec.IsItalic = false;
            text.FontSpec.Border.IsVisible = false;
            text.FontSpec.Fill.IsVisible = false;
            text.FontSpec.FontColor = Color.Black;
            text.FontSpec.Size = 14;
            text.FontSpec.Family = "Times New Roman";
        }
        /// <summary>
        /// Returns a fill by name, or null for an unknown name. "Bar" spreads five colours over the
        /// values 0 to 4 as a Brush fill, "Pane" is a white to light yellow gradient at 45 degrees,
        /// and "Chart" and "Master" are plain white.
        /// </summary>
        private ZedGraph.Fill GetFill(string type)
        {
            if (type == "Bar")
            {
                Color[] c ={ Color.Red, Color.Yellow, Color.Green, Color.Blue, Color.Purple };
                ZedGraph.Fill fill = new ZedGraph.Fill(c);
                fill.Type = ZedGraph.FillType.Brush;
                fill.RangeMin = 0;
                fill.RangeMax = 4;
                return fill;
            }
            else if (type == "Curve")
            {
                Color[] c ={ Color.Blue };
                ZedGraph.Fill fill = new ZedGraph.Fill(c);
                return fill;
            }
            else if (type == "Chart")
            {
                ZedGraph.Fill fill = new ZedGraph.Fill(Color.White, Color.White, 45.0f);
                return fill;
            }
            else if (type == "Pane")
            {
                ZedGraph.Fill fill = new ZedGraph.Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
                return fill;
            }
            else if (type == "Master")
            {
                ZedGraph.Fill fill = new ZedGraph.Fill(Color.White, Color.White, 45.0f);
                return fill;
            }
            return null;
        }
        /// <summary>
        /// When only ticked chromosomes are drawn, the "All Chromosomes" title is hidden; otherwise
        /// it shows above the row.
        /// </summary>
        private void CreateMasterPane(ref ZedGraph.MasterPane myMaster)
        {
            if (chromosomeID == 0 && IsAnyChecked())
            {
                myMaster.Title.IsVisible = false;
            }
            else
            {
                myMaster.Title.IsVisible = true;
            }
            myMaster.Legend.IsShowLegendSymbols = false;
            myMaster.Border.IsVisible = false;
            myMaster.Legend.IsVisible = false;
            myMaster.Title.FontSpec.Family = "Times New Roman";

        }
        /// <summary>
        /// num 0 keeps the pane title visible and any other value hides it; both callers in this
        /// form pass 0. The method also turns off the legend, grids and borders and places ticks
        /// outside the axes.
        /// </summary>
        private void CreatePane(ref ZedGraph.GraphPane myPane, int num)
        {
            if (num == 0)
            {
                myPane.Title.IsVisible = true;
            }
            else
            {
                myPane.Title.IsVisible = false;
            }
            myPane.Legend.IsVisible = false;
            myPane.XAxis.Type = AxisType.Linear;
            myPane.XAxis.MajorGrid.IsVisible = false;
            myPane.YAxis.MajorGrid.IsVisible = false;
            myPane.YAxis.CrossAuto = false;

            myPane.XAxis.MajorTic.IsOpposite = false;
            myPane.XAxis.MinorTic.IsOpposite = false;
            myPane.YAxis.MajorTic.IsOpposite = false;
            myPane.YAxis.MinorTic.IsOpposite = false;

            myPane.XAxis.MajorTic.IsInside = false;
            myPane.XAxis.MinorTic.IsInside = false;
            myPane.YAxis.MajorTic.IsInside = false;
            myPane.YAxis.MinorTic.IsInside = false;

            myPane.XAxis.Title.IsTitleAtCross = false;
            myPane.YAxis.Title.IsTitleAtCross = false;
            myPane.Border.IsVisible = false;
            myPane.Chart.Border.IsVisible = false;

            myPane.Title.FontSpec.Family = "Times New Roman";
            myPane.XAxis.Title.FontSpec.Family = "Times New Roman";
            myPane.YAxis.Title.FontSpec.Family = "Times New Roman";
            myPane.XAxis.Scale.FontSpec.Family = "Times New Roman";
            myPane.YAxis.Scale.FontSpec.Family = "Times New Roman";
        }
        /// <summary>
        /// Returns the width that MeasureString reports for the text at size 16; both the Graphics
        /// and the Font are disposed on return.
        /// </summary>
        private double GetTextSize(string text)
        {
            using (Graphics g = CreateGraphics())
            using (Font font = new Font(text, 16))
            {
                return g.MeasureString(text, font).Width;
            }
        }
        /// <summary>
        /// Builds one chromosome pane for lcd[chrID - 1] and returns its name through cName. Y runs
        /// in units of position / ppcm: the chromosome spans from chrUp = length + 5 down to chrTop
        /// = 5, with position StartPos0 at the top, so a marker lies markerPos_pt below chrUp. X is
        /// fixed at -5 to 0, so every pane uses the same narrow band.
        /// </summary>
        private ZedGraph.GraphPane GetMyPane_LinkageMap(int chrID, ref string cName)
        {
            double ppcm = 10.0;
            double r = 1.2;
            double ratio = 10;
            ZedGraph.GraphPane myPane = new ZedGraph.GraphPane();
            cName = lcd[chrID - 1].ChrName;
            int markerNum = lcd[chrID - 1].MarkerNames.Count;
            List<string> markerNames = lcd[chrID - 1].MarkerNames;
            List<double> markerPos = lcd[chrID - 1].GetMarkerPos();
            double length = lcd[chrID - 1].GetLength() / ppcm;
            double markerOff = lcd[chrID - 1].StartPos0();
            double longestLength = 0.0;
            // The longest chromosome in the whole list sets the shared vertical scale and the cap
            // size, so every pane in the all view uses the same units and chromosomes can be
            // compared by length.
            for (int i = 0; i < lcd.Count; i++)
            {
                if (longestLength < lcd[i].GetLength())
                {
                    longestLength = lcd[i].GetLength();
                }
            }
            longestLength = longestLength / ppcm;
            // The cap height and the crowding threshold scale with the longest chromosome. For
            // example, a longest GetLength of 810 gives 81, so standardLen is 1.0 and capLength is
            // 1.2.
            double standardLen = longestLength * 2 / 162.0;

            double xScaleMin = -5;
            double xScaleMax = 0;
            double xCategory = 5;
            double yCategory = length + 5;
            double interval = standardLen;
            // Labels are spaced evenly over the chromosome length, not at true marker positions.
            // For example, length 12 with 5 markers gives interval 3, so labels sit at chrUp,
            // chrUp - 3, and so on down to chrUp - 12. With zero length, interval stays
            // standardLen.
            if (length != 0)
            {
                interval = length / (markerNum - 1);
            }

            double axisPix = xScaleMax - xScaleMin;
            double eachPix = axisPix / ratio;
            double axisLeft = 0.0;
            double axisRight = 0.0;
            // With the fixed -5 to 0 scale the midpoint is -2.5, so the else branch applies:
            // eachPix is 0.5, axisLeft is -2.65 and axisRight is -2.35, a band 0.3 wide centred on
            // the scale.
            if ((xScaleMax + xScaleMin) / 2 > 0)
            {
                axisLeft = 4.7 * eachPix;
                axisRight = 5.3 * eachPix;
            }
            else
            {
                axisLeft = -5.3 * eachPix;
                axisRight = -4.7 * eachPix;
            }
            double chrTop = xCategory;
            double chrUp = yCategory;
            double capLength = standardLen * r;
            // oneP splits the band width into 20 steps and oneY splits the cap height into 100,
            // for the rounded ends below.
            double oneP = (axisRight - axisLeft) / 20.0;
            double oneY = capLength / 100.0;


            #region Chromosomes
            // The outline is traced as one closed curve: down the left side to chrTop, around the
            // lower cap to the right side, up to chrUp, then around the upper cap back to the
            // start. The cap offsets 19, 36, 51 and so on equal 100 - (10 - k)^2 at step k, a
            // parabola that reaches capLength at the centre.
            PointPairList chromepair = new PointPairList();
            chromepair.Add(axisLeft, chrUp, cName);
            chromepair.Add(axisLeft, chrTop, cName);
            chromepair.Add(axisLeft + oneP * 1, chrTop - oneY * 19, cName);
            chromepair.Add(axisLeft + oneP * 2, chrTop - oneY * 36, cName);
            chromepair.Add(axisLeft + oneP * 3, chrTop - oneY * 51, cName);
            chromepair.Add(axisLeft + oneP * 4, chrTop - oneY * 64, cName);
            chromepair.Add(axisLeft + oneP * 5, chrTop - oneY * 75, cName);
            chromepair.Add(axisLeft + oneP * 6, chrTop - oneY * 84, cName);
            chromepair.Add(axisLeft + oneP * 7, chrTop - oneY * 91, cName);
            chromepair.Add(axisLeft + oneP * 8, chrTop - oneY * 96, cName);
            chromepair.Add(axisLeft + oneP * 9, chrTop - oneY * 99, cName);
            chromepair.Add((axisLeft + axisRight) / 2, chrTop - capLength, cName);
            chromepair.Add(axisLeft + oneP * 11, chrTop - oneY * 99, cName);
            chromepair.Add(axisLeft + oneP * 12, chrTop - oneY * 96, cName);
            chromepair.Add(axisLeft + oneP * 13, chrTop - oneY * 91, cName);
            chromepair.Add(axisLeft + oneP * 14, chrTop - oneY * 84, cName);
            chromepair.Add(axisLeft + oneP * 15, chrTop - oneY * 75, cName);
            chromepair.Add(axisLeft + oneP * 16, chrTop - oneY * 64, cName);
            chromepair.Add(axisLeft + oneP * 17, chrTop - oneY * 51, cName);
            chromepair.Add(axisLeft + oneP * 18, chrTop - oneY * 36, cName);
            chromepair.Add(axisLeft + oneP * 19, chrTop - oneY * 19, cName);
            chromepair.Add(axisRight, chrTop, cName);
            chromepair.Add(axisRight, chrUp, cName);
            chromepair.Add(axisLeft + oneP * 19, chrUp + oneY * 19, cName);
            chromepair.Add(axisLeft + oneP * 18, chrUp + oneY * 36, cName);
            chromepair.Add(axisLeft + oneP * 17, chrUp + oneY * 51, cName);
            chromepair.Add(axisLeft + oneP * 16, chrUp + oneY * 64, cName);
            chromepair.Add(axisLeft + oneP * 15, chrUp + oneY * 75, cName);
            chromepair.Add(axisLeft + oneP * 14, chrUp + oneY * 84, cName);
            chromepair.Add(axisLeft + oneP * 13, chrUp + oneY * 91, cName);
            chromepair.Add(axisLeft + oneP * 12, chrUp + oneY * 96, cName);
            chromepair.Add(axisLeft + oneP * 11, chrUp + oneY * 99, cName);
            chromepair.Add((axisLeft + axisRight) / 2, chrUp + capLength, cName);
            chromepair.Add(axisLeft + oneP * 9, chrUp + oneY * 99, cName);
            chromepair.Add(axisLeft + oneP * 8, chrUp + oneY * 96, cName);
            chromepair.Add(axisLeft + oneP * 7, chrUp + oneY * 91, cName);
            chromepair.Add(axisLeft + oneP * 6, chrUp + oneY * 84, cName);
            chromepair.Add(axisLeft + oneP * 5, chrUp + oneY * 75, cName);
            chromepair.Add(axisLeft + oneP * 4, chrUp + oneY * 64, cName);
            chromepair.Add(axisLeft + oneP * 3, chrUp + oneY * 51, cName);
            chromepair.Add(axisLeft + oneP * 2, chrUp + oneY * 36, cName);
            chromepair.Add(axisLeft + oneP * 1, chrUp + oneY * 19, cName);
            chromepair.Add(axisLeft, chrUp);
            LineItem curveChr = myPane.AddCurve(null, chromepair, Color.Black, SymbolType.None);
            CreateLineItemLinkageMap(ref curveChr);
            #endregion

            #region Marker middle line
            // One horizontal line across the band at each marker's true position; each point
            // carries a tag with the marker name and position.
            for (int i = 0; i < markerNum; i++)
            {
                PointPairList markerMiddle = new PointPairList();
                string markerName = markerNames[i];
                double markerPa = markerPos[i];
                double markerPos_pt = (markerPos[i] - markerOff) / ppcm;
                markerMiddle.Add(axisLeft, chrUp - markerPos_pt, markerName + ":" + markerPa.ToString());
                markerMiddle.Add(axisRight, chrUp - markerPos_pt, markerName + ":" + markerPa.ToString());
                LineItem middle = myPane.AddCurve(null, markerMiddle, Color.Black, SymbolType.None);
                CreateLineItemLinkageMap(ref middle);
            }
            #endregion

            #region Marker left&right

            // For each marker, a bent connector on each side runs 0.2 eachPix straight out from
            // the true position, then slants to the evenly spaced label row chrUp - interval * i
            // and ends wordEnd (0.7) from the band. The position text is right-aligned to the left
            // of it, and the marker name left-aligned to the right of it.
            for (int i = 0; i < markerNum; i++)
            {
                string markerName = markerNames[i];
                double markerPa = markerPos[i];
                double markerPos_pt = (markerPos[i] - markerOff) / ppcm;

                double wordEnd = 1.4 * eachPix;



                PointPairList markerLeft = new PointPairList();
                markerLeft.Add(axisLeft, chrUp - markerPos_pt, markerName + ":" + markerPa.ToString());
                markerLeft.Add(axisLeft - 0.2 * eachPix, chrUp - markerPos_pt, markerName + ":" + markerPa.ToString());
                markerLeft.Add(axisLeft - wordEnd + 0.2 * eachPix, chrUp - interval * i, markerName + ":" + markerPa.ToString());
                markerLeft.Add(axisLeft - wordEnd, chrUp - interval * i, markerName + ":" + markerPa.ToString());
                LineItem left = myPane.AddCurve(null, markerLeft, Color.Black, SymbolType.None);
                CreateLineItemLinkageMap(ref left);

                double strT = GetTextSize(Convert.ToString(markerPos_pt)) / 2;
                TextObj posText = new TextObj(markerPa.ToString(), axisLeft - wordEnd - eachPix * 0.2, chrUp - interval * i, CoordType.AxisXYScale, AlignH.Right, AlignV.Center);
                CreateTextObjLinkageMap(ref posText);
                // Labels shrink to size 6 when the evenly spaced rows are closer together than
                // standardLen.
                if (interval < standardLen)
                {
                    posText.FontSpec.Size = 6;
                }
                myPane.GraphObjList.Add(posText);

                PointPairList markerRight = new PointPairList();
                markerRight.Add(axisRight, chrUp - markerPos_pt, markerName + ":" + markerPa.ToString());
                markerRight.Add(axisRight + 0.2 * eachPix, chrUp - markerPos_pt, markerName + ":" + markerPa.ToString());
                markerRight.Add(axisRight + wordEnd - 0.2 * eachPix, chrUp - interval * i, markerName + ":" + markerPa.ToString());
                markerRight.Add(axisRight + wordEnd, chrUp - interval * i, markerName + ":" + markerPa.ToString());
                LineItem right = myPane.AddCurve(null, markerRight, Color.Black, SymbolType.None);
                CreateLineItemLinkageMap(ref right);
                double strB = GetTextSize(markerName) / 2;
                TextObj nameText = new TextObj(markerName, axisRight + wordEnd + eachPix * 0.2, chrUp - interval * i, CoordType.AxisXYScale, AlignH.Left, AlignV.Center);
                CreateTextObjLinkageMap(ref nameText);
                if (interval < standardLen)
                {
                    nameText.FontSpec.Size = 6;
                }
                myPane.GraphObjList.Add(nameText);

            }
            #endregion

            // The Y range covers the longest chromosome plus 1.5 cap heights above and below,
            // measured from this chromosome's top. For the longest chromosome the minimum is 5 -
            // 1.5 * capLength, just below its lower cap; shorter chromosomes leave empty space
            // below, so all tops line up in the all view.
            myPane.XAxis.Scale.Min = xScaleMin;
            myPane.XAxis.Scale.Max = xScaleMax;
            myPane.YAxis.Scale.Min = yCategory - longestLength - capLength - capLength / 2;
            myPane.YAxis.Scale.Max = yCategory + capLength + capLength / 2;


            return myPane;

        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container along with the form's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripButton toolStripButtonNext;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrevious;
        /// <summary>
        /// Graph control that CreateGraph redraws into; it is docked to fill the content panel.
        /// </summary>
        private ZedGraphControl zed1;
        private System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripButton PrintToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton HelpToolStripButton;
        /// <summary>
        /// Toggle for the all-chromosomes view; RefreshButton also sets its Checked state.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonGenome;
        /// <summary>
        /// Chromosome chooser drop-down; getCList creates its items, not the designer.
        /// </summary>
        private ToolStripDropDownButton toolStripButton;
        /// <summary>
        /// Map selector with the combined, female and male entries. GetFileType hides it for input
        /// other than "map", and it is also hidden whenever a null female or male list is set.
        /// </summary>
        private ToolStripDropDownButton MAPtoolStripDropDownButton;
        private ToolStripMenuItem CombintoolStripMenuItem;
        private ToolStripMenuItem FemaleToolStripMenuItem;
        private ToolStripMenuItem MaleToolStripMenuItem;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGraphicsLinkageMap));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PrintToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.HelpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.MAPtoolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.CombintoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FemaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonPrevious = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNext = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonGenome = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.zed1 = new ZedGraph.ZedGraphControl();
            this.toolStrip1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveToolStripButton,
            this.PrintToolStripButton,
            this.HelpToolStripButton,
            this.toolStripSeparator,
            this.MAPtoolStripDropDownButton,
            this.toolStripButtonPrevious,
            this.toolStripButtonNext,
            this.toolStripButtonGenome,
            this.toolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(257, 38);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("SaveToolStripButton.Image")));
            this.SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new System.Drawing.Size(38, 35);
            this.SaveToolStripButton.Text = "Save";
            this.SaveToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // PrintToolStripButton
            // 
            this.PrintToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintToolStripButton.Image")));
            this.PrintToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.PrintToolStripButton.Name = "PrintToolStripButton";
            this.PrintToolStripButton.Size = new System.Drawing.Size(36, 35);
            this.PrintToolStripButton.Text = "Print";
            this.PrintToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.PrintToolStripButton.Click += new System.EventHandler(this.PrintToolStripButton_Click);
            // 
            // HelpToolStripButton
            // 
            this.HelpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("HelpToolStripButton.Image")));
            this.HelpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelpToolStripButton.Name = "HelpToolStripButton";
            this.HelpToolStripButton.Size = new System.Drawing.Size(37, 35);
            this.HelpToolStripButton.Text = "Help";
            this.HelpToolStripButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.HelpToolStripButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.HelpToolStripButton.Click += new System.EventHandler(this.HelpToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 38);
            // 
            // MAPtoolStripDropDownButton
            // 
            this.MAPtoolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MAPtoolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CombintoolStripMenuItem,
            this.FemaleToolStripMenuItem,
            this.MaleToolStripMenuItem});
            this.MAPtoolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("MAPtoolStripDropDownButton.Image")));
            this.MAPtoolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MAPtoolStripDropDownButton.Name = "MAPtoolStripDropDownButton";
            this.MAPtoolStripDropDownButton.Size = new System.Drawing.Size(13, 35);
            // 
            // CombintoolStripMenuItem
            // 
            this.CombintoolStripMenuItem.Name = "CombintoolStripMenuItem";
            this.CombintoolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.CombintoolStripMenuItem.Text = "Combined";
            this.CombintoolStripMenuItem.Click += new System.EventHandler(this.CombintoolStripMenuItem_Click);
            // 
            // FemaleToolStripMenuItem
            // 
            this.FemaleToolStripMenuItem.Name = "FemaleToolStripMenuItem";
            this.FemaleToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.FemaleToolStripMenuItem.Text = "Female";
            this.FemaleToolStripMenuItem.Click += new System.EventHandler(this.FemaleToolStripMenuItem_Click);
            // 
            // MaleToolStripMenuItem
            // 
            this.MaleToolStripMenuItem.Name = "MaleToolStripMenuItem";
            this.MaleToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.MaleToolStripMenuItem.Text = "Male";
            this.MaleToolStripMenuItem.Click += new System.EventHandler(this.MaleToolStripMenuItem_Click);
            // 
            // toolStripButtonPrevious
            // 
            this.toolStripButtonPrevious.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrevious.Image")));
            this.toolStripButtonPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrevious.Name = "toolStripButtonPrevious";
            this.toolStripButtonPrevious.Size = new System.Drawing.Size(34, 35);
            this.toolStripButtonPrevious.Text = "C<<";
            this.toolStripButtonPrevious.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStripButtonPrevious.ToolTipText = "Previous Chromosome";
            this.toolStripButtonPrevious.Click += new System.EventHandler(this.PreCtoolStripButton_Click);
            // 
            // toolStripButtonNext
            // 
            this.toolStripButtonNext.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNext.Image")));
            this.toolStripButtonNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNext.Name = "toolStripButtonNext";
            this.toolStripButtonNext.Size = new System.Drawing.Size(34, 35);
            this.toolStripButtonNext.Text = "C>>";
            this.toolStripButtonNext.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStripButtonNext.ToolTipText = "Next Chromosome";
            this.toolStripButtonNext.Click += new System.EventHandler(this.NextCtoolStripButton_Click);
            // 
            // toolStripButtonGenome
            // 
            this.toolStripButtonGenome.CheckOnClick = true;
            this.toolStripButtonGenome.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonGenome.Image")));
            this.toolStripButtonGenome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGenome.Name = "toolStripButtonGenome";
            this.toolStripButtonGenome.Size = new System.Drawing.Size(34, 35);
            this.toolStripButtonGenome.Text = " C-=";
            this.toolStripButtonGenome.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStripButtonGenome.ToolTipText = "All Chromosomes";
            this.toolStripButtonGenome.Click += new System.EventHandler(this.toolStripButtonGenome_Click);
            // 
            // toolStripButton
            // 
            this.toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton.Image")));
            this.toolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton.Name = "toolStripButton";
            this.toolStripButton.Size = new System.Drawing.Size(13, 35);
            this.toolStripButton.MouseEnter += new System.EventHandler(this.toolStripButton_MouseEnter);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.zed1);
            this.toolStripContainer1.ContentPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(531, 712);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(531, 750);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // zed1
            // 
            this.zed1.AutoSize = true;
            this.zed1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zed1.EditModifierKeys = System.Windows.Forms.Keys.None;
            this.zed1.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zed1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.zed1.LinkModifierKeys = System.Windows.Forms.Keys.None;
            this.zed1.Location = new System.Drawing.Point(0, 0);
            this.zed1.Margin = new System.Windows.Forms.Padding(8);
            this.zed1.Name = "zed1";
            this.zed1.PanModifierKeys = System.Windows.Forms.Keys.None;
            this.zed1.ScrollGrace = 0;
            this.zed1.ScrollMaxX = 0;
            this.zed1.ScrollMaxY = 0;
            this.zed1.ScrollMaxY2 = 0;
            this.zed1.ScrollMinX = 0;
            this.zed1.ScrollMinY = 0;
            this.zed1.ScrollMinY2 = 0;
            this.zed1.Size = new System.Drawing.Size(531, 712);
            this.zed1.TabIndex = 1;
            // 
            // FormGraphicsLinkageMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 750);
            this.Controls.Add(this.toolStripContainer1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FormGraphicsLinkageMap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Linkage Map";
            this.Load += new System.EventHandler(this.FormGraphicsLinkageMap_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
