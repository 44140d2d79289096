namespace Fennetor.Core
{
    /// <summary>
    /// Marks an analyzer of evidence data.
    /// </summary>
    public interface IAnalyzer
    {
    }
}
