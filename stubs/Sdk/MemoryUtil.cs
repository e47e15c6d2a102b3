// Stand-in for the Android bridge MemoryUtil (a device): the native loading view, which here is a
// line in the log, and the device's memory and network facts, read from this machine.
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;

public class MemoryUtil
{
    public static void showLoading(string title, string message, bool cancelable)
    {
        UnityEngine.Debug.Log("Loading view: " + message);
    }

    public static void setLoadingMessage(string message)
    {
        UnityEngine.Debug.Log("Loading view: " + message);
    }

    public static void hideLoading()
    {
        UnityEngine.Debug.Log("Loading view closed");
    }

    // In kilobytes, as Android's ActivityManager.MemoryInfo gives them.
    public static long getSystemFreeMemory()
    {
        return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1024;
    }

    public static long getProcessPSS()
    {
        return Process.GetCurrentProcess().WorkingSet64 / 1024;
    }

    public static string getMacAddress()
    {
        NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        return nic == null ? string.Empty : nic.GetPhysicalAddress().ToString();
    }
}
