// Stand-in for Be.Windows.Forms.IByteProvider of the HexBox control library: the source of the
// bytes a hex view shows. The tree only stores one in SQLiteItem.ByteProvider and calls none of
// its members.
namespace Be.Windows.Forms
{
	/// <summary>
	/// Source of the bytes shown by a hex view.
	/// </summary>
	public interface IByteProvider
	{
	}
}
