/*
 * Lists report categories from None to CustomerBarcodes, with explicit values 0 to 4, for
 * data-contract serialization.
 */
using System.Runtime.Serialization;

namespace MELVAVEL.Utils
{
    /// <summary>
    /// The explicit Name and Namespace set the serialized contract identity, so it does not depend
    /// on the CLR type name or namespace.
    /// </summary>
    [DataContract(Name = "ReportCategory", Namespace = "http://schemas.datacontract.org/2004/07/MELVAVEL.Utils")]
    public enum ReportCategory
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        CashRegister = 1,
        [EnumMember]
        Storages = 2,
        [EnumMember]
        LotsItems = 3,
        [EnumMember]
        CustomerBarcodes = 4,
    }
}
