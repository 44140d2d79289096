using Fennetor.IO.Server;

namespace ImdiskAgent
{
    /// <summary>
    /// Commands the agent reads from its client, as ImdiskAgentUtils writes them.
    /// </summary>
    internal enum IcaCommandCode : uint
    {
        Mount = ImdiskAgentUtils.MountCommand,
        Unmount = ImdiskAgentUtils.CloseDiskListener,
        StopImdisk = ImdiskAgentUtils.CloseImdiskAgent,
        Ping = ImdiskAgentUtils.Ping
    }

    /// <summary>
    /// Result codes of the agent's replies; the client compares them with ImdiskAgentUtils.MountOK.
    /// </summary>
    internal enum IcaResponseCode
    {
        Error = ImdiskAgentUtils.MountFailed,
        Ok = ImdiskAgentUtils.MountOK
    }
}
