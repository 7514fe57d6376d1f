// The library's example, playing both the app, a list of names, and the device, which lays the
// list out smaller than its rows, taps a row, scrolls to the end and pulls.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Freed.Android.Lists.Adapters;
using Freed.Android.Lists.UI;
using Freed.Android.Lists.ViewHolders;

var rows = new Dictionary<int, View>();
var names = new List<string> { "Ada", "Alan", "Grace", "Linus" };
var list = new RefreshableRecyclerView(new Context());
var adapter = new GenericRecyclerViewAdapter<string, NameHolder>(names, view => new NameHolder(view, rows));
adapter.ItemClick += (sender, position) =>
{
    Console.WriteLine($"Tapped row {position}");
    adapter.SetSelected(position);
};
list.DoLoadMore += (sender, e) =>
{
    Console.WriteLine("Loading more");
    names.AddRange(new[] { "Barbara", "Edsger" });
    adapter.SetListItems(names);
    adapter.NotifyDataSetChanged();
    list.IsLoading = false;
};
list.DoRefresh += (sender, e) => Console.WriteLine("Refreshing");
list.SetAdapter(adapter);

Console.WriteLine("Laying out 250 px for rows of 100 px");
list.Layout(0, 0, 480, 250);
rows[1].PerformClick();
Console.WriteLine("Scrolling to the end");
list.List.ScrollBy(0, 1000);
Console.WriteLine("Pulling down 300 px");
list.OnTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 240, 0, 0));
list.OnTouchEvent(MotionEvent.Obtain(0, 200, MotionEventActions.Up, 240, 300, 0));

// A row that keeps its view for the device to tap, and prints what it binds.
class NameHolder : GenericRecyclerViewHolder<string>
{
    readonly Dictionary<int, View> _rows;

    public NameHolder(View itemView, Dictionary<int, View> rows) : base(itemView)
    {
        _rows = rows;
    }

    public override void ConfigureItem(string data, int position, int count, int selected, Context context, RecyclerView.Adapter adapter)
    {
        _rows[position] = ItemView;
        Console.WriteLine($"{(position == selected ? "*" : " ")} row {position} of {count}: {data}");
    }
}
