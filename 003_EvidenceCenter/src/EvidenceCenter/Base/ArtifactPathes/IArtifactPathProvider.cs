/*
 * Lets a keyed item say where its artifact came from, as a settable ArtifactPath object and a
 * read-only full-name string.
 */
namespace EvidenceCenter.Base.ArtifactPathes
{
  using System.Diagnostics.CodeAnalysis;
  using Fennetor.IO.Driver.Interface;
  using EvidenceCenter.Base.Db;

  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
  [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
  public interface IArtifactPathProvider : IKeyAbstraction
	{
    ArtifactPath ArtifactPath { get; set; }

    /// <summary>
    /// Read-only text form of the artifact path, exposed beside the ArtifactPath object.
    /// </summary>
    string ArtifactPathFullName { get; }
  }
}
