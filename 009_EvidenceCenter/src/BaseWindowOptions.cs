using System;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace

/// <summary>
///     Basic window options contains a window position and size.
/// </summary>
public class BaseWindowOptions : BaseOptions
{
    public int X;
    public int Y;
    public int Width;
    public int Height;
    public bool Maximized;

    public BaseWindowOptions()
    {
    }

    public BaseWindowOptions(bool isDefault) : base(isDefault)
    {
    }
    private static int FixPos(int pos)
    {
        // Negative coordinates are clamped to 0, which also pulls windows on monitors left of or
        // above the primary screen back to the primary screen.
        return Math.Max(pos, 0);
    }
    private void FixPos()
    {
        X = FixPos(X);
        Y = FixPos(Y);
    }

    /// <summary>
    ///     Copy the settings from the options to current window position.
    /// </summary>
    /// <param name="source">The specified options.</param>
    public void CopyWindowSettings(BaseWindowOptions source)
    {
        CopyWindowOptions(source, this);
    }

    /// <summary>
    ///     Saves the window position in the specified options.
    /// </summary>
    /// <param name="form">A window to save</param>
    public void CopyWindowSettings(Form form)
    {
        X = FixPos(form.Left);
        Y = FixPos(form.Top);
        Width = form.Width;
        Height = form.Height;
        // Left, Top, Width and Height hold the current bounds; when the form is maximized, these
        // are the maximized bounds, not the restore bounds.
        Maximized = form.WindowState == FormWindowState.Maximized;
    }

    /// <summary>
    ///     Copy the settings from the options to the specified options.
    /// </summary>
    /// <param name="from">Options whose settings should be copied.</param>
    /// <param name="to">Options to which the settings should be copied.</param>
    public static void CopyWindowOptions(BaseWindowOptions from, BaseWindowOptions to)
    {
        to.X = from.X;
        to.Y = from.Y;
        to.Width = from.Width;
        to.Height = from.Height;
        to.Maximized = from.Maximized;
    }

    /// <summary>
    ///     Saves the window position in the specified options.
    /// </summary>
    public static BaseWindowOptions CopyWindowSettings(BaseWindowOptions options, Form form)
    {
        if(options == null)
        {
            throw new ArgumentNullException("options");
        }

        options.CopyWindowSettings(form);
        return options;
    }

    /// <summary>
    ///     Restores the window position from the options.
    /// </summary>
    /// <param name="form">A window to restore.</param>
    public void LoadWindowSettings(Form form)
    {
        // fixes position values - only left corner of the form is important
        FixPos();

        // The state must be Normal and the start position Manual before bounds are set; otherwise
        // Windows would apply its own placement.
        form.WindowState = FormWindowState.Normal;
        form.StartPosition = FormStartPosition.Manual;
        form.Left = X;
        form.Top = Y;
        form.Width = Width;
        form.Height = Height;
    }

    /// <summary>
    ///     Restores the window position from the options.
    /// </summary>
    public static void LoadWindowSettings(BaseWindowOptions options, Form form)
    {
        if(options != null)
        {
            options.LoadWindowSettings(form);
        }
    }

    /// <summary>
    ///     Restores the window state from the options.
    /// </summary>
    /// <param name="form">A window to restore.</param>
    public void LoadWindowState(Form form)
    {
        // Call this after LoadWindowSettings so the restored normal bounds become the restore size
        // behind a maximized window.
        form.WindowState = Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
    }

    /// <summary>
    ///     Restores the window state from the options.
    /// </summary>
    public static void LoadWindowState(BaseWindowOptions options, Form form)
    {
        if(options != null)
        {
            options.LoadWindowState(form);
        }
    }
}
