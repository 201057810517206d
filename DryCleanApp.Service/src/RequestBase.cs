/*
 * Abstract base for request contracts that sends endpoint, username, password and token with every
 * call. ToString delegates to DataContractToString.
 */
using FENLEVIA.Common.WCF;
using System.Runtime.Serialization;

namespace DryCleanApp.Service
{
    [DataContract]
    public abstract class RequestBase:IDataContract
    {
        [DataMember]
        public string Endpoint { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Token { get; set; }

        public override string ToString()
        {
            return this.DataContractToString();
        }
    }
}
