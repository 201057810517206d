namespace DryCleanApp
{
    /// <summary>
    /// The flag of a push message's payload: Laundry messages carry a title and a body.
    /// </summary>
    public enum ReadyType
    {
        Laundry = 1,
    }
}
