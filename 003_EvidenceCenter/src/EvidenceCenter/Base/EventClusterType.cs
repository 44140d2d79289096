/*
 * Groups of related system events, such as clock changes, media connection, startup and shutdown,
 * logon and logout, installs, remote access, sleep, network connections and DHCP.
 */
namespace EvidenceCenter.Base
{
    public enum EventClusterType
    {
        NotDefined = 0,
        TranslationSystemClock,
        ConnectMedia,
        StartupShutdown,
        LogonLogout,
        InstallUninstall,
        RemoteAccess,
        HibernationOrSleepMode,
        WifiConnection,
        LanConnection,
        Dhcp,
    }
}
