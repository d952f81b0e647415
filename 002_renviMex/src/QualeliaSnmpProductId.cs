namespace renviMex
{
    /// <summary>
    /// qualelia product; the value is the product's sub-id below the qualelia root OID.
    /// </summary>
    public enum QualeliaSnmpProductId
    {
        [DisplayName("qualeliaCapture")] Capture = 6
    }
}
