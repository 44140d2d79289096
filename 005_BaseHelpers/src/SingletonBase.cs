namespace BaseHelpers
{
	/// <summary>
	/// Singleton pattern base
	/// </summary>
	/// <typeparam name="T">Type of attached object</typeparam>
	// http://csharpindepth.com/articles/general/singleton.aspx
	public abstract class SingletonBase<T> where T : SingletonBase<T>, new()
	{
		private static object _syncInstanceCreation = new object();
		// constructor declared protected to prevent explicit usage
		protected SingletonBase()
		{
			
		}


		private static T _instance;

		/// <summary>
		/// Returns static instance of T
		/// </summary>
		public static T Instance
		{
			get
			{
				// Every access takes the lock, not only the first, which makes creation happen
				// once at the cost of locking on each read.
				lock (_syncInstanceCreation)
				{

					// test that instance has been allocated
					if (_instance == null)
					{
						// Creation time is logged through TimeBench, so TimeBench must not touch
						// Instance of the same type during creation.
						using(new TimeBench(string.Format("SingletonBase<{0}> instance creation", typeof(T).Name)))
						{
							_instance = new T();

							// FinalConstruct runs inside the lock, before any other thread can
							// obtain the instance.
							_instance.FinalConstruct();
						}
					}
					// return the instance

					return _instance;
				}
			}

		}

		// all derived classes have to implement this method
		// with definition of initialization of derived class
		// where base class part have to be inited first
		protected abstract void FinalConstruct();

	}

}
