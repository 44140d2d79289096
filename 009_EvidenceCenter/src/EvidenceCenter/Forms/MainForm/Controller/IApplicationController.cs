using System.ComponentModel;
using System.Windows.Forms;

namespace EvidenceCenter.Forms.MainForm.Controller
{
    /// <summary>
    /// The application's controller as Program sees it: runs the main view and tells whether and
    /// how work can be marshalled onto that view's UI thread.
    /// </summary>
    internal interface IApplicationController
    {
        /// <summary>
        /// Owner window for message boxes and dialogs; null while there is no view.
        /// </summary>
        Form MessageBoxParentWindow { get; }

        bool IsViewInitialized { get; }

        bool IsViewDisposed { get; }

        /// <summary>
        /// Invoker of the view's UI thread; null while there is no view.
        /// </summary>
        ISynchronizeInvoke SynchronizeInvoke { get; }

        /// <summary>
        /// Opens the main view and blocks until it closes.
        /// </summary>
        void Run();
    }
}
