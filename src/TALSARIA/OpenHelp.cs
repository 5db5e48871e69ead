using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TALSARIA
{
    /// <summary>
    /// Opens the program's manual.
    /// </summary>
    public class OpenHelp
    {
        /// <summary>
        /// Opens the manual, which ships beside the program, with the system's opener. Mono does
        /// not hand a document to the desktop's opener, so on Unix xdg-open is started by name.
        /// </summary>
        public void OpenpathManual()
        {
            string manual = Path.Combine(Application.StartupPath, "Manual.txt");
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + manual + "\"");
            }
            else
            {
                Process.Start(manual);
            }
        }
    }
}
