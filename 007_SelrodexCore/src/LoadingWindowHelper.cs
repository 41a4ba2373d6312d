using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;

namespace Selrodex.Core
{
	/// <summary>
	/// Helper class that can open a specific window and run a Func in a separated thread until the function is complete closing the window afterward.
	/// 
	/// This is usefull to display a waiting window while retrieving data from the current understanding source of the application.
	/// </summary>
	public static class LoadingWindowHelper
	{
		private class ActionExecutionState<T>
		{
			public ActionExecutionState(
				Window _dialog, 
				Func<T> _toExecute, 
				bool _closeDialogAfterExecution)
			{
				Dialog = _dialog;
				ToExecute = _toExecute;
				CloseDialog = _closeDialogAfterExecution;
			}

            public Window Dialog { get; }

            public Func<T> ToExecute { get; }

            public bool CloseDialog { get; }

            public EventWaitHandle DialogLoadedWaitHandle { get; set; }

            public T Result { get; set; }

            public ExceptionDispatchInfo Error { get; set; }
		}


		/// <summary>
		/// Execute the action on the specified window.
		/// returns T, according to _action.
		/// </summary>
		/// <typeparam name="T">_action return type.</typeparam>
		/// <param name="_action"></param>
		/// <param name="_dialog"></param>
		/// <returns></returns>
		public static T ExecuteAction<T>(Func<T> _action, Window _dialog)
		{
			EventHandler<object> actionDone = null;
			return ExecuteAction(_action, ref actionDone, _dialog);
		}


		/// <summary>
		/// Execute the action on the specified window.
		/// The optional _actionDoneEvent is used to notify the completion of the _action since still block the execution.
		/// returns T, according to _action.
		/// </summary>
		/// <typeparam name="T">_action return type.</typeparam>
		/// <param name="_action"></param>
		/// <param name="_dialog"></param>
		/// <param name="_actionDoneEvent"></param>
		/// <returns></returns>
		public static T ExecuteAction<T, U>(Func<T> _action, ref EventHandler<U> _actionDoneEvent, Window _dialog)
		{
			if (_action == null)
				throw new ArgumentNullException(nameof (_action));

			// The worker runs in a single-threaded apartment so the action can create COM or UI
			// objects.
			var thread = new Thread(x => ActionExecutionTask((ActionExecutionState<T>) x)) { Name = "LoadingWindowHelper" };
			thread.SetApartmentState(ApartmentState.STA);
			// The worker closes the dialog itself only when no done event is supplied; otherwise
			// the done handler closes it.
			var state = new ActionExecutionState<T>(_dialog, _action, _actionDoneEvent == null && _dialog != null);

			EventHandler<U> del = null;
			if (_actionDoneEvent != null)
			{
				del = (_sender, _eventArgs) =>
				{
					if (state.DialogLoadedWaitHandle != null && _dialog != null)
					{
						// Waits for Loaded so Close cannot run before the dialog is shown, which
						// would leave ShowDialog blocking.
						state.DialogLoadedWaitHandle.WaitOne();
						_dialog.Dispatcher.BeginInvoke(new Action(_dialog.Close));
					}	
				};

				_actionDoneEvent += del;
			}
			
			using (var waitHandle = new ManualResetEvent(false))
			{
				state.DialogLoadedWaitHandle = waitHandle;
				
				if (_dialog != null)
				{
					_dialog.Tag = state;
					_dialog.Loaded += Dialog_Loaded<T>;
				}
				

				thread.Start(state);

				// ShowDialog blocks this thread while its dispatcher keeps running, so the
				// worker's BeginInvoke Close can run. Without a dialog, the worker is released at
				// once.
				if (_dialog != null)
					_dialog.ShowDialog();
				else
				{
					state.DialogLoadedWaitHandle.Set();
				}

				// Join makes sure the result is written before it is read; an exception thrown by
				// the action is kept by the worker and rethrown to this caller.
				thread.Join();

				if (_dialog != null)
				{
					_dialog.Loaded -= Dialog_Loaded<T>;
				}
				

				if (_actionDoneEvent != null)
				{
					_actionDoneEvent -= del;
				}
				

				state.DialogLoadedWaitHandle = null;
			}

			state.Error?.Throw();

			return state.Result;
		}

		private static void Dialog_Loaded<T>(object _sender, RoutedEventArgs _eventArgs)
		{
			var window = (Window)_sender;
			var state = (ActionExecutionState<T>) window.Tag;
			state.DialogLoadedWaitHandle.Set();
		}

		/// <summary>
		/// Release the mouse, needs to use with the LoadingWindowHelper in case the executed window was placed over the Titlebar so this winton will get the mouse.
		/// 
		/// After executing the action, the mouse button need to be release to prevent the window from being moved in the left direction only.
		/// </summary>
		/// <returns></returns>
		public static bool FreeMouseCapture()
		{
			// Returns true when nothing held the capture or when WM_CANCELMODE returned zero.
			bool ownerHaveMouseCapture = true;

			// Le handle de notre form
			IntPtr hWnd = Win32PInvoke.GetCapture();

			// Si la form possede le Capture Mouse
			if (hWnd != IntPtr.Zero)
			{
				// on retire le Capture
				if (Win32PInvoke.SendMessage(hWnd, Win32PInvoke.WM_CANCELMODE, IntPtr.Zero, IntPtr.Zero)
					!= IntPtr.Zero)
				{
					ownerHaveMouseCapture = false;
				}
			}

			return ownerHaveMouseCapture;
		}

		private static void ActionExecutionTask<T>(ActionExecutionState<T> _state)
		{
			// Blocks until the dialog has loaded, so the action never starts before the window is
			// visible.
			_state.DialogLoadedWaitHandle.WaitOne();
			try
			{
				_state.Result = _state.ToExecute();
			}
			catch (Exception ex)
			{
				_state.Error = ExceptionDispatchInfo.Capture(ex);
			}

			if ((_state.CloseDialog || _state.Error != null) && _state.Dialog != null)
			{
				// execute the close from the right thread.
				_state.Dialog.Dispatcher.BeginInvoke(new Action(_state.Dialog.Close));
			}
		}
	}
}
