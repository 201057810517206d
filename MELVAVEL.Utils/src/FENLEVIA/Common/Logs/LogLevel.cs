/*
 * Log severities, rising from Debug to Severe in declared order.
 */
namespace FENLEVIA.Common.Logs
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error,
        Severe,
    }
}
