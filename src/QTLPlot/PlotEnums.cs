namespace QTLPlot
{
    /// <summary>
    /// QTL mapping method of the results being drawn. LOD curves are drawn for IMADD and ICIMADD,
    /// and CIM and SGM QTLs are highlighted at their nearest marker.
    /// </summary>
    public enum ICIMMethod
    {
        NONE,
        CIM,
        SGM,
        IMADD,
        ICIMADD
    }

    /// <summary>
    /// The chart parts, one style (FormPlot) each, found by the member's name.
    /// </summary>
    public enum PlotFormType
    {
        ChromosomeName,
        Chromosome,
        ShortArm,
        LongArm,
        Centromere,
        MarkerCalibrator,
        MarkerNameLine,
        MarkerName,
        MarkerPositionLine,
        MarkerPositionText,
        LODProfile,
        LODAxis,
        LODAxisTitle,
        QTLCalibrator,
        QTLNameLine,
        QTLName,
        Background
    }

    public enum FormType
    {
        String,
        Fill,
        Line
    }

    /// <summary>
    /// Side of the chromosome on which a label column is drawn.
    /// </summary>
    public enum NameDirection
    {
        Left,
        Right
    }

    /// <summary>
    /// Marker position labels show absolute positions or the distances between markers.
    /// </summary>
    public enum SpaceType
    {
        Positions,
        Intervals
    }

    public enum LineType
    {
        Solid,
        Horizontal,
        Vertical
    }

    public enum FillType
    {
        Solid,
        Horizontal,
        Vertical,
        HorizontalCenterFade,
        VerticalCenterFade
    }

    public enum FontsType
    {
        Solid
    }
}
