/*
 * Singleton comparer that orders data rows by RowName, ignoring case under the current culture.
 */
using LanbeVo;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using System;
using System.Collections.Generic;

namespace Torvivia.WindowsClient
{
    // ReSharper disable PossibleNullReferenceException
    public sealed class DataRowNameComparer : IComparer<IDataRow>
    {
        public static readonly IComparer<IDataRow> Instance = new DataRowNameComparer();

        private DataRowNameComparer()
        {
        }

        int IComparer<IDataRow>.Compare([CanBeNull] IDataRow x, [CanBeNull] IDataRow y)
        {
            return CompareTool.CompareWith(x, y).ByT(r => r.RowName, StringComparer.CurrentCultureIgnoreCase);
        }
    }
}
