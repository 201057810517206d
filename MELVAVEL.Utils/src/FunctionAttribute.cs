using System;

namespace MELVAVEL.Utils
{
    /// <summary>
    /// Marks a TicketFunction member with what the function does; Print says whether it is printed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class FunctionAttribute : Attribute
    {
        public bool Print { get; set; }
    }
}
