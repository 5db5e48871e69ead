namespace TALSARIA
{
    /// <summary>
    /// The parameters of a run.
    /// </summary>
    public class ParBase
    {
        /// <summary>
        /// The type of input file these parameters are for, as FileBase.fileType.
        /// </summary>
        public string inputFileType = string.Empty;
    }
}
