// The tests drive the internal EvidenceCenterCommandListener over a channel.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EvidenceCenter.Tests")]
