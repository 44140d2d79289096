#region Usings

using System;
using System.Windows.Forms;
using EvidenceCenter.Forms.Acquisition;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;

#endregion

/// <summary>
/// Implements asyncronous execution of methods for EC
/// </summary>
public static class AsyncHelper
{
        /// <summary>
        /// Executes the <paramref name="operation"/> with the <see cref="ModalNotificationForm"/>
        /// </summary>
        /// <typeparam name="T">Operation return tipe</typeparam>
        /// <param name="parentForm">Parent ModalForm</param>
        /// <param name="operation">The delegate to the operation</param>
        /// <param name="notLocalizedOperationName">Operation identifier, used for Logging etc.</param>
        /// <returns>Returned value</returns>
    public static T ExecuteWithModalNotification<T>(Form parentForm, Func<ILongOperationNotifier, T> operation,
                                                    string notLocalizedOperationName)
    {
        // Stays default(T) when the dialog yields a null result or when the invoke is skipped
        // because the main view is disposed.
        T result = default(T);
        // Runs synchronously on the UI thread, so the caller blocks until the dialog closes and
        // result is assigned before it is returned.
        Program.MainWindowInvoke(delegate
                                     {
                                             using (var notificationForm = new ModalNotificationForm(delegate(ILongOperationNotifier notifier) { return operation(notifier); }, notLocalizedOperationName))
                                             {
                                                     notificationForm.ShowDialog(parentForm);
                                                     // A null result maps to default(T); a non-null
                                                     // result of another type throws InvalidCastException
                                                     // here.
                                                     result = notificationForm.Result == null ? default(T) : (T) notificationForm.Result;
                                             }
                                     });
        return result;
    }

}
