using qualelia.CaptureCAM.Streaming;

namespace qualelia.CaptureCAM.PlayerComponents
{
    public partial class ExportManager
    {
        /// <summary>
        /// Builds the export graph on the replay sink, or on the local file when SourceFilePath is set; a file source
        /// gives its own format.
        /// </summary>
        private bool CreateExportGraph(CCStreamingInfo info, VideoExportParams p)
        {
            INetworkSink source = exportStream;
            if (p.SourceFilePath != null)
            {
                AviFileSource file = new AviFileSource(p.SourceFilePath);
                if (p.SourceVideoFormat.Width == 0)
                    p.SourceVideoFormat = file.Format;
                source = file;
            }
            return exportGraph.Build(source, p, parent.ForcedPrivacyMask);
        }
    }
}
