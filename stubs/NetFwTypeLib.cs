// Stand-in for NetFwTypeLib, the Windows Firewall COM interop assembly, which exists only on
// Windows. Declarations only: the types the firewall dialog names, with the members it calls.
// Nothing here implements them; on Windows the COM firewall manager does.
using System.Collections;

namespace NetFwTypeLib
{
    public enum NET_FW_SCOPE_
    {
        NET_FW_SCOPE_ALL = 0,
        NET_FW_SCOPE_LOCAL_SUBNET = 1,
        NET_FW_SCOPE_CUSTOM = 2
    }

    public enum NET_FW_IP_VERSION_
    {
        NET_FW_IP_VERSION_V4 = 0,
        NET_FW_IP_VERSION_V6 = 1,
        NET_FW_IP_VERSION_ANY = 2
    }

    public interface INetFwAuthorizedApplication
    {
        string Name { get; }
        string ProcessImageFileName { get; }
        NET_FW_IP_VERSION_ IpVersion { get; }
        string RemoteAddresses { get; }
    }

    public interface INetFwAuthorizedApplications : IEnumerable
    {
        int Count { get; }
    }

    public interface INetFwProfile
    {
        INetFwAuthorizedApplications AuthorizedApplications { get; }
    }

    public interface INetFwPolicy
    {
        INetFwProfile CurrentProfile { get; }
    }

    public interface INetFwMgr
    {
        INetFwPolicy LocalPolicy { get; }
    }
}
