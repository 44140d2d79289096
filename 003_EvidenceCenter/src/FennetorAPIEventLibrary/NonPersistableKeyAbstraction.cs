/*
 * Holds a key abstraction's type, display name and id in memory, all set through the constructor.
 */
using System;

namespace FennetorAPIEventLibrary
{
	public sealed class NonPersistableKeyAbstraction : IKeyAbstraction
	{
		public NonPersistableKeyAbstraction( KeyAbstractionType keyAbstractionType, string typeDisplayName, Int32 id )
		{
			KeyAbstractionType = keyAbstractionType;
			TypeDisplayName = typeDisplayName;
			Id = id;
		}

		public KeyAbstractionType KeyAbstractionType { get; private set; }

		public string TypeDisplayName { get; private set; }

		/// <summary>
		/// Id is the only property with a public setter, so it alone can change after construction.
		/// </summary>
		public Int32 Id { get; set; }
	}//>-----> Class NonPersistableKeyAbstraction
}
