using System.Collections.Generic;

namespace TALSARIA
{
    /// <summary>
    /// One chromosome of a linkage map: its name and markers.
    /// </summary>
    public class ChrData
    {
        public string ChrName { get; set; } = string.Empty;
        /// <summary>
        /// 2 means MarkerPositions holds absolute positions. Any other value makes each entry the
        /// distance from the previous marker.
        /// </summary>
        public int SpaceType { get; set; } = 2;
        public List<string> MarkerNames { get; set; } = new List<string>();
        /// <summary>
        /// The marker positions as given, read as SpaceType says.
        /// </summary>
        public List<double> MarkerPositions { get; set; } = new List<double>();

        /// <summary>
        /// The absolute marker positions.
        /// </summary>
        public List<double> GetMarkerPos()
        {
            List<double> pos = new List<double>(MarkerPositions);
            if (SpaceType != 2)
            {
                for (int i = 1; i < pos.Count; i++)
                {
                    pos[i] = pos[i] + pos[i - 1];
                }
            }
            return pos;
        }

        public double GetLength()
        {
            List<double> pos = GetMarkerPos();
            return pos[pos.Count - 1] - pos[0];
        }

        public double StartPos0()
        {
            return GetMarkerPos()[0];
        }
    }
}
