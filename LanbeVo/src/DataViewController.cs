/*
 * Keeps a DataView in step with an IDataRowProvider: it hands the view the provider's row fetcher
 * and count, repaints on the provider's count and source events, and passes the view's sort
 * changes back to the provider. Provider swaps and provider events share one lock and act only for
 * the current provider. Work on a view with a created handle is marshalled to its UI thread when
 * needed.
 */
using System;
using ZALVITRO.FormsUtilities;
using JetBrains.ReSharper.Annotations;
using ZALVITRO.Utilities;

namespace LanbeVo
{
	public sealed class DataViewController
	{
		[NotNull]
		private readonly DataView _dataView;

		[NotNull]
		private readonly object _providerSync = new object();

		[NotNull]
		private IDataRowProvider _provider;

		public DataViewController([NotNull] DataView dataView, IDataRowProvider provider = null)
		{
			if (dataView == null)
				throw new ArgumentNullException("dataView");
			_dataView = dataView;
			// Passing first as true skips unsubscribing, since no earlier provider is set yet.
			SetProvider(provider ?? EmptyDataRowProvider.Instance, true);
			_dataView.SortChanged += DataViewOnSortChanged;
		}

		[NotNull]
		public IDataRowProvider Provider
		{
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				// Reassigning the same instance is ignored, avoiding a resubscribe and repaint.
				if (value != _provider)
					SetProvider(value, false);
			}
		}

		private void SetProvider([NotNull] IDataRowProvider provider, bool first)
		{
			lock (_providerSync)
			{
				if (!first)
				{
					_provider.CountChanged -= ProviderOnCountChanged;
					_provider.SourceChanged -= ProviderOnSourceChanged;
				}
				_provider = provider;
				_provider.CountChanged += ProviderOnCountChanged;
				_provider.SourceChanged += ProviderOnSourceChanged;
				// Three cases: with no handle, the properties are set without repainting; on the
				// UI thread, they are set and repainted now; otherwise control falls out of the
				// lock to the invoke below.
				if (_dataView.IsHandleCreated)
				{
					if (!_dataView.InvokeRequired)
					{
						RefreshDataViewProvider(provider, true);
						return;
					}
				}
				else
				{
					RefreshDataViewProvider(provider, false);
					return;
				}
			}
			// Reached only off the UI thread, after the lock is released.
			_dataView.InvokeAction(RefreshDataViewProvider, provider, true, false);
		}

		private void ProviderOnCountChanged(object sender, EventArgs e)
		{
			var provider = sender as IDataRowProvider;
			lock (_providerSync)
			{
				// Drops events from a provider that has since been replaced.
				if (!ReferenceEquals(_provider, provider))
					return;
				if (!_dataView.IsHandleCreated)
				{
					RefreshDataViewCount(provider, false, false);
					return;
				}
				if (!_dataView.InvokeRequired)
				{
					RefreshDataViewCount(provider, true, false);
					return;
				}
			}
			_dataView.InvokeAction(RefreshDataViewCount, provider, true, false, false);
		}

		private void ProviderOnSourceChanged(object sender, EventArgs eventArgs)
		{
			var provider = sender as IDataRowProvider;
			lock (_providerSync)
			{
				// A source change only repaints, so nothing is needed before the handle exists.
				if (!ReferenceEquals(_provider, provider) || !_dataView.IsHandleCreated)
					return;
				if (!_dataView.InvokeRequired)
				{
					_dataView.RefreshDisplay(true, false);
					return;
				}
			}
			_dataView.InvokeAction(_dataView.RefreshDisplay, true, false, false);
		}

		private void DataViewOnSortChanged(object sender, DataViewSortChangedEventArgs e)
		{
			lock (_providerSync)
				_provider.SetSortSettings(e.SortColumn, e.SortOrder);
			if (_dataView.IsHandleCreated)
				_dataView.RefreshDisplay(true, true);
		}

		private void RefreshDataViewProvider([NotNull] IDataRowProvider provider, bool refresh)
		{
			// The view pulls rows on demand through this provider's AcquireRows.
			_dataView.AcquireRows = provider.AcquireRows;
			// A new provider resets the row index; count changes keep it.
			RefreshDataViewCount(provider, refresh, true);
		}

		private void RefreshDataViewCount([NotNull] IDataRowProvider provider, bool refresh, bool resetIndex)
		{
			_dataView.MaxItemCount = provider.Count;
			if (refresh)
				_dataView.RefreshDisplay(true, resetIndex);
		}

		private sealed class EmptyDataRowProvider : IDataRowProvider
		{
			[NotNull]
			public static readonly IDataRowProvider Instance;
			private EmptyDataRowProvider()
			{
			}

			/// <summary>
			/// Reports zero rows and never raises its events.
			/// </summary>
			int IDataRowProvider.Count { get { return 0; } }
			public event EventHandler CountChanged;

			IDataRow[] IDataRowProvider.AcquireRows(int startIndex, int itemCount)
			{
				return Empty<IDataRow>.Array;
			}

			public event EventHandler SourceChanged;

			void IDataRowProvider.SetSortSettings(DataViewColumn sortColumn, System.Windows.Forms.SortOrder sortOrder)
			{
			}

			static EmptyDataRowProvider()
			{
				Instance = new EmptyDataRowProvider();
			}
		}
	}
}
