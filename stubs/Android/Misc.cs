// Stand-in for the rest of the Android API that the app uses: logcat, URIs, connectivity (this
// machine's own), Bundle, resource ids and Java interop attributes.
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// The app's ids are final here, so there is nothing to update.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android.Util
{
    /// <summary>
    /// Writes logcat-style lines to standard error.
    /// </summary>
    public static class Log
    {
        public static void Debug(string tag, string msg)
        {
            Console.Error.WriteLine("D/" + tag + "(" + Environment.ProcessId.ToString().PadLeft(5) + "): " + msg);
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uri;

        Uri(string uri)
        {
            this.uri = uri;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public string SchemeSpecificPart { get { return uri.Substring(uri.IndexOf(':') + 1); } }

        public override string ToString()
        {
            return uri;
        }
    }

    /// <summary>
    /// This machine's network: active while an interface other than loopback is up.
    /// </summary>
    public class ConnectivityManager
    {
        public NetworkInfo ActiveNetworkInfo
        {
            get
            {
                var active = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                    n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up);
                return active == null ? null : new NetworkInfo(active);
            }
        }
    }

    public class NetworkInfo
    {
        readonly NetworkInterface networkInterface;

        internal NetworkInfo(NetworkInterface networkInterface)
        {
            this.networkInterface = networkInterface;
        }

        public bool IsConnected { get { return networkInterface.OperationalStatus == OperationalStatus.Up; } }
    }
}

namespace Java.Interop
{
    /// <summary>
    /// Makes a method callable by name from Java, as a layout's android:onClick needs.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ExportAttribute : Attribute { }
}

namespace Java.Util
{
    /// <summary>
    /// The app's files import Java.Util without using it; this class only makes the namespace exist.
    /// </summary>
    static class NamespaceMarker { }
}
