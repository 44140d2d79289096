/*
 * Records where an artifact's data came from: a database file with an optional byte range, plus
 * detail for one origin kind. The kind-specific constructors (SQLite row and table, registry key
 * path, carver profile, OLE container name) set Type through the private constructor and then fill
 * their own fields. ArtifactPath is found on first read and kept: first an explicitly set path,
 * then the file's own path, then a path built from the data profile.
 */
using System;

namespace EvidenceCenter.Base.ArtifactPathes
{
	public class ArtifactOrigin : IBinaryData
	{
		public IDbFile DbFile { get; private set; }
		public long Offset { get; set; }
		public long Length { get; set; }

		// set in SQLite parsing methods
		public OriginType Type { get; private set; }
		public SQLiteOrigin SQLiteType { get; private set; } 
		public string SQLiteTableName { get; private set; } 
		public long SQLiteRowId { get; private set; }

		// set in Plist property reader methods
		public string PlistKeyPath { get; set; }

		public string RegistryKeyPath { get; private set; } 
		ArtifactPath artifactPath;
		public ArtifactPath ArtifactPath {
			get
			{
				// The lookup runs inside GetArtifactPathSafe. A non-null result is stored in the
				// field, so later reads skip the work. A null result is not stored and is looked
				// up again on the next read.
				return ArtifactPath.GetArtifactPathSafe(() =>
				{
					if (this.artifactPath != null)
						return this.artifactPath;

					if (DbFile != null)
						return this.artifactPath = DbFile.ArtifactPath;

					if (DataProfile != null)
						return artifactPath = ArtifactPathConstructor.ConstructPath((IProfile)DataProfile);

					return null;
				});
			}
			set
			{
				artifactPath = value;
			}
		}
		public IDeviceKeyAbstraction DataProfile { get; private set; }
		public string ContainerName { get; private set; }

		/// <summary>
		/// Offset and Length default to -1L when the caller gives no range.
		/// </summary>
		public ArtifactOrigin(IDbFile dbFile, long offset = -1L, long length = -1L, OriginType type = OriginType.General)
			: this(type, offset, length)
		{
			this.DbFile = dbFile;
		}

		internal ArtifactOrigin(IDbFile dbFile, long sqLiteRowId, SQLiteOrigin sqLiteType, string sqLiteTableName, long offset, long length)
			: this(dbFile, offset, length, OriginType.SQLite)
		{
			this.SQLiteRowId = sqLiteRowId;
			this.SQLiteTableName = sqLiteTableName;
			this.SQLiteType = sqLiteType;
		}

		internal ArtifactOrigin(IDbFile dbFile, string registryKey, long offset, long length)
			: this(dbFile, offset, length, OriginType.Registry)
		{
			this.RegistryKeyPath = registryKey;
		}

		/// <summary>
		/// No DbFile is set here, so ArtifactPath comes from the DataProfile branch.
		/// </summary>
		internal ArtifactOrigin(IDeviceKeyAbstraction dataProfile, long offset, long length)
			: this(OriginType.CarverDevice, offset, length)
		{
			this.DataProfile = dataProfile;
		}

		/// <summary>
		/// OLE origins always carry Offset and Length of -1.
		/// </summary>
		internal ArtifactOrigin(IDbFile oleFile, string containerName)
			: this(oleFile, -1, -1, OriginType.OleItem)
		{
			this.ContainerName = containerName;
		}

		private ArtifactOrigin(OriginType type, long offset, long length)
		{
			this.Type = type;
			this.Offset = offset;
			this.Length = length;
		}
	}
}
