namespace TALSARIA
{
    /// <summary>
    /// The data of one input file.
    /// </summary>
    public class FileBase
    {
        /// <summary>
        /// The lower-case type word, e.g. "map"; FormBaseFile builds the editor's name from it.
        /// </summary>
        public string fileType = string.Empty;
        public string filePath = string.Empty;
    }
}
