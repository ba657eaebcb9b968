/*
 * A BindingList whose changes and change notifications run on one SynchronizationContext, by
 * default the one current when the list is created. Each overridden mutation runs at once when no
 * context is set or the caller is already on that context. Otherwise the mutation is posted and
 * runs later, so right after such a call, Count and the items still show the old state. The posted
 * bodies call the base methods, whose change events then fire on the context.
 */
using System.ComponentModel;
using System.Threading;

namespace StreamingServerServiceConfigurationToolWCF
{
    internal class ThreadSyncedBindingList<T> : BindingList<T>
    {
        private SynchronizationContext _context;

        public ThreadSyncedBindingList()
        {
            _context = SynchronizationContext.Current;
        }

        public SynchronizationContext Context { get { return _context; } }

        /// <summary>
        /// Passing null makes every later change run inline on the calling thread.
        /// </summary>
        public void SetContext(SynchronizationContext context)
        {
            _context = context;
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (_context == null || _context == SynchronizationContext.Current)
            {
                base.OnListChanged(e);
                return;
            }

            _context.Post(o => base.OnListChanged(e), null);
        }


        protected override void ClearItems()
        {
            if (_context == null || _context == SynchronizationContext.Current)
            {
                base.ClearItems();
                return;
            }

            _context.Post(o => base.ClearItems(), null);
        }

        protected override void InsertItem(int index, T item)
        {
            if (_context == null || _context == SynchronizationContext.Current)
            {
                base.InsertItem(index, item);
                return;
            }

            // An add is posted as an append, so a clear or another add posted before it still
            // leaves it at the end.
            int count = Count;
            // For example, an Add made when Count is 3 captures 3. If two posted adds run first,
            // this insert goes at the Count of 5 that holds when it runs.
            _context.Post(o => base.InsertItem(index == count ? Count : index, item), null);
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            if (_context == null || _context == SynchronizationContext.Current)
            {
                base.OnAddingNew(e);
                return;
            }

            _context.Post(o => base.OnAddingNew(e), null);
        }

        protected override void RemoveItem(int index)
        {
            if (_context == null || _context == SynchronizationContext.Current)
            {
                base.RemoveItem(index);
                return;
            }

            // The index is captured when the method is called and is applied unchanged when the
            // post runs.
            _context.Post(o => base.RemoveItem(index), null);
        }

        protected override void SetItem(int index, T item)
        {
            if (_context == null || _context == SynchronizationContext.Current)
            {
                base.SetItem(index, item);
                return;
            }

            _context.Post(o => base.SetItem(index, item), null);
        }

    }
}
