/*
 * Base row holder: subclasses draw an item in ConfigureItem, and clicks on the row view are
 * reported to a listener with the holder's current adapter position.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;

namespace Freed.Android.Lists.ViewHolders
{
    public abstract class GenericRecyclerViewHolder<T> : RecyclerView.ViewHolder
    {
        private Action<int> _listener;
        public abstract void ConfigureItem(T data, int position, int count, int selected, Context context, RecyclerView.Adapter adapter);

        protected GenericRecyclerViewHolder(View itemView) : base(itemView)
        {

        }

        /// <summary>
        /// Each call adds another Click handler, so calling it twice makes one tap invoke the
        /// listener twice.
        /// </summary>
        public void SetClickListener(Action<int> listener)
        {
            _listener = listener;
            ItemView.Click += DoClick;
        }

        /// <summary>
        /// Unhooks the click handler and drops the listener; any exception raised during disposal
        /// is swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (ItemView != null)
                {
                    ItemView.Click -= DoClick;
                }

                _listener = null;
                base.Dispose(disposing);
            }
            catch
            {
                // ignored
            }
        }

        private void DoClick(object sender, EventArgs e)
        {
            _listener?.Invoke(AdapterPosition);
        }
    }
}
