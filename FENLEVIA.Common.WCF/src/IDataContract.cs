namespace FENLEVIA.Common.WCF
{
    /// <summary>
    /// Marks a data contract, so the ExtDataContract helpers apply to it.
    /// </summary>
    public interface IDataContract
    {
    }
}
