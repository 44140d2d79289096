/*
 * Boolean flag that is raised while the IDisposable returned by Lock is alive and is read through
 * an implicit bool conversion; disposing sets it back to false, or, when built with restoreValue,
 * to the value it had when that Lock was taken.
 */
using System;

namespace BaseHelpers
{
	public class DisposableFlag
	{
		private class DisposableImpl : IDisposable
		{
			public void Dispose()
			{
				_setFlag(_initialValue);
			}

			public DisposableImpl(Action<Boolean> setFlag, Func<Boolean> getInitialValue)
			{
				_setFlag = setFlag;
				_initialValue = getInitialValue != null && getInitialValue();
				_setFlag(true);
			}
			private Action<Boolean> _setFlag;
			private Boolean _initialValue;
		}
		public DisposableFlag(bool restoreValue = false)
		{
			_restoreValue = restoreValue;
		}
		private Boolean _restoreValue;

		public IDisposable Lock
		{
			get
			{
				return new DisposableImpl(
					boolVal => { _flag = boolVal; }, 
					_restoreValue ? (Func<Boolean >) (() => _flag) : null);
			}
		}

		public static implicit operator Boolean(DisposableFlag fex)
		{
			return fex._flag;
		}
		private Boolean _flag;

		public void UseLock(Action act)
		{
			using (Lock)
			{
				act();
			}
		}
	}
}
