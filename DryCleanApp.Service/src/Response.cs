/*
 * Reply from UpdateDeviceInfo holding a success flag, an authentication code and an error message.
 * ToString delegates to DataContractToString.
 */
using FENLEVIA.Common.WCF;
using System.Runtime.Serialization;

namespace DryCleanApp.Service
{
    [DataContract]
    public class Response : IDataContract
    {
        [DataMember]
        public bool Result { get; set; }
        [DataMember]
        public string AuthenticationCode { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }

        public override string ToString()
        {
            return this.DataContractToString();
        }
    }
}
