// The test project reaches the program's internal classes (forms, pages, resources).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EvidenceCenter.Tests")]
