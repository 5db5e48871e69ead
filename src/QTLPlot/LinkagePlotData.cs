using System;
using System.Collections.Generic;

namespace QTLPlot
{
    /// <summary>
    /// The data of one linkage group: its markers, centromere, LOD profiles and QTLs.
    /// </summary>
    public class LinkagePlotData
    {
        public string dataLinkageName = string.Empty;
        public int dataLinkageID;
        public string[] dataMarkerName = new string[0];
        public double[] dataMarkerPosition = new double[0];
        /// <summary>
        /// 2 means dataMarkerPosition holds absolute positions. Any other value makes each entry
        /// the distance from the previous marker.
        /// </summary>
        public int dataSpaceType = 2;
        /// <summary>
        /// -100 means no centromere.
        /// </summary>
        public float dataCentromerePos = -100;
        public List<string> dataTraitName = new List<string>();
        public LODPlotData dataLOD;
        public QTLPlotData dataQTL;

        /// <summary>
        /// The largest LOD of any trait in dataLOD, 0 without LOD data.
        /// </summary>
        public float lodMax
        {
            get
            {
                double max = 0;
                if (dataLOD != null)
                {
                    foreach (double[] lods in dataLOD.dataLOD_LOD)
                    {
                        foreach (double lod in lods)
                        {
                            max = Math.Max(max, lod);
                        }
                    }
                }
                return (float)max;
            }
        }

        public double GetDataLength()
        {
            double[] pos = LinkagePlot.GetPos(dataMarkerPosition, dataSpaceType);
            return pos[pos.Length - 1] - pos[0];
        }

        public bool IsCentromere()
        {
            double[] pos = LinkagePlot.GetPos(dataMarkerPosition, dataSpaceType);
            return pos.Length > 0 && dataCentromerePos >= pos[0] && dataCentromerePos <= pos[pos.Length - 1];
        }
    }

    /// <summary>
    /// LOD profiles: one LOD per scan position for each trait.
    /// </summary>
    public class LODPlotData
    {
        public double[] dataLOD_Pos = new double[0];
        public List<double[]> dataLOD_LOD = new List<double[]>();

        /// <summary>
        /// One value per trait at pos, linear between the scan positions around it, the end value
        /// outside them.
        /// </summary>
        public List<float> GetLODValue(float pos)
        {
            List<float> values = new List<float>();
            int last = dataLOD_Pos.Length - 1;
            foreach (double[] lods in dataLOD_LOD)
            {
                double value = pos <= dataLOD_Pos[0] ? lods[0] : lods[last];
                for (int i = 1; i <= last; i++)
                {
                    if (pos > dataLOD_Pos[i - 1] && pos <= dataLOD_Pos[i])
                    {
                        double t = (pos - dataLOD_Pos[i - 1]) / (dataLOD_Pos[i] - dataLOD_Pos[i - 1]);
                        value = lods[i - 1] + t * (lods[i] - lods[i - 1]);
                    }
                }
                values.Add((float)value);
            }
            return values;
        }
    }

    /// <summary>
    /// The QTLs of each trait: each QTL's position and LOD.
    /// </summary>
    public class QTLPlotData
    {
        public List<double[]> dataQTL_Pos = new List<double[]>();
        public List<double[]> dataQTL_lod = new List<double[]>();
    }
}
