using System.Collections.Generic;
using System.Drawing;

namespace QTLPlot
{
    /// <summary>
    /// Colours for the traits of a chart.
    /// </summary>
    public class ColorQTL
    {
        private static readonly Color[] palette =
        {
            Color.Red, Color.Blue, Color.Green, Color.DarkOrange, Color.Purple,
            Color.DeepSkyBlue, Color.Brown, Color.Magenta, Color.Olive, Color.Teal
        };

        /// <summary>
        /// count colours, one per trait: all colorGray in gray mode, else the palette in turn,
        /// repeating past its end.
        /// </summary>
        public List<Color> GetColorS(int count, bool isGray, Color colorGray)
        {
            List<Color> colors = new List<Color>();
            for (int i = 0; i < count; i++)
            {
                colors.Add(isGray ? colorGray : palette[i % palette.Length]);
            }
            return colors;
        }
    }
}
