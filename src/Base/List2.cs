using System;
using System.Collections.Generic;

namespace PdfEditor.Base
{
    /// <summary>
    /// A list that raises ListChanged after Add, AddRange, Insert, Remove, RemoveAt and Clear. Changes made through a
    /// List&lt;T&gt; reference, or to items in place, raise nothing.
    /// </summary>
    [Serializable]
    public class List2<T> : List<T>
    {
        [field: NonSerialized]
        public event EventHandler<EventArgs> ListChanged;

        public new void Add(T item)
        {
            base.Add(item);
            OnListChanged();
        }

        public new void AddRange(IEnumerable<T> items)
        {
            base.AddRange(items);
            OnListChanged();
        }

        public new void Insert(int index, T item)
        {
            base.Insert(index, item);
            OnListChanged();
        }

        public new bool Remove(T item)
        {
            bool removed = base.Remove(item);
            OnListChanged();
            return removed;
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            OnListChanged();
        }

        public new void Clear()
        {
            base.Clear();
            OnListChanged();
        }

        protected virtual void OnListChanged()
        {
            if (ListChanged != null)
                ListChanged(this, EventArgs.Empty);
        }
    }
}
