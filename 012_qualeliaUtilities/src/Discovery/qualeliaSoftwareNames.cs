namespace qualelia.Utilities.Discovery;

/// <summary>
/// Maps each product to its name, and any product without an entry, such as qualeliaAll or
/// qualeliaTest, maps to an empty string.
/// </summary>
public static class qualeliaSoftwareNames
{
    public static string GetSoftwareName(qualeliaSoftware qualeliaSoftware) => qualeliaSoftware switch
    {
        qualeliaSoftware.qualeliaPDA => "qualeliaPDA",
        qualeliaSoftware.qualeliaHD => "qualeliaHD",
        qualeliaSoftware.qualeliaDatCo => "qualeliaDatCo",
        qualeliaSoftware.qualeliaCapture => "qualeliaCapture",
        qualeliaSoftware.qualeliaCaptureHmi => "qualeliaCaptureHmi",
        qualeliaSoftware.qualeliaMSAgent => "qualeliaMSAgent",
        qualeliaSoftware.qualeliaDaVIS => "qualeliaDaVIS",
        qualeliaSoftware.qualeliaDatCoDataTransfer => "qualeliaDatCoDataTransfer",
        _ => string.Empty,
    };
}
