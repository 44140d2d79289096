using System;
using System.Windows.Forms;

/// <summary>
/// Folder picker with an edit box for the path. On this platform it is the standard folder
/// browser; ShowEditBox and ShowFullPathInEditBox are kept for callers but change nothing.
/// </summary>
public sealed class FolderBrowserDialogEx : IDisposable
{
    private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

    public string Description
    {
        get { return dialog.Description; }
        set { dialog.Description = value; }
    }

    public bool ShowNewFolderButton
    {
        get { return dialog.ShowNewFolderButton; }
        set { dialog.ShowNewFolderButton = value; }
    }

    public bool ShowEditBox { get; set; }

    public bool ShowFullPathInEditBox { get; set; }

    public string SelectedPath
    {
        get { return dialog.SelectedPath; }
        set { dialog.SelectedPath = value; }
    }

    public Environment.SpecialFolder RootFolder
    {
        get { return dialog.RootFolder; }
        set { dialog.RootFolder = value; }
    }

    public DialogResult ShowDialog()
    {
        return dialog.ShowDialog();
    }

    public DialogResult ShowDialog(IWin32Window owner)
    {
        return dialog.ShowDialog(owner);
    }

    public void Dispose()
    {
        dialog.Dispose();
    }
}

/// <summary>
/// Folder picker styled as a file dialog: Title, InitialDirectory and the chosen folder in
/// FileName. On this platform it is the standard folder browser.
/// </summary>
public sealed class FolderSelectDialog : IDisposable
{
    private readonly FolderBrowserDialog dialog = new FolderBrowserDialog { ShowNewFolderButton = true };

    public string Title { get; set; }

    public string InitialDirectory { get; set; }

    /// <summary>
    /// The chosen folder after ShowDialog returns OK.
    /// </summary>
    public string FileName { get; private set; }

    public DialogResult ShowDialog(IWin32Window owner)
    {
        dialog.Description = Title;
        dialog.SelectedPath = InitialDirectory;
        var result = dialog.ShowDialog(owner);
        if (result == DialogResult.OK)
            FileName = dialog.SelectedPath;
        return result;
    }

    public void Dispose()
    {
        dialog.Dispose();
    }
}
