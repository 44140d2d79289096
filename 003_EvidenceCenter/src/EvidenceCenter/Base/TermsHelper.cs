/*
 * Maps an SQLite record origin to its localized display text from the Terms resources.
 */
using System;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Properties;

namespace EvidenceCenter.Base
{
	public static class TermsHelper
	{
		public static String GetOriginString(SQLiteOrigin origin)
		{
			switch (origin)
			{
				case SQLiteOrigin.Ordinal:
					return Terms.OrdinalSQliteRecord;
				case SQLiteOrigin.Freelist:
					return Terms.FreelistSQLiteRecord;
				case SQLiteOrigin.UnallocatedSpace:
					return Terms.UnallocatedSpaceSQLiteRecord;
				case SQLiteOrigin.Wal:
					return Terms.WalSQLiteRecord;
				case SQLiteOrigin.Journal:
					return Terms.JournalSQLiteRecord;
				// Origin values not listed return null, so callers must handle a missing label.
				default:
					return null;
			}
		}
	}
}
