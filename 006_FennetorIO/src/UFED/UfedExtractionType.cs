/*
 * Kind of extraction: logical (1), physical (2) or unknown (0xFF).
 */
namespace Fennetor.IO.UFED
{
	public enum UfedExtractionType
	{
		Logical = 0x1,
		Physical = 0x2,
		Unknown = 0xFF
	}
}
