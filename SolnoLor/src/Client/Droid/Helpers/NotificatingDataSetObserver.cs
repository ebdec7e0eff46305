/*
 * Forwards a DataSetObserver's changed and invalidated notifications to the two delegates given at
 * construction. Either delegate may be null, in which case that notification is ignored. The base
 * class implementations are not called.
 */
namespace SolnoLor.Client.Droid.Helpers
{
    using System;
    using Android.Database;

    public class NotificatingDataSetObserver : DataSetObserver
    {
        private readonly Action _onChanged;

        private readonly Action _onIvalidated;

        public NotificatingDataSetObserver(Action onChanged, Action onIvalidated)
        {
            _onChanged = onChanged;
            _onIvalidated = onIvalidated;
        }

        public override void OnChanged()
        {
            if (_onChanged != null)
            {
                _onChanged();
            }
        }

        public override void OnInvalidated()
        {
            if (_onIvalidated != null)
            {
                _onIvalidated();
            }
        }
    }
}
