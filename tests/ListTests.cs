using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Freed.Android.Lists.Adapters;
using Freed.Android.Lists.Common;
using Freed.Android.Lists.UI;
using Freed.Android.Lists.ViewHolders;
using Xunit;

namespace Freed.Android.Lists.Tests
{
    /// <summary>
    /// The library's jobs on a RefreshableRecyclerView of the stand-in, whose rows are 100 px long.
    /// </summary>
    public class ListTests
    {
        readonly Context _context = new Context();
        readonly List<(string Item, int Position, int Count, int Selected, Context Context, RecyclerView.Adapter Adapter)> _bound = new();
        /// <summary>
        /// Keyed by position; a later binding at the same position replaces the entry, so each
        /// entry is the last holder bound there.
        /// </summary>
        readonly Dictionary<int, Row> _rows = new();
        readonly List<int> _taps = new();
        readonly RefreshableRecyclerView _list;
        readonly GenericRecyclerViewAdapter<string, Row> _adapter;
        int _loads;

        public ListTests()
        {
            _list = new RefreshableRecyclerView(_context);
            _list.DoLoadMore += (sender, e) => _loads++;
            _adapter = Adapter("a", "b", "c", "d");
            _adapter.ItemClick += (sender, position) => _taps.Add(position);
            _list.SetAdapter(_adapter);
        }

        /// <summary>
        /// A lone null argument is passed as the params array itself, so Adapter(null) hands the
        /// adapter a null list, not a list holding one null.
        /// </summary>
        GenericRecyclerViewAdapter<string, Row> Adapter(params string[] items) => new(items, view => new Row(view, this));

        [Fact]
        public void ShowsEachItemThroughTheCreatorsHolder()
        {
            // Expects the four bindings from construction alone, each with count 4, selected 0,
            // and the same context and adapter the test made.
            Assert.Equal(new[] { "a", "b", "c", "d" }.Select((item, position) => (item, position, 4, 0, _context, (RecyclerView.Adapter)_adapter)), _bound);
        }

        [Fact]
        public void TapReportsTheRowPosition()
        {
            _rows[2].ItemView.PerformClick();
            Assert.Equal(new[] { 2 }, _taps);
        }

        [Fact]
        public void SelectingBindsEveryRowAgain()
        {
            _bound.Clear();
            _adapter.SetSelected(2);
            Assert.Equal(new[] { 2, 2, 2, 2 }, _bound.Select(row => row.Selected));
        }

        [Fact]
        public void NewItemsAreBoundOnNotify()
        {
            _bound.Clear();
            _adapter.SetListItems(new[] { "x", "y" });
            _adapter.NotifyDataSetChanged();
            Assert.Equal(new[] { ("x", 0, 2), ("y", 1, 2) }, _bound.Select(row => (row.Item, row.Position, row.Count)));
        }

        [Fact]
        public void ScrollRangeOnlyAlongTheTypeAxis()
        {
            var list = new BaseRecyclerView(_context);
            list.SetAdapter(_adapter);
            list.SetLayoutManager(new LinearLayoutManager(_context, LinearLayoutManager.Vertical, false));
            Assert.Equal((400, 0), (list.ComputeVerticalScrollRange(), list.ComputeHorizontalScrollRange()));

            list.Type = OrientationType.Horizontal;
            // The manager is still vertical here, so the stub alone would report 400; expecting 0
            // means the list's Type decides.
            Assert.Equal(0, list.ComputeVerticalScrollRange());
            list.SetLayoutManager(new LinearLayoutManager(_context, LinearLayoutManager.Horizontal, false));
            Assert.Equal((0, 400), (list.ComputeVerticalScrollRange(), list.ComputeHorizontalScrollRange()));
        }

        [Fact]
        public void PullRaisesDoRefresh()
        {
            var refreshes = 0;
            _list.DoRefresh += (sender, e) => refreshes++;
            _list.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 50, 0, 0));
            _list.OnTouchEvent(MotionEvent.Obtain(0, 100, MotionEventActions.Up, 50, 200, 0));
            Assert.Equal(1, refreshes);
        }

        [Fact]
        public void LastRowInViewLoadsMoreOnceUntilLoadingEnds()
        {
            // With 250 px shown and rows 100 px long, the furthest scroll is 400 - 250 = 150; at
            // offset 100 the last wholly shown row is min(4, 350 / 100) - 1 = 2, so nothing loads
            // yet.
            _list.Layout(0, 0, 100, 250);
            _list.List.ScrollBy(0, 100);
            Assert.Equal(0, _loads);

            // This scroll stops at 150, where (150 + 250) / 100 = 4 puts row 3, the last, fully in
            // view; scrolling away and back shows it again without a second load while IsLoading
            // stays set.
            _list.List.ScrollBy(0, 100);
            _list.List.ScrollBy(0, -50);
            _list.List.ScrollBy(0, 50);
            Assert.Equal(1, _loads);

            _list.IsLoading = false;
            _list.List.ScrollBy(0, -50);
            _list.List.ScrollBy(0, 50);
            Assert.Equal(2, _loads);
        }

        [Fact]
        public void DisposedHolderReportsNoTaps()
        {
            // After Dispose, a click on the same view must no longer reach ItemClick.
            _rows[1].Dispose();
            _rows[1].ItemView.PerformClick();
            Assert.Empty(_taps);
        }

        [Fact]
        public void NullItemsShowNoRowsAndTheEmptyListAsksForMore()
        {
            _bound.Clear();
            _list.SetAdapter(Adapter(null));
            Assert.Empty(_bound);
            Assert.Equal(1, _loads);
        }

        class Row : GenericRecyclerViewHolder<string>
        {
            readonly ListTests _test;

            public Row(View itemView, ListTests test) : base(itemView)
            {
                _test = test;
            }

            public override void ConfigureItem(string data, int position, int count, int selected, Context context, RecyclerView.Adapter adapter)
            {
                _test._rows[position] = this;
                _test._bound.Add((data, position, count, selected, context, adapter));
            }
        }
    }
}
