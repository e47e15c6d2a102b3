// Stand-in for the game's iOS native plug-in bridge plugin (a device): the device's MAC address, read
// from this machine's first network card that is not the loopback.
using System.Linq;
using System.Net.NetworkInformation;

public static class plugin
{
    public static string GetMacString()
    {
        NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
    }
}
