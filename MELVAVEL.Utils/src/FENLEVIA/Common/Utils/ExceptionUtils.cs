using System;
using System.Collections.Generic;

namespace FENLEVIA.Common.Utils
{
    public static class ExceptionUtils
    {
        /// <summary>
        /// The message of the exception followed by those of its inner exceptions.
        /// </summary>
        public static string ExtendedMessage(this Exception exception)
        {
            var messages = new List<string>();
            for (var current = exception; current != null; current = current.InnerException)
                messages.Add(current.Message);
            return messages.Join(" --> ");
        }
    }
}
