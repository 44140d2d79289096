using System.IO;
using EvidenceCenter.Base.Helpers;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>StorageWrapper lists the streams of an OLE compound file (stand-in over OpenMcdf 3).</summary>
	public class StorageWrapperTests
	{
		[Fact]
		public void ListsStreamsOfTheRootOrOfTheWholeTree()
		{
			string path = Path.GetTempFileName();
			try
			{
				// Three streams: "top" at the root, "a" in "inner" and "b" in "inner/deeper".
				using (var root = OpenMcdf.RootStorage.Create(path, OpenMcdf.Version.V3, OpenMcdf.StorageModeFlags.None))
				{
					root.CreateStream("top").Write(new byte[] { 1, 2, 3 }, 0, 3);
					var storage = root.CreateStorage("inner");
					storage.CreateStream("a");
					storage.CreateStorage("deeper").CreateStream("b");
				}
				// The root storage is disposed first, so the file is complete and closed before
				// the wrapper opens it.
				using (var wrapper = new StorageWrapper(path))
				{
					// With no argument the whole tree is listed (3); with false only the root (1).
					Assert.Equal(3, wrapper.StreamItems().Count);
					Assert.Single(wrapper.StreamItems(false));
				}
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
