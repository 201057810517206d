/*
 * Serializes a NotificationRequest to JSON and back, checking the member order, the enum written
 * as its number (Promotions is 1), the non-ASCII letter kept and the quote escaped, and an
 * unchanged ToString after the round trip.
 */
using DryCleanApp.Service;
using FENLEVIA.Common.WCF;
using Xunit;

namespace DryCleanApp.Tests
{
    public class JsonUtilsTests
    {
        [Fact]
        public void ContractRoundTripsThroughJsonString()
        {
            var request = new NotificationRequest { LaundryID = "L1", Subject = "è\"x", Flag = MELVAVEL.Utils.NotificationFlag.Promotions, Token = "T" };

            var json = request.SerializeToJsonString();
            var back = json.DeserializeFromJsonString<NotificationRequest>();

            Assert.Equal("{\"Endpoint\":null,\"Password\":null,\"Token\":\"T\",\"Username\":null,\"Body\":null,\"Flag\":1,\"LaundryID\":\"L1\",\"Subject\":\"è\\\"x\"}", json);
            Assert.Equal(request.ToString(), back.ToString());
        }
    }
}
