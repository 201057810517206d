/*
 * Declares two data-contract enum members, GarmentStatus and Promotions, with implicit values 0
 * and 1.
 */
using System.Runtime.Serialization;

namespace MELVAVEL.Utils
{
    [DataContract]
    public enum NotificationFlag
    {
        [EnumMember]
        GarmentStatus,
        [EnumMember]
        Promotions,
    }
}
