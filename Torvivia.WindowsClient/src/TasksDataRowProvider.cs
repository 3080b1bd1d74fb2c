/*
 * Supplies the top-level list of task rows: one MagnetTaskRow per magnet that TorviviaTasksCounts
 * reports, plus the recycle bin while it holds items. The single instance follows
 * TorviviaTasksCounts.MagnetIdsChanged to add and dispose magnet rows, and the recycle bin's
 * CountChanged to show or hide it, raising its own events only after releasing the lock. Count and
 * AcquireRows read the same state under that lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using LanbeVo;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using SortOrder = System.Windows.Forms.SortOrder;
namespace Torvivia.WindowsClient
{
    public sealed class TasksDataRowProvider : ITorviviaDataRowProvider, IDataRowProvider
    {
        [NotNull]
        private readonly object _sync = new object();
        [NotNull]
        private readonly List<MagnetTaskRow> _magnetTaskRows = new List<MagnetTaskRow>();
        [NotNull]
        private readonly List<IDataRow> _allRows = new List<IDataRow>();
        /// <summary>
        /// True only while the recycle bin holds at least one item; it adds both the extra row and
        /// the extra count.
        /// </summary>
        private bool _recycleBinVisible;

        [NotNull]
        public static readonly TasksDataRowProvider Instance = new TasksDataRowProvider();
        private TasksDataRowProvider()
        {
            TorviviaTasksCounts.MagnetIdsChanged += TorviviaTasksCountsOnMagnetIdsChanged;
            RecycleBin.Instance.CountChanged += RecycleBinOnCountChanged;
        }

        #region IDataRowProvider Members

        public int Count
        {
            get
            {
                lock (_sync)
                {
                    return SpecialTasksCount + _magnetTaskRows.Count;
                }
            }
        }
        public event EventHandler CountChanged;
        public IDataRow[] AcquireRows(int startIndex, int itemCount)
        {
            lock (_sync)
            {
                // Rows are sorted by name on every call and the recycle bin always comes last, so
                // Skip and Take page over a stable order; sort requests from the view are ignored.
                _magnetTaskRows.Sort(DataRowNameComparer.Instance);
                _allRows.Clear();
                _allRows.AddRange(_magnetTaskRows);
                if (_recycleBinVisible) _allRows.Add(RecycleBin.Instance);
                return _allRows.Skip(startIndex).Take(itemCount).ToArray();
            }
        }

        public event EventHandler SourceChanged;
        void IDataRowProvider.SetSortSettings(DataViewColumn sortColumn, SortOrder sortOrder)
        {
        }

        #endregion
        private void TorviviaTasksCountsOnMagnetIdsChanged()
        {
            bool countChanged;
            lock (_sync)
            {
                int oldCount = _magnetTaskRows.Count;
                HashSet<Guid> newMagnetIds = TorviviaTasksCounts.MagnetIds;
                // Walks backwards so RemoveAt does not shift rows not yet visited. Remove returns
                // true for ids that already have a row, so afterwards the set holds only ids that
                // need new rows; MagnetIds returns a copy, so the shared set is untouched.
                for (int index = _magnetTaskRows.Count; --index >= 0; )
                {
                    MagnetTaskRow item = _magnetTaskRows[index];
                    if (newMagnetIds.Remove(item.MagnetId))
                        continue;
                    // Removed rows are disposed so they drop their ContentEventHolder
                    // subscription.
                    using (item)
                        _magnetTaskRows.RemoveAt(index);
                }
                foreach (Guid newMagnetId in newMagnetIds)
                {
                    _magnetTaskRows.Add(new MagnetTaskRow(newMagnetId));
                }
                // When ids change but the count does not, for example rows A and B becoming B and
                // C, SourceChanged is raised instead of CountChanged; either event fires outside
                // the lock.
                countChanged = oldCount != _magnetTaskRows.Count;
            }
            (countChanged ? CountChanged : SourceChanged).InvokeEvent(this);
        }
        private void RecycleBinOnCountChanged(object sender, EventArgs e)
        {
            bool visible;
            lock (_sync)
            {
                visible = RecycleBin.Instance.Count > 0;
                // Only a change in visibility matters: the bin going from 3 items to 2 raises
                // nothing, while going from 1 to 0 hides it and raises CountChanged.
                if (visible == _recycleBinVisible) return;
                _recycleBinVisible = visible;
            }
            CountChanged.InvokeEvent(this);
        }
        private int SpecialTasksCount
        {
            [DebuggerStepThrough]
            get
            {
                int result = 0;
                if (_recycleBinVisible) result++;
                return result;
            }
        }
        #region ITorviviaDataRowProvider

        bool ITorviviaDataRowProvider.ReadonlyColumns
        {
            [DebuggerStepThrough]
            get { return true; }
        }
        BranchInfo ITorviviaDataRowProvider.BranchInfo
        {
            [DebuggerStepThrough]
            get { return new BranchInfo(); }
        }
        TorviviaContentDataViewType ITorviviaDataRowProvider.ViewType
        {
            [DebuggerStepThrough]
            get { return TorviviaContentDataViewType.Icon; }
        }
        IContentSource ITorviviaDataRowProvider.GetContentSource(Guid skippedContentId)
        {
            // This top-level list offers no content source.
            return null;
        }

        #endregion
    }
}
