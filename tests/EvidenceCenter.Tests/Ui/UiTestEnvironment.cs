using System.IO;
using System.Windows.Forms;
using EvidenceCenter.DataModel;
using Xunit;

namespace EvidenceCenter.Tests.Ui
{
    /// <summary>
    /// Forms store their window options under the app data root, which Main sets before any form
    /// exists; the UI tests use a temporary one. They run one at a time (one collection).
    /// </summary>
    internal static class UiTestEnvironment
    {
        private static readonly object Sync = new object();

        public static void EnsureAppDataRoot()
        {
            lock (Sync)
            {
                if (Fennetor.IO.Configuration.AppDataRootDir != null)
                    return;
                var root = Path.Combine(Path.GetTempPath(), "ec-ui-tests");
                Directory.CreateDirectory(root);
                AppDataHelper.SetAppDataRootFolder(root, root, false);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }

    [CollectionDefinition("UI")]
    public class UiCollection
    {
    }
}
