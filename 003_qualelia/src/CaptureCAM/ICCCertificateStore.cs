namespace qualelia.CaptureCAM
{
  using System;
  using System.ServiceModel;
  using System.Collections.Generic;
  using CertificateStore;

  /// <summary>
  /// Apis for using the remote certificate store in qualeliaCapture
  /// </summary>
  [ServiceContract]
  public interface ICCCertificateStore
  {
    /// <summary>
    /// Add certificate to certificate store.
    /// Returns Error message if certificate is not added, returns null if added successfully.
    /// </summary>
    [OperationContract]
    string AddCertificate(string addCertificateArgs);

    /// <summary>
    /// Exports the client certificate state to the given path. Dead after call finishes.
    /// Accepts only a local path in client context.
    /// </summary>
    /// <param name="exportCertificateArgs">Serialized CertificateExportArgs.</param>
    [OperationContract]
    CertificateExportState? ExportCertificate(string exportCertificateArgs);

    /// <summary>
    /// Checks if the certificate is being used by any clients (plugin source, userlist, server) and returns the usage info.
    /// </summary>
    /// <param name="thumbprint">The thumbprint string.</param>
    [OperationContract]
    string GetCertificateUsage(string thumbprint);

    /// <summary>
    /// Remove the certificate by thumbprint.
    /// Returns true if success, false otherwise.
    /// </summary>
    [OperationContract]
    bool RemoveCertificate(string thumbprint);

    /// <summary>
    /// Edit certificate with given parameters from the client. 
    /// Returns true if success, false otherwise.
    /// </summary>
    [OperationContract]
    bool EditCertificate(string cEditCertificateArgs);

    /// <summary>
    /// Generate new certificate on the server and return its thumbprint. 
    /// Returns thumbprint of the new certificate. Empty string if not successful.
    /// </summary>
    [OperationContract]
    string GenerateCertificate(string cGenerateCertificateArgs);

    /// <summary>
    /// Get all certificate info in the certificate store.
    /// </summary>
    [OperationContract]
    string[] GetCertificates();

    /// <summary>
    /// Return last change time - when certificate was added/removed/edited
    /// </summary>
    [OperationContract]
    DateTime GetLastChangeTime();

    /// <summary>
    /// Send file to the server. Returns true if success.
    /// Other situations: No space on disk, file doesn't have valid extension; or...
    /// </summary>
    [OperationContract]
    bool UploadCertificateFile(byte[] certificate, string fileName);

    /// <summary>
    /// Prepare the certficate store for transfer
    /// </summary>
    /// <param name="includePrivateKey">
    /// Specifies whether the exported certificates should have private keys along with them. 
    /// This is used for export configuration as we don't want private keys going out of the server.
    /// </param>
    /// <returns>The byte array of the prepared and serialized </returns>
    [OperationContract]
    byte[] DownloadToClientTempFile(bool includePrivateKey);

    /// <summary>
    /// Gets the set of valid thumbprints on the server
    /// </summary>
    [OperationContract]
    HashSet<string> GetValidThumprints();
  }
}
