namespace qualelia.CaptureCAM
{
  /// <summary>
  /// The scope of a group.
  /// </summary>
  public enum Scope { Local, Domain }
}
