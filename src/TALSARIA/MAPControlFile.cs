using System.Windows.Forms;

namespace TALSARIA
{
    /// <summary>
    /// The editor of a "map" input file, which FormBaseFile builds by name: it shows the file.
    /// </summary>
    public class MAPControlFile : ControlFileBase
    {
        private readonly TextBox textBox;
        private FileBase data;

        public MAPControlFile()
        {
            textBox = ControlFileText.AddTextBox(this);
        }

        public override void Setdata(FileBase data)
        {
            this.data = data;
            textBox.Text = GetAllText(data.filePath);
        }

        public override FileBase Getdata()
        {
            return data;
        }
    }
}
