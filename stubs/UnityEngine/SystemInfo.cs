// Stand-in for the Unity engine: SystemInfo, what the device reports about itself.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        /// <summary>A stable id for this machine: the SHA-1 of its name, 40 hex digits.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static string deviceModel
        {
            get { return "Stand-in"; }
        }

        public static string processorType
        {
            get { return RuntimeInformation.ProcessArchitecture + " x " + Environment.ProcessorCount; }
        }

        public static string graphicsDeviceName
        {
            get { return "none"; }
        }

        /// <summary>Video memory in megabytes; there is no GPU here.</summary>
        public static int graphicsMemorySize
        {
            get { return 0; }
        }
    }
}
