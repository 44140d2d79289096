using System.IO;
using Xunit;

namespace EvidenceCenter.Tests.Base
{
	/// <summary>
	/// The case database attaches other stores to its read connection for queries across them;
	/// each user attaches and detaches, and only the last detach may remove the store. Runs in a
	/// process of its own, since the case data folder is process-wide.
	/// </summary>
	public class CaseDatabaseTests
	{
		[Fact]
		public void AnAttachedStoreStaysUntilItsLastUserDetaches()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				string output = ChildProgram.Run("AttachProbe",
					"string dir = args[0]; " +
					"Fennetor.IO.Configuration.InitializeAppLayer(dir, dir, false); " +
					"Fennetor.IO.Configuration.InitializeCaseDataLayer(dir, null, false); " +
					"var log = new EvidenceCenter.Base.DummyLogger(); " +
					"var cases = new EvidenceCenter.Base.Db.CommonDatabaseInstance(log, dir); " +
					"var carved = new EvidenceCenter.Base.Db.CarvedDataDatabaseInstance(log, dir); " +
					"System.Func<object> attached = () => cases.ExecuteSQLScalar(\"SELECT count(*) FROM pragma_database_list WHERE name = 'c'\"); " +
					"cases.AttachDatabase(carved, \"c\"); cases.AttachDatabase(carved, \"c\"); " +
					"cases.DetachDatabase(\"c\"); System.Console.Write(attached() + \"|\"); " +
					"cases.DetachDatabase(\"c\"); System.Console.Write(attached()); " +
					"carved.Dispose(); cases.Dispose();",
					"\"" + folder + "\"");
				Assert.Equal("1|0", output);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
