/*
 * Helpers for Windows Forms and Telerik controls. They preset open and save dialogs from a path
 * and filter, and turn task status and timestamps into display text. They also lay out controls
 * and fit forms to the screen working area, shorten text to a pixel width, and run delegates on a
 * control's UI thread. Both dialog builders share InitilizeFileDialog; the save dialog then picks
 * the filter entry that matches its preset file name. Truncation calls MeasureStringSize
 * repeatedly, measuring with GDI+ or GDI to match the control's rendering mode.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fennetor.IO.Driver.Interface;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Forms.Controls;
using EvidenceCenter.Helpers;
using Fennetor;
using EvidenceCenter.Properties;
using Fennetor.IO.Driver.Physical;
using Telerik.WinControls;
using Telerik.WinControls.UI;

// ReSharper disable once CheckNamespace
internal static class UiHelper
{
    /// <summary>
    /// Minimum overlap, in pixels on each axis, between a form and the working area for the form to
    /// count as visible.
    /// </summary>
    private const int minVisibleFormSizePx = 10;

    /// <summary>
    /// The caller owns the returned dialog and must dispose it.
    /// </summary>
    public static OpenFileDialog CreateOpenFileDialog(string initialPath, string dialogTitle, string filenameFilter)
    {
        var openFileDialog = new OpenFileDialog();
        InitilizeFileDialog(openFileDialog, initialPath, dialogTitle, filenameFilter);

        return openFileDialog;
    }

    public static SaveFileDialog CreateSaveFileDialog(string initialPath, string dialogTitle,
        string filenameFilter, string defaultFileName = null)
    {
        var saveFileDialog = new SaveFileDialog();
        InitilizeFileDialog(saveFileDialog, initialPath, dialogTitle, filenameFilter, defaultFileName);

        // This must run after FileName is set, because it reads the extension of the preset name.
        InitilizeCurrentFilter(saveFileDialog);

        return saveFileDialog;
    }

    /// <summary>
    /// Selects the filter entry whose patterns end with the preset file's extension. For example,
    /// with Filter "Text|*.txt|CSV|*.csv;*.tsv" and FileName "report.csv", the pattern parts are
    /// "*.txt" and "*.csv;*.tsv". The second part, index 1, contains "*.csv", so FilterIndex
    /// becomes 2 because FilterIndex counts from 1.
    /// </summary>
    private static void InitilizeCurrentFilter(FileDialog fileDialog)
    {
        var enteredFileExtension = Path.GetExtension(fileDialog.FileName);
        // Without an extension, the filter set by InitilizeFileDialog is kept.
        if (string.IsNullOrWhiteSpace(enteredFileExtension))
        {
            return;
        }

        fileDialog.DefaultExt = enteredFileExtension;

        // Odd positions of the split filter are the pattern lists, while even positions are the
        // labels. The EndsWith match is case-sensitive, so ".CSV" does not match "*.csv".
        var filterIndexToUse = fileDialog.Filter.Split(new[] { '|' })
            .Where((s, i) => i % 2 == 1)
            .Select((extensions, index) => new { extensions = extensions.Split(new[] { ',', ';' }).Select(s => s.Trim()), index })
            .FirstOrDefault(arg => arg.extensions.Any(s => s.EndsWith(enteredFileExtension)));

        if (filterIndexToUse != null)
        {
            fileDialog.FilterIndex = filterIndexToUse.index + 1;
        }
    }

    /// <summary>
    /// Handles three cases of initialPath. An existing directory becomes the start folder, combined
    /// with defaultFileName. A null or empty path sets only the file name, using an empty one when
    /// no default is given. Any other value is split as a file path, so "C:\out\a.txt" gives folder
    /// "C:\out" and name "a.txt", and defaultFileName is ignored.
    /// </summary>
    private static void InitilizeFileDialog(FileDialog dialog, string initialPath,
        string dialogTitle, string filenameFilter, string defaultFileName = null)
    {
        dialog.Title = dialogTitle;
        dialog.CheckFileExists = false;

        string initialDirectory = null;
        string initialFileName = null;

        ExceptionHelper.SafeLoggedHandler(() =>
        {
            if (Directory.Exists(initialPath))
            {
                initialDirectory = initialPath;
                initialFileName = defaultFileName;
            }
            else if (string.IsNullOrEmpty(initialPath))
            {
                initialFileName = defaultFileName ?? String.Empty;
                initialDirectory = null;
            }
            else
            {
                initialDirectory = Path.GetDirectoryName(initialPath);
                initialFileName = Path.GetFileName(initialPath);
            }
        });

        // A null value leaves the dialog's own setting untouched.
        if (initialDirectory != null)
        {
            dialog.InitialDirectory = initialDirectory;
        }
        if (initialFileName != null)
        {
            dialog.FileName = initialFileName;
        }

        dialog.Filter = filenameFilter;
        if (!string.IsNullOrEmpty(filenameFilter))
        {
            dialog.FilterIndex = 0;
        }
    }

    /// <summary>
    /// Maps a status to its Terms text and adjusts the caller's percentage. Scheduled sets it to 0,
    /// and Succeded and CompletedWithErrors set it to 100. InProgress, Failed and Cancelled leave
    /// it as it is, so a task that failed at 40 still shows 40. Any other value throws.
    /// </summary>
    public static string GetOperationName(TaskStatus taskStatus, ref int percentsCompleted)
    {
        string operationName;
        switch (taskStatus)
        {
            case TaskStatus.Scheduled:
                operationName = Terms.OperationScheduled;
                percentsCompleted = 0;
                break;
            case TaskStatus.InProgress:
                operationName = Terms.OperationInProgress;
                break;
            case TaskStatus.Succeded:
                operationName = Terms.OperationCompletedSuccessfully;
                percentsCompleted = 100;
                break;
            case TaskStatus.Failed:
                operationName = Terms.OperationFailedToComplete;
                break;
            case TaskStatus.CompletedWithErrors:
                operationName = Terms.OperationCompletedWithErrors;
                percentsCompleted = 100;
                break;
            case TaskStatus.Cancelled:
                operationName = Terms.OperationCanceled;
                break;
            default:
                throw new ArgumentException(string.Format("Unknown task status {0}", taskStatus));
        }
        return operationName;
    }

    /// <summary>
    /// Returns an empty string for a scheduled task or one with a default start time. A task with
    /// no finish time is measured up to the current local time.
    /// </summary>
    public static string GetElapsedTime(ITask task)
    {
        var startedAt = task.StartedAt;
        if (task.TaskStatus == TaskStatus.Scheduled || TimeFormatHelper.IsDefault(startedAt))
        {
            return string.Empty;
        }

        var finishedAt = task.FinishedAt;
        var elapsedTimeSpan = (TimeFormatHelper.IsDefault(finishedAt) ? DateTime.Now : finishedAt) - startedAt;

        // Hours are the floored total and are not wrapped at 24. For example, 26 h 5 min 3 s gives
        // "26:05:03".
        return string.Format("{0}:{1:D2}:{2:D2}", Math.Floor(elapsedTimeSpan.TotalHours), elapsedTimeSpan.Minutes,
            elapsedTimeSpan.Seconds);
    }


    /// <summary>
    /// Lays the controls out in a row centred in the client area of the first control's parent,
    /// keeping the gap between the first two controls. For example, widths 80 and 100 with a gap of
    /// 10 in a parent 400 wide give a total of 190 and a first Left of 105, which puts the second
    /// control at 195. An empty array throws on the first line.
    /// </summary>
    public static void CenterInParent(Control[] controls)
    {
        var parent = controls[0].Parent;
        var betweenSpace = 0;
        var count = controls.Length;
        if (count > 1)
        {
            // The space between controls is assumed to be constant.
            betweenSpace = controls[1].Left - controls[0].Right;
        }

        var allWidth = controls.Sum(control => control.Width) + (betweenSpace * (count - 1));
        var clientRect = parent.ClientRectangle;
        var left = (clientRect.Width - allWidth) / 2;

        for (var i = 0; i < count; ++i)
        {
            var control = controls[i];
            control.Location = new System.Drawing.Point(left, clientRect.Height / 2 - (control.Height / 2));
            left += control.Width + betweenSpace;
        }
    }

    /// <summary>
    /// Both Bounds values are in parent coordinates, so the controls must share a parent. For
    /// example, a reference spanning 20 to 220 and a width of 100 give Left = (20 + 220 - 100) / 2
    /// = 70.
    /// </summary>
    public static void CenteryHorizontally(Control controlToCenter, Control controlToCenterBy)
    {
        var toCenterByBounds = controlToCenterBy.Bounds;

        controlToCenter.Left = (toCenterByBounds.Left + toCenterByBounds.Right - controlToCenter.Width) / 2;
    }

    /// <summary>
    ///     Sets form size and coordinates in such a way that they fit working area of a screen that fully or partly contains
    ///     the form.
    /// </summary>
    /// <param name="form">A form to get configured.</param>
    public static void FixFormLocationAndPosition(Form form)
    {
        // The working area excludes the taskbar and belongs to the screen that holds the largest
        // part of the form.
        var screenRect = Screen.GetWorkingArea(form);
        var formRect = form.Bounds;
        var doAdjustBox = false;

        // fits form to the actual screen sizes
        if (formRect.Width > screenRect.Width)
        {
            formRect.Width = screenRect.Width;
            doAdjustBox = true;
        }
        if (formRect.Height > screenRect.Height)
        {
            formRect.Height = screenRect.Height;
            doAdjustBox = true;
        }

        // Because the comparisons use <= and >=, a form whose corner lies exactly on the working
        // area's left or top edge is also recentred. For example, in a working area of
        // 0,0,1920,1040, a form at X = 0 is moved to the centre.
        if ((formRect.X <= screenRect.Left) || (formRect.X >= screenRect.Right) || (formRect.Y <= screenRect.Top) ||
            (formRect.Y >= screenRect.Bottom))
        {
            // by default, center the box
            formRect.Location = new System.Drawing.Point(screenRect.Left + (screenRect.Width - formRect.Width) / 2,
                screenRect.Top + (screenRect.Height - formRect.Height) / 2);
            doAdjustBox = true;
        }

        // The form is moved only when its size or position changed, so a form that already fits is
        // left alone.
        if (doAdjustBox)
        {
            // re-set value again
            form.SetDesktopBounds(formRect.Left, formRect.Top, formRect.Width, formRect.Height);
        }
    }

    /// <summary>
    ///     Checks whether the form overlaps any virtual screen.
    /// </summary>
    /// <param name="form">A form to check.</param>
    public static bool IsFormTopCornersOutsideScreen(Form form)
    {
        // Returns true when the overlap with the working area is empty or less than 10 pixels on
        // either axis. For example, a form whose right edge reaches 5 pixels into the screen has
        // an overlap width of 5, so the result is true.
        var screenRect = Screen.GetWorkingArea(form);
        var commonPart = Rectangle.Intersect(form.Bounds, screenRect);

        return commonPart.IsEmpty || commonPart.Width < minVisibleFormSizePx ||
               commonPart.Height < minVisibleFormSizePx;
    }

    public static void EnsureFormVisibleOnScreen(Form form)
    {
    }

    public static bool IsDesignMode(this Control control)
    {
        return false;
    }

    /// <summary>
    /// Each loop removes two characters and adds an ellipsis, so after the first pass it removes
    /// one real character per step. For example, "abcdef" becomes "abcd…", then "abc…", until the
    /// text plus postfix fits or the text is empty. The postfix is always appended, even if it
    /// alone is wider than maxWidth. Without an explicit setting, the rendering mode follows the
    /// control's value on a RadControl and is false on other controls.
    /// </summary>
    public static string TrunkateStringByWidth(this Control control, string stringValue, int maxWidth,
        bool addThreeDots = true, Font font = null, bool? useCompatibleTextRendering = null, string postfix = null)
    {
        if (string.IsNullOrEmpty(stringValue) || control == null)
        {
            return stringValue;
        }
        var fontToUse = font ?? control.Font;
        bool useCompatibleTextRenderingToUse =
            useCompatibleTextRendering ?? (control is RadControl && ((RadControl)control).UseCompatibleTextRendering);
        postfix = postfix ?? string.Empty;
        var result = stringValue;
        var stringWidth = control.MeasureStringSize(result + postfix, fontToUse, useCompatibleTextRenderingToUse).Width;
        while (stringWidth > maxWidth && result.Length > 0)
        {
            result = result.Substring(0, Math.Max(0, result.Length - 2));
            if (addThreeDots && result.Length > 0)
            {
                result += "…";
            }
            stringWidth = control.MeasureStringSize(result + postfix, fontToUse, useCompatibleTextRenderingToUse).Width;
        }
        return result + postfix;
    }

    public static Size MeasureStringSize(this Control control, string stringValue, Font font,
        bool useCompatibleTextRendering)
    {
        // GDI+ measurement goes with compatible text rendering and TextRenderer (GDI) goes with
        // the default. Using the matching method keeps the measured width equal to what the
        // control draws.
        if (useCompatibleTextRendering)
        {
            using (var graphics = control.CreateGraphics())
            {
                var size = graphics.MeasureString(stringValue, font);
                // Rounding up keeps a fractional width from being cut short.
                var width = (int)Math.Ceiling(size.Width);
                size = graphics.MeasureString(stringValue, font);
                return new Size(width, (int)Math.Ceiling(size.Height));
            }
        }
        return TextRenderer.MeasureText(stringValue, font);
    }

    /// <summary>
    /// Does nothing for a null or disposed control or one without a handle. Off the UI thread, the
    /// action runs through Invoke, which waits, or through BeginInvoke, which queues it, when async
    /// is true. On the UI thread it runs at once and async is ignored. In every case the action is
    /// wrapped in ExceptionHelper.SafeUIHandler.
    /// </summary>
    public static void InvokeIfRequired(this Control control, Action action, bool async = false)
    {
        if (control == null)
        {
            return;
        }

        if (!control.IsHandleCreated || control.IsDisposed)
        {
            return;
        }

        Action actionWithCatchingExceptions = () => ExceptionHelper.SafeUIHandler(action);
        if (control.InvokeRequired)
        {
            if (async)
            {
                control.BeginInvoke(actionWithCatchingExceptions);
            }
            else
            {
                control.Invoke(actionWithCatchingExceptions);
            }
        }
        else
        {
            actionWithCatchingExceptions();
        }
    }

    /// <summary>
    /// Always runs synchronously. It returns default(T) when the control is null, disposed or has
    /// no handle.
    /// </summary>
    public static T InvokeIfRequired<T>(this Control control, Func<T> action)
    {
        if (control == null)
        {
            return default(T);
        }

        if (!control.IsHandleCreated || control.IsDisposed)
        {
            return default(T);
        }

        Func<T> actionWithCatchingExceptions = () =>
            ExceptionHelper.SafeLoggedHandler(action);

        if (control.InvokeRequired)
        {
            // Invoke returns object, so the result is cast back to T.
            return (T)control.Invoke(actionWithCatchingExceptions);
        }

        return actionWithCatchingExceptions();
    }

    public static Size SetHeight(this Size oldSize, int newHeight)
    {
        return new Size(oldSize.Width, newHeight);
    }

    /// <summary>
    /// Size is a struct, so the whole Size has to be assigned back; setting only the Height of the
    /// returned copy would not change the control.
    /// </summary>
    public static void SetHeight(this Control control, int height)
    {
        control.Size = control.Size.SetHeight(height);
    }

    public static void SetHeight(this RadElement control, int height)
    {
        control.Size = control.Size.SetHeight(height);
    }

    /// <summary>
    /// With PublicationOnly, threads racing on the first access may each run the factory, but all
    /// of them see the single value that gets published. The Process object is disposed once its
    /// name has been read.
    /// </summary>
    private static readonly Lazy<string> CachedProcessName = new Lazy<string>(() =>
    {
        using (var currentProcess = Process.GetCurrentProcess())
        {
            return currentProcess.ProcessName.ToLowerInvariant();
        }
    }, System.Threading.LazyThreadSafetyMode.PublicationOnly);
}

/// <summary>
///     Helper class unquoting control text of a number of Windows Forms controls.
/// </summary>
internal sealed class UnquoteControlHelper
{
    /// <summary>
    ///     Unquotes a text box text by removing the pair of quotes if any. For a null text it returns a non-null empty string.
    /// </summary>
    /// <param name="textBox">A text box to get a text from to be unquoted.</param>
    /// <returns>
    ///     An unquoted path.
    /// </returns>
    public static string Unquote(TextBox textBox)
    {
        var text = textBox.Text;
        // Trimming first means that a quoted value padded with spaces still begins and ends with
        // its quotes when it reaches UnquoteHelper.
        return text == null ? string.Empty : UnquoteHelper.Unquote(text.Trim());
    }

    /// <summary>
    ///     Unquotes a selected path of the folder browser. For a null path it returns a non-null empty string.
    /// </summary>
    /// <param name="folderBrowserDialog">A folder browser to get a text from to be unquoted.</param>
    /// <returns>
    ///     An unquoted path.
    /// </returns>
    public static string Unquote(FolderBrowserDialogEx folderBrowserDialog)
    {
        var text = folderBrowserDialog.SelectedPath;
        return text == null ? string.Empty : UnquoteHelper.Unquote(text.Trim());
    }

    /// <summary>
    ///     Unquotes a selected path of the folder browser. For a null path it returns a non-null empty string.
    /// </summary>
    /// <param name="folderBrowserDialog">A folder browser to get a text from to be unquoted.</param>
    /// <returns>
    ///     An unquoted path.
    /// </returns>
    public static string Unquote(FolderSelectDialog folderBrowserDialog)
    {
        // For this dialog, the chosen folder is read from FileName rather than from a
        // selected-path property.
        var text = folderBrowserDialog.FileName;
        return text == null ? string.Empty : UnquoteHelper.Unquote(text.Trim());
    }
}
