namespace EvidenceCenter.Base.Db
{
    /// <summary>
    /// Represents a result of database update operation 
    /// </summary>
    public enum DatabaseUpdateCodes
    {
        /// <summary>Result of update operation: database is OK</summary>
        OK,

        /// <summary>Result of update operation: database is not OK</summary>
        Corrupted,

        /// <summary>Database is not OK and can not be updated: newer version of database then app</summary>
        CaseNewerThanApplication,

        /// <summary>Case "DB older than Application, but too old so nothing can be done</summary>
        NotPossibleToUpgrade,

        /// <summary>Case when new instance should be installed</summary>
        NewInstanceInstalled,

        /// <summary>
        /// Always add new codes at the end, because the members are numbered implicitly.
        /// </summary>
        BrokenTrial
    }
}
