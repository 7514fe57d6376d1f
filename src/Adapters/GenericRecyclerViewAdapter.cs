/*
 * Binds items to RecyclerView rows built by a supplied holder factory. Each row starts as an empty
 * full-width LinearLayout given to Creator, the holder fills it in ConfigureItem on every bind,
 * and holder clicks surface as ItemClick with the row position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Freed.Android.Lists.ViewHolders;

namespace Freed.Android.Lists.Adapters
{
    public class GenericRecyclerViewAdapter<T, ViewHolder> : RecyclerView.Adapter
        where ViewHolder : GenericRecyclerViewHolder<T>
    {
        Context _context;
        /// <summary>
        /// Passed to every holder on bind; it stays 0 until SetSelected is called.
        /// </summary>
        int _selected;

        public IList<T> Items;
        public event EventHandler<int> ItemClick;

        protected Func<View, ViewHolder> Creator;

        public GenericRecyclerViewAdapter(IEnumerable<T> items, Func<View, ViewHolder> creator)
        {
            Items = items?.ToList();
            Creator = creator;
            HasStableIds = true;
        }

        /// <summary>
        /// Rebinds all rows so each one sees the new selection.
        /// </summary>
        public void SetSelected(int position)
        {
            _selected = position;
            NotifyDataSetChanged();
        }

        public void SetListItems(IEnumerable<T> items)
        {
            Items = items?.ToList();
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Every position is its own view type, so a holder is only recycled for the same position
        /// it was built for.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((ViewHolder)holder).ConfigureItem(Items[position], position, ItemCount, _selected, _context, this);
        }

        /// <summary>
        /// Captures the parent's Context here because OnBindViewHolder passes it on, and binds only
        /// follow creation.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            _context = parent.Context;

            var layout = new LinearLayout(_context)
            {
                LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.WrapContent)
            };

            var viewHolder = Creator(layout);
            viewHolder.SetClickListener(position => { OnClick(position); });
            return viewHolder;
        }

        public override int ItemCount => Items?.Count ?? 0;
        private void OnClick(int position) => ItemClick?.Invoke(this, position);
    }
}
