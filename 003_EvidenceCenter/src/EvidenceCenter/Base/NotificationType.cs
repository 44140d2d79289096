/*
 * Windows notification kinds: badge, tile and toast, numbered from 1.
 */
namespace EvidenceCenter.Base
{
  public enum NotificationType
  {
    BadgeNotification = 1,
    TileNotification = 2,
    ToastNotification = 3,
  }
}
