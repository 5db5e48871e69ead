using System.Diagnostics;
using System.IO;

namespace TALSARIA
{
    /// <summary>
    /// Opens the program's manual.
    /// </summary>
    public class OpenHelp
    {
        /// <summary>
        /// Opens the manual, which ships beside this assembly, with the system's opener.
        /// </summary>
        public void OpenpathManual()
        {
            Process.Start(Path.Combine(Path.GetDirectoryName(typeof(OpenHelp).Assembly.Location), "Manual.txt"));
        }
    }
}
