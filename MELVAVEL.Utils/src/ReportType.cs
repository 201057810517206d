/*
 * Lists three report types, Pml, Repx and Dashboard, valued 0 to 2, under an explicitly named data
 * contract.
 */
using System.Runtime.Serialization;

namespace MELVAVEL.Utils
{
    [DataContract(Name = "ReportType", Namespace = "http://schemas.datacontract.org/2004/07/MELVAVEL.Utils")]
    public enum ReportType
    {
        [EnumMember]
        Pml = 0,
        [EnumMember]
        Repx = 1,
        [EnumMember]
        Dashboard = 2,
    }
}
