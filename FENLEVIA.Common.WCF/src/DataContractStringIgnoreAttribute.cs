/*
 * Marker attribute: DataMembers leaves out properties that carry it, so string output and
 * CloneDataMembers skip them.
 */
using System;

namespace FENLEVIA.Common.WCF
{
    [AttributeUsage(AttributeTargets.All)]
    public class DataContractStringIgnoreAttribute : Attribute
    {
        public DataContractStringIgnoreAttribute()
        {
        }
    }
}
