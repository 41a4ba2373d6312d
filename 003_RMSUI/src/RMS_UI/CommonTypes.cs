namespace RMS_UI
{
    /// <summary>Called on the UI thread to refresh a form's status (MDIParent1.StatusDel, the probe control's StatusDel).</summary>
    public delegate void UpdateDelegate();

    /// <summary>Sets a text on the UI thread (the C-scan's left, right and centre labels).</summary>
    public delegate void SetTextDelegate(string text);

    /// <summary>What a gate measures; the C-scan of an Amplitude gate is in percent, of the others in mm.</summary>
    public enum GateType
    {
        Amplitude,
        Thickness,
        Interface
    }

    public enum TrackingGate
    {
        NotTracking,
        Tracking
    }

    /// <summary>Operation of a gate with the gates that CommonEnums.Gate indexes.</summary>
    public enum MathOperation
    {
        None,
        Add,
        Subtract,
        Ratio,
        CompareMinimum,
        CompareMaximum
    }

    /// <summary>Kind of asset inspected (CommonEnums.InspectionDetails).</summary>
    public enum AssetType
    {
        Plate,
        Pipe,
        Tank
    }

    /// <summary>Edition the program starts as (SoftwareMode.RMS_StartupMode).</summary>
    public enum RMS_Mode
    {
        Desktop_Edition,
        Mantis_Gekko_Edition
    }

    /// <summary>Whether the C-scan statistics cover the whole scan or the selected area.</summary>
    public enum StatisticsMode
    {
        Global,
        Area
    }

    /// <summary>How Utilities.FormatTime writes a time: "1 h 5 min" or "01:05:00".</summary>
    public enum TimeOutputFormat
    {
        Textual,
        Clock
    }
}
