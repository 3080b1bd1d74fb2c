/*
 * Drives the ZALVITRO data view with stub rows, a stub provider and a single name column inside a
 * shown form. Private input handlers are called through reflection, as mouse and key input would
 * call them. Each test then reads the grid cells, the preview tiles, the selection or the row
 * events. Grid tests wire a DataViewController to the Provider. List tests either feed the view
 * through its AcquireRows delegate or test DataViewRowCache on its own. A row rebuilt with an
 * existing id stands for the same row coming back with new content.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using Xunit;

namespace LanbeVo.Tests
{
	public class DataViewTests
	{
		/// <summary>
		/// Empty subclass used only as an identity marker: the sort test checks with Assert.Same
		/// that the view passed this instance on to the rows.
		/// </summary>
		private sealed class Format : DataViewFormatProvider
		{
		}

		/// <summary>
		/// Counts OnChangingEnabled calls, so a test can tell how often a row's enabled state was
		/// actually changed.
		/// </summary>
		private sealed class Events : RowEventsContainer
		{
			public int Changes;

			protected override void OnChangingEnabled(CancelValueChangingEventArgs<bool> e)
			{
				Changes++;
			}
		}

		/// <summary>
		/// Records what the view asked of it: the format provider it was given and the last page
		/// index requested.
		/// </summary>
		private sealed class Row : IDataRow
		{
			public readonly Guid Id;
			public readonly Events Events = new Events();
			public DataViewFormatProvider SeenFormat;
			public int Pages = 1;
			public int? AskedPage;

			public Row(string name, Guid id = default(Guid))
			{
				RowName = name;
				// The default id gets a new Guid. Passing an existing id builds a newer row with
				// the same identity, as UpdateItem and the cache's Replace expect.
				Id = id == Guid.Empty ? Guid.NewGuid() : id;
			}

			public IRowId RowId { get { return new DataViewRowId(Id); } }
			public int NumberOfPages { get { return Pages; } }
			public string RowName { get; private set; }
			public RowEventsContainer RowEvents { get { return Events; } }

			public Image GetImage(DataViewFormatProvider formatProvider, DataViewType viewType = DataViewType.Details, int pageIndex = 0)
			{
				// Like the client's rows: previews and icons come in the size the view type names.
				var size = viewType == DataViewType.Details ? 16 : (int)viewType;
				// The page test reads this: 2 after two clicks on the next arrow, 0 for a row that
				// was shown afresh.
				AskedPage = pageIndex;
				return new Bitmap(size, size);
			}

			public string GetColumnText(DataViewFormatProvider formatProvider, DataViewColumn column)
			{
				SeenFormat = formatProvider;
				return RowName;
			}
		}

		/// <summary>
		/// Sortable, so a header click reaches SetSortSettings. Equals compares by type only, so
		/// any two name columns count as equal.
		/// </summary>
		private sealed class NameColumn : DataViewColumn
		{
			public override DataViewColumnType ColumnType { get { return DataViewColumnType.Text; } }
			public override bool IsNameColumn { get { return true; } }
			public override bool RightAligned { get { return false; } }
			public override string HeaderText { get { return "Name"; } }
			public override bool Sortable { get { return true; } }
			public override DataViewColumnDetail ColumnDetail { get { return null; } }
			public override bool Equals(DataViewColumn other) { return other is NameColumn; }
		}

		private sealed class Provider : IDataRowProvider
		{
			/// <summary>
			/// The list the view reads through AcquireRows; SetSortSettings and Insert reorder it
			/// in place.
			/// </summary>
			public readonly List<Row> Rows;

			public Provider(IEnumerable<Row> rows)
			{
				Rows = rows.ToList();
			}

			public int Count { get { return Rows.Count; } }
			public event EventHandler CountChanged;
			public event EventHandler SourceChanged;

			public IDataRow[] AcquireRows(int startIndex, int itemCount)
			{
				// Skip and Take clip the range, so a start at or past the end gives an empty
				// array.
				return Rows.Skip(startIndex).Take(itemCount).ToArray<IDataRow>();
			}

			public void SetSortSettings(DataViewColumn sortColumn, SortOrder sortOrder)
			{
				// The column is ignored; rows sort ordinally by name and descending flips the
				// sign. For example, b,a,c sorts ascending to a,b,c and descending to c,b,a.
				Rows.Sort((a, b) => (sortOrder == SortOrder.Descending ? -1 : 1) * string.CompareOrdinal(a.RowName, b.RowName));
			}

			public void Insert(Row row)
			{
				// The new row goes to the front and CountChanged is raised; the insert test
				// expects the grid to reread and show z first.
				Rows.Insert(0, row);
				CountChanged(this, EventArgs.Empty);
			}
		}

		private static Row[] MakeRows(params string[] names)
		{
			return names.Select(n => new Row(n)).ToArray();
		}

		private static Form Show(DataView view, Provider provider)
		{
			var form = new Form { ClientSize = new Size(300, 300) };
			view.Dock = DockStyle.Fill;
			form.Controls.Add(view);
			// Wired before the view has a handle: the rows must appear when it is shown.
			if (provider != null)
				new DataViewController(view, provider);
			form.Show();
			// Processes pending messages so handles, layout and the first fill exist before the
			// test asserts.
			Application.DoEvents();
			return form;
		}

		private static DataView DetailsView()
		{
			var view = new DataView();
			view.SetColumns(new DataViewColumn[] { new NameColumn() }, null, false);
			return view;
		}

		private static string[] GridNames(DataView view)
		{
			var grid = view.Controls.OfType<DataGridView>().Single();
			// Reads the second cell of each grid row, the cell in which the tests find the row
			// name.
			return Enumerable.Range(0, grid.RowCount).Select(i => (string)grid.Rows[i].Cells[1].Value).ToArray();
		}

		private static void Call(Control control, Type type, string method, object e)
		{
			// The type chooses whose declaration of the non-public handler is looked up, since the
			// protected handlers are called through reflection rather than by real input.
			type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new[] { e });
		}

		[Fact]
		public void ControllerFillsTheViewAndAHeaderClickSortsThroughTheProvider()
		{
			var provider = new Provider(MakeRows("b", "a", "c"));
			var view = DetailsView();
			var format = new Format();
			view.FormatProvider = format;
			using (Show(view, provider))
			{
				Assert.Equal(new[] { "b", "a", "c" }, GridNames(view));
				var grid = view.Controls.OfType<DataGridView>().Single();
				// Column 1 with row index −1 is a header click; the first click sorts ascending
				// and the second descending.
				var click = new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				Call(grid, typeof(DataGridView), "OnColumnHeaderMouseClick", click);
				Assert.Equal(new[] { "a", "b", "c" }, GridNames(view));
				Call(grid, typeof(DataGridView), "OnColumnHeaderMouseClick", click);
				Assert.Equal(new[] { "c", "b", "a" }, GridNames(view));
				// After the descending sort the first row is c, which still saw the view's format
				// when its text was asked for.
				Assert.Same(format, provider.Rows[0].SeenFormat);
			}
		}

		[Fact]
		public void RedisplayKeepsTheSelectionAndReReadRowsDropIt()
		{
			var rows = MakeRows("a", "b", "c");
			var provider = new Provider(rows);
			var view = DetailsView();
			using (Show(view, provider))
			{
				view.SelectRow(rows[1].RowId);
				var changes = new List<bool>();
				view.SelectionChanged += (s, e) => changes.Add(e.Direct);
				// Redisplaying without rereading must keep the selected row.
				view.RefreshDisplay(false);
				Assert.True(view.IsSelected(new DataViewRowId(rows[1].Id)));
				// Insert makes the controller reread the rows; the selection is dropped and
				// SelectionChanged fires once, with Direct false.
				provider.Insert(new Row("z"));
				Assert.Equal(new[] { "z", "a", "b", "c" }, GridNames(view));
				Assert.Empty(view.SelectedRows<Row>());
				Assert.Equal(new[] { false }, changes);
			}
		}

		[Fact]
		public void ListAsksASourceThatGivesItsCountWithTheRowsAndRefreshDeselects()
		{
			var rows = MakeRows("note", "text", "line");
			var view = new DataView();
			// Like the client's annotation and contact lists.
			view.AcquireRows = (start, count) =>
			{
				// No provider gives a count here, so the source sets MaxItemCount on each call
				// before handing out its rows.
				view.MaxItemCount = rows.Length;
				return rows.Skip(start).Take(count).ToArray<IDataRow>();
			};
			using (Show(view, null))
			{
				view.RefreshDisplay();
				var preview = view.Controls.OfType<DataViewPreview>().Single();
				Assert.Equal(new[] { "note", "text", "line" }, preview.Controls.OfType<IDataViewItem>().Select(i => i.Row.RowName));
				view.SelectRow(rows[1].RowId);
				Assert.Same(rows[1], view.SelectedRows<Row>().Single());
				// A full refresh rereads the rows and clears the selection.
				view.RefreshDisplay();
				Assert.Empty(view.SelectedRows<Row>());
			}
		}

		[Fact]
		public void PreviewShowsOnePageAndDownOnTheLastRowScrollsToTheNextRow()
		{
			var rows = MakeRows(Enumerable.Range(0, 30).Select(i => "r" + i).ToArray());
			var view = new DataView { InitialViewType = DataViewType.LargeIcon };
			using (Show(view, new Provider(rows)))
			{
				var preview = view.Controls.OfType<DataViewPreview>().Single();
				// Items of 120 x 72 with margins of 10 in about 283 x 300 pixels: two per row, three rows.
				Assert.Equal(6, preview.VisibleItemCount);
				// rows[5] is the last visible tile, in the second column of the third row.
				view.SelectRow(rows[5].RowId);
				// Down moves one row of tiles (two items) to rows[7], so the view scrolls by one
				// row and now shows r2 to r7.
				Call(preview, typeof(DataViewPreview), "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Down));
				Assert.Same(rows[7], view.SelectedRows<Row>().Single());
				Assert.Equal(new[] { "r2", "r3", "r4", "r5", "r6", "r7" }, preview.Controls.OfType<IDataViewItem>().Select(i => i.Row.RowName));
				// Only rows in view keep their events enabled: r0 has scrolled out and r7 has come
				// in.
				Assert.False(rows[0].Events.Enabled);
				Assert.True(rows[7].Events.Enabled);
				// Enabling a shown row again does not subscribe twice.
				rows[7].Events.Enabled = true;
				// The single change is the one made when r7 came into view, so setting the same
				// value again raised no second change.
				Assert.Equal(1, rows[7].Events.Changes);
			}
		}

		[Fact]
		public void AClickAfterTheListIsShownAgainLeavesTheDisposedTilesAlone()
		{
			var rows = MakeRows("a", "b", "c");
			var view = new DataView { InitialViewType = DataViewType.LargeIcon };
			using (Show(view, new Provider(rows)))
			{
				var preview = view.Controls.OfType<DataViewPreview>().Single();
				Func<int, UserControl> tile = i => preview.Controls.OfType<DataViewPreviewItem>().ElementAt(i);
				var press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
				// Pressing the first tile selects it and gives it the focus border.
				Call(tile(0), typeof(DataViewPreviewItem), "OnMouseDown", press);
				var old = tile(0);
				Assert.Equal(BorderStyle.FixedSingle, old.BorderStyle);
				// As after stamping or an import: the list is read again and gets new tiles.
				view.RefreshDisplay();
				// tile(1) is one of the new tiles created by the refresh, not one of the old ones.
				Call(tile(1), typeof(DataViewPreviewItem), "OnMouseDown", press);
				Assert.Same(rows[1], view.SelectedRows<Row>().Single());
				// The old tile is disposed: the new focus does not repaint it (a disposed tile
				// whose window is not yet gone threw there).
				Assert.True(old.IsDisposed);
				Assert.Equal(BorderStyle.FixedSingle, old.BorderStyle);
			}
		}

		[Fact]
		public void AnIconListLeftToTheFinalizerLeavesItsTilesAlone()
		{
			var view = new DataView { InitialViewType = DataViewType.LargeIcon };
			using (Show(view, new Provider(MakeRows("a", "b"))))
			{
				var preview = view.Controls.OfType<DataViewPreview>().Single();
				var tiles = preview.Controls.Cast<Control>().ToArray();
				// The finalizer's call, on its own thread: the tiles are the UI thread's.
				var finalizer = new System.Threading.Thread(() => typeof(DataViewPreview).GetMethod("Dispose", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(bool) }, null).Invoke(preview, new object[] { false }));
				finalizer.Start();
				finalizer.Join();
				// Both tiles must still be undisposed and still belong to the preview.
				Assert.Equal(2, tiles.Count(t => !t.IsDisposed && t.Parent == preview));
			}
		}

		[Fact]
		public void RowCacheServesOnlyCachedRangesAndWrapsNextAndPrevious()
		{
			var rows = MakeRows("r2", "r3", "r4");
			var cache = new DataViewRowCache { MaxItemCount = 10 };
			Assert.False(cache.Contains(0, 1));
			// The three rows are stored at indexes 2 to 4. Contains(2, 3) is therefore true, while
			// Contains(2, 4) also needs index 5 and is false.
			cache.Set(2, rows);
			Assert.True(cache.Contains(2, 3));
			Assert.False(cache.Contains(2, 4));
			// Asking for 10 rows from index 3 returns only the cached indexes 3 and 4; an uncached
			// range gives an empty array.
			Assert.Equal(new IDataRow[] { rows[1], rows[2] }, cache.Get(3, 10));
			Assert.Empty(cache.Get(0, 2));
			// Next after the last cached row wraps to the first, and previous before the first
			// wraps to the last.
			Assert.Same(rows[0], cache.GetNextRow(rows[2]));
			Assert.Same(rows[2], cache.GetPrevRow(rows[0]));
			var newer = new Row("r3'", rows[1].Id);
			// Replace finds the cached row by id, so both the id lookup and the index read return
			// the newer row.
			cache.Replace(newer);
			Assert.Same(newer, cache.GetRowById(new DataViewRowId(rows[1].Id)));
			Assert.Same(newer, cache.Get(3, 1)[0]);
		}

		[Fact]
		public void AnUpdatedRowShowsItsNewNameInTheIconList()
		{
			var rows = MakeRows("a", "b");
			var view = new DataView { InitialViewType = DataViewType.Icon };
			using (Show(view, new Provider(rows)))
			{
				// As when a shown document was renamed: the row comes again with the same id.
				view.UpdateItem(new Row("a renamed", rows[0].Id));
				var preview = view.Controls.OfType<DataViewPreview>().Single();
				var item = preview.Controls.OfType<DataViewItem>().First();
				Assert.Contains("a renamed", item.Controls.OfType<Label>().Select(l => l.Text));
			}
		}

		[Fact]
		public void AnUpdatedRowWithFewerPagesShowsItsFirstPageWithoutArrows()
		{
			// Three pages, so the next arrow can move through pages 0 to 2.
			var rows = new[] { new Row("a") { Pages = 3 } };
			var view = new DataView { InitialViewType = DataViewType.LargePreview };
			using (Show(view, new Provider(rows)))
			{
				var tile = view.Controls.OfType<DataViewPreview>().Single().Controls.OfType<DataViewPreviewItem>().Single();
				Func<string, Button> arrow = name => (Button)tile.Controls.Find(name, true).Single();
				// The pointer over the tile's picture, and two clicks on the next arrow to the last page.
				Call(tile.Controls.OfType<PictureBox>().Single(), typeof(Control), "OnMouseEnter", EventArgs.Empty);
				arrow("nextButton").PerformClick();
				arrow("nextButton").PerformClick();
				Assert.Equal(2, rows[0].AskedPage);
				// As after a new version of one page: the row comes again with the same id.
				var newer = new Row("a", rows[0].Id);
				// The newer row has the default single page: the view asks it for page 0 and hides
				// the previous arrow.
				view.UpdateItem(newer);
				Assert.Equal(0, newer.AskedPage);
				Assert.False(arrow("prevButton").Visible);
			}
		}
	}
}
