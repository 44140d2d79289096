// ApplicationClient.exe (this part's Program class, built as a project of its own) uses the main
// assembly's internal types.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ApplicationClient")]
