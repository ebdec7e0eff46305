/*
 * Wraps a delegate so it runs only after a confirmation step. Perform moves the state through
 * Perform to AwaitCommit. From AwaitCommit, Commit runs the delegate and marks it Done, or Undo
 * marks it Canceled; either one then passes true or false to Callback when it is set. Every state
 * change raises StateChanged.
 */
using System;

namespace org.dorvoria.SwipeOutView
{
	public class CancellableAction : ICancellableAction
	{
		public static implicit operator CancellableAction(Action v)
		{
			return new CancellableAction(v);
		}
	
		public static implicit operator Action(CancellableAction v)
		{
			return v.Action;
		}
		
		private CancellableActionState _currentState;
		private Action _action;
		private String _label;
		private EventHandler<Boolean> _callback;
		
		public event EventHandler StateChanged;
		
		public CancellableAction(Action action)
		{
			_action = action;
			CurrentState = CancellableActionState.Idle;
		}

		public void Perform()
		{
			// Both assignments raise StateChanged, so IsPerforming is true only inside handlers of
			// the first one.
			CurrentState = CancellableActionState.Perform;
			CurrentState = CancellableActionState.AwaitCommit;
		}

		public bool IsPerforming
		{
			get { return _currentState == CancellableActionState.Perform; }
		}

		public CancellableActionState CurrentState { 
			get { return _currentState; }
			private set {
				_currentState = value;
				if (StateChanged != null)
				{
					StateChanged(this, null);
				}
			}
		}

		public Action Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public virtual void Commit()
		{
			// Outside AwaitCommit the call does nothing, so a second Commit, or a Commit after
			// Undo, runs nothing.
			if (_currentState == CancellableActionState.AwaitCommit) {
				if (Action != null) 
				{
					Action();
				}
				CurrentState = CancellableActionState.Done;
				if (Callback != null)
				{
					Callback(this, true);
				}
			}
		}

		public virtual void Undo()
		{
			if (_currentState == CancellableActionState.AwaitCommit)
			{
				CurrentState = CancellableActionState.Canceled;
				if (Callback != null)
				{
					Callback(this, false);
				}
			}
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}
	
		public EventHandler<Boolean> Callback
		{
			get { return _callback; }
			set { _callback = value; }
		}
	}
}
