using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace qualelia.CaptureCAM
{
    [DataContract]
    public class LicenseOption
    {
        [DataMember]
        public int Id;

        [DataMember]  // The number of allowed cameras (or other defined attribute in future)
        public int Quantity;

        [DataMember]  //  The number of days for a limited demo-option (fixed Demo timeout)
        public int DemoDays;

        public LicenseOption(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Throws when other is null.
        /// </summary>
        public bool IsSame(LicenseOption other)
        {
            return Id == other.Id && Quantity == other.Quantity && DemoDays == other.DemoDays;
        }
    }

}
