/*
 * Exposes read-only currency settings: two rounding values, a VAT rate and whether articles
 * include VAT.
 */
using System;

namespace MELVAVEL.Utils
{
    public interface ICurrencyConfigurations
    {
        Int32 CustomRoundValue { get; }
        Int32 RoundValue { get; }
        Decimal VATRate { get; }
        Boolean ArticlesWithVAT { get; }
    }
}
