/*
 * Abstract holder for plot-wide settings that a concrete plot keeps beside its list of styled
 * FormPlot parts, such as gray mode, centre alignment and per-trait flags. Subclasses supply the
 * part set, the defaults, file reading and writing, and lookup of a part by type.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace QTLPlot
{
    public abstract class BasePlotPar
    {
        public string plotParPath;
        public List<FormPlot> formPlots;
        public bool isSelected;

        public bool isAlignByCen;
        public float posCen;

        public bool isGray;
        /// <summary>
        /// LinkagePlotPar.GetFormPlot copies isGray and this colour into each part it hands out.
        /// </summary>
        public Color colorGray;

        public bool isShowPointValues;

        public ICIMMethod mapMethod;

        public List<bool> isTrait;
        public List<bool> isShowEnvironment;

        public abstract void SetDefaultData();
        public abstract void ReadData();
        public abstract void WriteData();
        public abstract FormPlot GetFormPlot(PlotFormType type);
        /// <summary>
        /// Joins the program's start folder, a QTLPlot subfolder and the given name with a .config
        /// ending.
        /// </summary>
        public string GetParPath(string name)
        {
            return Application.StartupPath + "//QTLPlot//" + name + ".config";
        }
        public BasePlotPar()
        {
            formPlots = new List<FormPlot>();
            isSelected = false;
            isAlignByCen = false;
            posCen = 0.0f;
            isGray = false;
            colorGray = Color.Black;
            isShowPointValues = false;
            mapMethod = ICIMMethod.NONE;
            isTrait = new List<bool>();
            isShowEnvironment = new List<bool>();
        }
    }
}
