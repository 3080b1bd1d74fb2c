/*
 * Presents a saved search query as a data-view row. The condition is fetched from the service by
 * Id on first read and cached, the icon depends on ForGroupMembers, and rows match by Id. The row
 * has no pages, blank column text and no row events.
 */
using System.Drawing;
using LanbeVo;
using LorvoMex;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    public sealed partial class TorviviaSearchQuery : ISearchDataRow, IRowId
    {
        [CanBeNull]
        private Condition _condition;

        [CanBeNull]
        public Condition Condition
        {
            get
            {
                if (_condition != null)
                    return _condition;
                // Reached only while nothing is cached. A failed result leaves the cache null, so
                // every later read calls the service again and returns null.
                var result = ServiceClient.TorviviaServiceClient.GetCondition(new GetConditionArg { SearchQueryId = Id });
                if (result.Result == GetConditionResult.Successfully)
                    _condition = result.Condition;
                return _condition;
            }
        }

        public IRowId RowId
        {
            get { return this; }
        }

        public int NumberOfPages
        {
            get
            {
                return 0;
            }
        }

        public Image GetImage(DataViewFormatProvider formatProvider, DataViewType viewType = DataViewType.Details, int pageIndex = 0)
        {
            return ForGroupMembers ? Images16.GroupSearchQuery.Image : Images16.PersonalSearchQuery.Image;
        }

        public string RowName
        {
            get { return Name; }
        }

        public string GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
        {
            return string.Empty;
        }

        public RowEventsContainer RowEvents
        {
            get { return null; }
        }

        [ContractAnnotation("null=>false")]
        public bool Equals([CanBeNull] IRowId other)
        {
            // Null or any other IRowId type gives false. Two queries with the same Id match
            // whatever their other fields hold.
            var searchQuery = (other as TorviviaSearchQuery);
            return searchQuery != null && searchQuery.Id == Id;
        }
    }
}
