/*
 * A List<T> that raises ListChanged after Add or Remove.
 */
using System;
using System.Collections.Generic;


namespace SelviTix.GeoDataModeler.ViewModels
{
    public class EventList<T> : List<T>
    {
        public event EventHandler ListChanged;
        /// <summary>
        /// Because Add and Remove use `new` instead of override, calls through a List&lt;T&gt;
        /// reference do not raise ListChanged, and neither do AddRange, Insert or Clear. Remove
        /// raises it even when the item was not found.
        /// </summary>
        public new void Add(T item)
        {
            base.Add(item);
            if (ListChanged != null)
                ListChanged(this, new EventArgs());
        }

        public new void Remove(T item)
        {
            base.Remove(item);
            if (ListChanged != null)
                ListChanged(this, new EventArgs());
        }
    }
}
