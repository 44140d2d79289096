using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Base;
using EvidenceCenter.Helpers;
using EvidenceCenter.Properties;

// ReSharper disable once CheckNamespace

/// <summary>
///     Helper class for starting windows programs.
/// </summary>
internal static class ProcessStartHelper
{
    private const int maxOpenedFilesNumber = 10;
    private const string ExplorerProc = "explorer.exe";

    /// <summary>
    ///     Gets a process configuration. The configuration causes creating no window for the process.
    /// </summary>
    /// <param name="command">The command to be executed in the process.</param>
    /// <param name="arguments">The command arguments.</param>
    /// <returns>A process configuration that can be used to create a process.</returns>
    public static ProcessStartInfo GetProcessConfiguration(string command, string arguments = "")
    {
        // UseShellExecute is false, so command must be an executable, not a document, and no error
        // dialog or window appears.
        var startInfo = new ProcessStartInfo(command);
        if (!string.IsNullOrEmpty(arguments))
        {
            startInfo.Arguments = arguments;
        }

        startInfo.ErrorDialog = false;
        startInfo.CreateNoWindow = true;
        startInfo.UseShellExecute = false;
        return startInfo;
    }

    /// <summary>
    ///     Immediately executes a specific command in a process and waits until the command is completed.
    /// </summary>
    /// <param name="command">The command to be executed in the process.</param>
    /// <param name="arguments">The command arguments.</param>
    public static void ExecuteCommandAndWait(string command, string arguments = "")
    {
        var startInfo = GetProcessConfiguration(command, arguments);
        // Blocks the caller until the process exits; failures are logged, not thrown.
        ExceptionHelper.SafeLoggedHandler(() => { Process.Start(startInfo).WaitForExit(); });
    }

    /// <summary>
    ///     Starts a Windows process that is associated with a file specified by the path. A user will see an error box in case
    ///     of a problem.
    /// </summary>
    /// <param name="programToStart">Full path to the file whose associated application is started.</param>
    public static void Start(string programToStart)
    {
        if (string.IsNullOrEmpty(programToStart))
        {
            throw new ArgumentException("programToStart");
        }
        try
        {
            // Start uses the default shell execute, so a document path opens in its associated
            // application; ErrorDialog lets Windows show its own error box first.
            var psi = new ProcessStartInfo(programToStart) { ErrorDialog = true };
            Process.Start(psi);
        }
        catch (Win32Exception)
        {
            System.Windows.Forms.MessageBox.Show(
                string.Format(CultureInfo.InvariantCulture,
                    Terms.CannotOpenXAsNoAssociatedApplicationExists,
                    programToStart),
                Terms.ErrorOpeningFile, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
        }
        catch (InvalidOperationException)
        {
            System.Windows.Forms.MessageBox.Show(
                string.Format(CultureInfo.InvariantCulture, Terms.CannotOpenFile0,
                    programToStart),
                Terms.ErrorOpeningFile, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
        }
    }

    public static void OpenFile(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }

        // Virtual paths are not on the real file system, so they cannot be handed to the shell;
        // use OpenArtifactFile for those.
        if (Utils.IsPathVirtual(filePath))
        {
            return;
        }

        if (!File.Exists(filePath))
        {
            return;
        }

        Start(filePath);
    }

    /// <summary>
    ///     Opens a file in a native file type viewer by its path. The file is opened from a temporary copy.
    /// </summary>
    internal static void OpenArtifactFile(string filepath)
    {
        if (string.IsNullOrEmpty(filepath))
            return;

        ExceptionHelper.SafeLoggedHandler(() =>
        {
            using (var fileInfo = Fennetor.IO.FileInfo.Create(filepath))
            {
                if (fileInfo == null || !fileInfo.Exists)
                {
                    return;
                }

                // A unique temporary copy means the evidence file itself is never handed to an
                // external viewer, and two files with the same name do not overwrite each other.
                string tempFile = FileHelper.GetUniqueTempFile(fileInfo.Name);
                // The fourth argument allows overwriting an existing file at the temporary path.
                Fennetor.IO.File.Copy(fileInfo, tempFile, true, null, null, null);
                Start(tempFile);
            }
        });
    }

    /// <summary>
    ///     Open the maximum of 10 files stored at the paths passed here in the respective viewers.
    /// </summary>
    /// <param name="filePaths">Paths to files that should be opened, but their number should not be more that 10.</param>
    internal static void OpenArtifactFiles(IEnumerable<string> filePaths)
    {
        // Counting starts at 1, so at most maxOpenedFilesNumber files are opened and the rest are
        // silently skipped.
        var count = 1;
        foreach (var filePath in filePaths)
        {
            if (count > maxOpenedFilesNumber)
            {
                return;
            }

            OpenArtifactFile(filePath);
            count++;
        }
    }

    /// <summary>
    ///     Opens an attachment in a corresponding viewer.
    /// </summary>
    /// <param name="attach">An attachment.</param>
    /// <param name="fileName">The name of the file.</param>
    public static void OpenAttachment(IDbFile attach, string fileName)
    {
        // The attachment bytes are written with their recorded timestamps, so the viewer sees the
        // original file times.
        string tempFile = FileHelper.GetUniqueTempFile(fileName);
        Fennetor.IO.File.WriteAllBytes(tempFile, attach.Data, attach.FileCreationTime, attach.FileAccessTime,
            attach.FileModificationTime);
        Start(tempFile);
    }

    /// <summary>
    ///     Open Explorer and select a particular path.
    /// </summary>
    /// <param name="filePath">Path to the file that should be selected.</param>
    public static void SelectFileInExplorer(string filePath)
    {
        if (!Fennetor.IO.File.Exists(filePath))
        {
            return;
        }

        try
        {
            // Quotes keep paths with spaces as one argument for explorer's /select switch.
            string args = "/select, \"" + filePath + "\"";
            Process.Start(ExplorerProc, args);
        }
        catch (Win32Exception)
        {
            System.Windows.Forms.MessageBox.Show(
                string.Format(CultureInfo.InvariantCulture,
                    Terms.CannotOpenXAsNoAssociatedApplicationExists,
                    ExplorerProc),
                Terms.ErrorOpeningFile, System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Warning);
        }
    }
}
