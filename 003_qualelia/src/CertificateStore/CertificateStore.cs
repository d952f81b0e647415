/*
 * Declares the certificate export result, where Failed is the zero default. Two proxy interfaces
 * take their arguments as single strings and return strings, flags or a nullable export state.
 */
namespace qualelia.CertificateStore
{
    public enum CertificateExportState
    {
        Failed = 0,
        Exported = 1,
    }
}

namespace qualelia.CertificateStore.Proxy
{
    public interface ICertificateManagerJsonProxy
    {
        string AddCertificate(string addCertificateArgs);
        CertificateExportState? ExportCertificate(string exportCertificateArgs);
        string GetCertificateUsage(string thumbprint);
        bool RemoveCertificate(string thumbprint);
    }

    public interface ICertificateJsonProxy
    {
        bool EditCertificate(string editCertificateArgs);
        string GenerateCertificate(string generateCertificateArgs);
    }
}
