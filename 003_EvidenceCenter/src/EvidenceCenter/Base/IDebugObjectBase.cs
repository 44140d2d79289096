using System;


namespace EvidenceCenter.Base
{
	/// <summary>
	///  Represents object, that can be dumped in error message.
	/// </summary>
	public interface IDumpableObject
	{
		string ObjectInfo
		{
			get;
		}
	}

	/// <summary>
	/// Represents dumpable string class
	/// </summary>
	public sealed class DumpableString : IDumpableObject, IDisposable
	{
		private string stringInfo;
		private ITaskLogger logger;
		/// <summary>
		/// Construction registers this object as the logger's CurrentObject, so a null logger
		/// throws here. Dispose clears CurrentObject even if another object has since replaced it.
		/// </summary>
		public DumpableString(ITaskLogger logger, string stringInfo)
		{
			this.stringInfo = stringInfo;
			this.logger = logger;
			logger.CurrentObject = this;
		}
		public string ObjectInfo
		{
			get
			{
				return stringInfo;
			}
		}
		#region IDisposable Members
		public void Dispose()
		{
			// This resets CurrentObject unconditionally, so nested instances must be disposed in
			// reverse order of creation.
			if (logger != null)
				logger.CurrentObject = null;
		}
		#endregion
	}
}
