using System.Windows.Forms;

namespace TALSARIA
{
    /// <summary>
    /// The view of a result file: its text, read-only.
    /// </summary>
    public class ControlFileText : ControlFileBase
    {
        private readonly TextBox textBox;
        private string path = string.Empty;

        public ControlFileText()
        {
            textBox = AddTextBox(this);
        }

        /// <summary>
        /// Adds a read-only multi-line text box that fills the control.
        /// </summary>
        internal static TextBox AddTextBox(Control control)
        {
            TextBox textBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            control.Controls.Add(textBox);
            return textBox;
        }

        public void SetData(string path)
        {
            this.path = path;
            textBox.Text = GetAllText(path);
        }

        /// <summary>
        /// Reads the file again. No EventOut: nothing subscribes to it for a result view.
        /// </summary>
        public override void RefreshData()
        {
            SetData(path);
        }
    }
}
