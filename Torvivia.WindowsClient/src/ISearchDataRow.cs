using LanbeVo;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// A row of the search control's list of saved search queries and recent search terms.
    /// </summary>
    public interface ISearchDataRow : IDataRow
    {
    }
}
