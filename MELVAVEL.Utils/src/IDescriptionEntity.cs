/*
 * Exposes two read-only description strings, one for display and one for printing.
 */
using System;

namespace MELVAVEL.Utils
{
    public interface IDescriptionEntity
    {
        String DisplayDescription { get; }
        String PrinterDescription { get; }
    }
}
