/*
 * Windows version groups from XP onward, with Unknown as the default zero value.
 */
namespace EvidenceCenter.Base
{
  public enum OsVersionEnum
  {
    Unknown,
    WinXpOrWin2K3,
    VistaOrWin7,
    Win8xOrWin2012x,
    Win10
  };
}
