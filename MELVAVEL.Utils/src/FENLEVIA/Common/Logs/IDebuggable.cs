namespace FENLEVIA.Common.Logs
{
    /// <summary>
    /// Raises Debug with the messages of what it does.
    /// </summary>
    public interface IDebuggable
    {
        event DebugEventHandler Debug;
    }
}
