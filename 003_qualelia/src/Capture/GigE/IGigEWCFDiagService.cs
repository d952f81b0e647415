/*
 * Session-based WCF diagnostics contract for per-device GigE statistics, the camera list and
 * application statistics.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace qualelia.Capture.GigE
{
    /// <summary> GigE diagnostics service </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IGigEWCFDiagService
    {
        [OperationContract(IsInitiating = true, IsTerminating = false)]
        void Ping();
    
        /** WCF calls **/
        [OperationContract(IsInitiating = false, IsTerminating = false)]
        GigEStats GetGigEStats(int deviceNr);

        [OperationContract(IsInitiating = false, IsTerminating = false)]
        void ResetGigEStats(int deviceNr);
        
        /// <summary>
        /// A plain OperationContract leaves IsInitiating true, so this and the next two calls may
        /// open a session without Ping.
        /// </summary>
        [OperationContract]
        List<GigECamera> GetGigECams();

        [OperationContract]
        List<Tuple<int, GigEStats>> GetAllGigEStats();

        [OperationContract]
        GeneralApplicationStats GetApplicationStats();
    }
}
