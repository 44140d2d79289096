using System;

namespace Fennetor.IO.Driver.Interface.VSC
{
	/// <summary>
	/// Attributes of a volume shadow copy snapshot
	/// </summary>
	[Flags]
	public enum SnapshotAttributeFlags
	{
		/// <summary>
		/// Zero flag; test it with equality, because HasFlag(EMPTY) is always true.
		/// </summary>
		EMPTY = 0, //* Must not be used for setting attributes. 
		PERSISTENT = (1 << 0), //* The lifetime of this snapshot is persistent across process & machine resets. <include file="svsshdw.idl" path="comments/comment[@id='PERSISTENT']/doc/*"/> 
		NO_AUTORECOVERY = (1 << 1), //* This snapshot has no auto-recovery information stored as a part of its VSS snapshot. 
		CLIENT_ACCESSIBLE = (1 << 2), //* This snapshot can be imported by a client. $private. $reserved 
		NO_AUTO_RELEASE = (1 << 3), //* This snapshot is not to be auto-released when its process terminates. 
		NO_WRITERS = (1 << 4), //* Writers were not included in this snapshot. 
		TRANSPORTABLE = (1 << 5), //* A VM snapshot is transportable. 
		NOT_SURFACED = (1 << 6), //* A snapshot is not directly accessible by an administrator from file explorer UI.
		NOT_TRANSACTED = (1 << 7), //* A snapshot is not accessible for transactional operations through the TxF file system or other APIs.
		/// <summary>
		/// Bits 8 to 15 are not used, so there is a gap after NOT_TRANSACTED.
		/// </summary>
		HARDWARE_ASSISTED = (1 << 16), //* A snapshot perform by a hardware provider. 
		DIFFERENTIAL = (1 << 17), //* A snapshot perform differential snapshot. 
		PLEX = (1 << 18), //* A snapshot that is one of a number of snapshots created in an atomic operation.
		IMPORTED = (1 << 19), //* A snapshot that was imported from a cluster node.
		EXPOSED_LOCALLY = (1 << 20), //* A snapshot that was exposed locally.
		EXPOSED_REMOTELY = (1 << 21), //* A snapshot that was exposed remotely.
		AUTORECOVER = (1 << 22), //* A snapshot that has auto-recovery information.
		ROLLBACK_RECOVERY = (1 << 23), //* A snapshot currently undergoing transaction log rollback.
		DELAYED_POSTSNAPSHOT = (1 << 24), //* OnFreezeComplete callbacks to the requestor indicating the snapshot is taken.
		/// <summary>
		/// Highest defined bit is 25, so all values fit in a signed int.
		/// </summary>
		TXF_RECOVERY = (1 << 25), //* This snapshot has transxational information stored as a part of the VSS snapshot. 
	}
}
