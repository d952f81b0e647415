namespace qualelia.CaptureCAM
{
  using qualelia.Data;
  using qualelia.Plugins;
  using qualelia.Processing;
  using qualelia.Logging;
  using qualelia.Security;
  using qualelia.CameraSources;
  using qualelia.Utility;
}
