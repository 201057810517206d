/*
 * Data contract that carries a device's OS version, app version and language to UpdateDeviceInfo,
 * along with the RequestBase fields.
 */
using System.Runtime.Serialization;

namespace DryCleanApp.Service
{
    [DataContract]
    public class DeviceInfoRequest : RequestBase
    {
        [DataMember]
        public string OSVersion { get; set; }
        [DataMember]
        public string APPVersion { get; set; }
        [DataMember]
        public string Language { get; set; }
    }
}
