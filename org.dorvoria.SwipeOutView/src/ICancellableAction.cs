/*
 * Contract for a labelled Action that can be committed or undone, and that reports back through a
 * bool-carrying Callback.
 */
using System;

namespace org.dorvoria.SwipeOutView
{
    interface ICancellableAction
    {
        CancellableActionState CurrentState { get; }
        string Label { get; set; }
        Action Action { get; set; }
        EventHandler<bool> Callback { get; set; }
        void Commit();
        void Undo();
    }
}
