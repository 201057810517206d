/*
 * Extends the description and currency contracts with read-only item state: internal and external
 * status, device and slot codes, and external treatment, shipping and out-belt names.
 */
using System;

namespace MELVAVEL.Utils
{
    public interface IItem : IDescriptionEntity, ICurrencyConfigurations
    {
        ItemStatus Status { get; }
        ItemExternalStatus ExternalStatus { get; }
        Int16 DeviceCode { get; }
        Int16 SlotNumber { get; }
        String ExternalTreatmentName { get; }
        String ExternalShippingNumber { get; }
        String OutBeltPositionName { get; }
    }
}
