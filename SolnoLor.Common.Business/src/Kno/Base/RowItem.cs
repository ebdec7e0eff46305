/*
 * Row base with an untyped Data payload and a selection event; OnOnSelectItemHandler raises it
 * with EventArgs.Empty and does nothing when nothing is subscribed.
 */
using System;

namespace SolnoLor.Common.Business.ViewModels.Kno.Base
{
    public abstract class RowItem : BaseItem
    {
        public event EventHandler OnSelectItemHandler;

        public object Data { get; set; }

        public virtual void OnOnSelectItemHandler()
        {
            OnSelectItemHandler?.Invoke(this, EventArgs.Empty);
        }
    }
}
