/*
 * Settings for a linkage map plot: display flags for names, LOD and QTL items, size and spacing
 * values, and seventeen FormPlot parts, one per drawable element. SetDefaultData rebuilds the
 * parts and saves them to a config file named from the type; ReadData and WriteData then load or
 * save every part through that file. Parts should be fetched with GetFormPlot, which copies the
 * plot's gray settings into each part except Background before returning it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace QTLPlot
{
    public class LinkagePlotPar : BasePlotPar
    {
        public bool isChromosomeName;
        public bool isFillChromosome;
        public bool isLOD;
        public bool isQTL;

        public bool isMarkerPositionName;
        public NameDirection dirMarkerPositionName;

        public bool isMarkerName;
        public NameDirection dirMarkerName = NameDirection.Right;

        public bool isQTLName;

        public SpaceType spaceType;

        public float barWidth;
        public float sizeWidth;
        public float sizeLength;
        public float sizeLOD;
        public int space;

        /// <summary>
        /// Because SetDefaultData ends with WriteData, constructing an instance writes default
        /// styles into the config file over any stored ones for these part names, and a later
        /// ReadData reads those defaults back.
        /// </summary>
        public LinkagePlotPar()
        {
            SetDefaultData();
        }

        /// <summary>
        /// Resets the shared settings and this plot's flags, but not isAlignByCen, posCen or
        /// isShowEnvironment, which keep the base constructor's values.
        /// </summary>
        public override void SetDefaultData()
        {
            // ToString is not overridden in this class or its base, so it yields the full type
            // name and the file is QTLPlot.LinkagePlotPar.config.
            plotParPath = GetParPath(ToString());

            formPlots = new List<FormPlot>();
            isSelected = false;
            isGray = false;
            colorGray = Color.Black;
            isShowPointValues = false;
            mapMethod = ICIMMethod.NONE;

            isChromosomeName = true;
            isFillChromosome = true;
            isLOD = false;

            isQTL = false;
            isQTLName = false;

            isMarkerPositionName = false;
            dirMarkerPositionName = NameDirection.Left;

            isMarkerName = false;
            dirMarkerName = NameDirection.Right;

            isTrait = new List<bool>();

            spaceType = SpaceType.Positions;

            barWidth = 20.0f;
            sizeWidth = 2.0f;
            sizeLength = 2.0f;
            sizeLOD = 5.0f;
            space = 10;

            // Each part gets its name-based defaults in the FormPlot constructor; these names are
            // the keys in the config file and in GetFormPlot.
            formPlots.Clear();
            formPlots.Add(new FormPlot(PlotFormType.ChromosomeName.ToString(), FormType.String));
            formPlots.Add(new FormPlot(PlotFormType.Chromosome.ToString(), FormType.Fill));
            formPlots.Add(new FormPlot(PlotFormType.ShortArm.ToString(), FormType.Fill));
            formPlots.Add(new FormPlot(PlotFormType.LongArm.ToString(), FormType.Fill));
            formPlots.Add(new FormPlot(PlotFormType.Centromere.ToString(), FormType.Fill));
            formPlots.Add(new FormPlot(PlotFormType.MarkerCalibrator.ToString(), FormType.Line));
            formPlots.Add(new FormPlot(PlotFormType.MarkerNameLine.ToString(), FormType.Line));
            formPlots.Add(new FormPlot(PlotFormType.MarkerName.ToString(), FormType.String));
            formPlots.Add(new FormPlot(PlotFormType.MarkerPositionLine.ToString(), FormType.Line));
            formPlots.Add(new FormPlot(PlotFormType.MarkerPositionText.ToString(), FormType.String));
            formPlots.Add(new FormPlot(PlotFormType.LODProfile.ToString(), FormType.Line)); 
            formPlots.Add(new FormPlot(PlotFormType.LODAxis.ToString(), FormType.Line)); 
            formPlots.Add(new FormPlot(PlotFormType.LODAxisTitle.ToString(), FormType.String));
            formPlots.Add(new FormPlot(PlotFormType.QTLCalibrator.ToString(), FormType.Fill));
            formPlots.Add(new FormPlot(PlotFormType.QTLNameLine.ToString(), FormType.Line));
            formPlots.Add(new FormPlot(PlotFormType.QTLName.ToString(), FormType.String));
            formPlots.Add(new FormPlot(PlotFormType.Background.ToString(), FormType.Fill));

            // Saving here replaces the file's entries for all seventeen names with the defaults
            // just built.
            this.WriteData();
        }
        public override void ReadData()
        {
            // Each part opens the file on its own and takes only its own entry; parts without an
            // entry keep their current style.
            for (int i = 0; i < formPlots.Count; i++)
            {
                formPlots[i].ReadData(this.plotParPath);
            }
        }
        public override void WriteData()
        {
            // Each part rewrites the whole file, keeping entries already there, so the last write
            // holds all seventeen.
            for (int i = 0; i < formPlots.Count; i++)
            {
                formPlots[i].WriteData(this.plotParPath);
            }
        }
        /// <summary>
        /// Searches the whole list by name; with no match it returns null, and with duplicate names
        /// the last match wins.
        /// </summary>
        public override FormPlot GetFormPlot(PlotFormType type)
        {
            FormPlot p = null;
            for (int i = 0; i < formPlots.Count; i++)
            {
                if (formPlots[i].formName == type.ToString())
                {
                    p = formPlots[i];
                    // Background keeps its own colours in gray mode; every other part takes isGray
                    // and colorGray, so a change to gray applies on the next lookup, not to parts
                    // a caller already holds.
                    if (formPlots[i].formName != PlotFormType.Background.ToString())
                    {
                        p.IsGray = isGray;
                        p.CGray = colorGray;
                    }
                }
            }
            return p;
        }
        /// <summary>
        /// Applies the palette to all sixteen parts except Background; each passes through
        /// GetFormPlot, so the current gray settings are copied in too. The change stays in memory
        /// until WriteData.
        /// </summary>
        public void SetColorChromosome(int colorID)
        {
            GetFormPlot(PlotFormType.Centromere).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.Chromosome).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.LongArm).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.ShortArm).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.QTLCalibrator).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.MarkerCalibrator).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.LODProfile).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.LODAxis).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.MarkerNameLine).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.MarkerPositionLine).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.QTLNameLine).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.ChromosomeName).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.LODAxisTitle).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.MarkerName).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.MarkerPositionText).SetColorChromosome(colorID);
            GetFormPlot(PlotFormType.QTLName).SetColorChromosome(colorID);
        }
    }
}
