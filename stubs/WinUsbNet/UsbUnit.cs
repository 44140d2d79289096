// Stand-in for the WinUsbNet USB access library (not served by any package feed). It keeps the shape the
// program calls (UsbUnit, UsbRegistryBase, endpoint readers and writers) and carries the bulk transfers of
// each "USB device" over one TCP connection to 127.0.0.1, where a stand-in phone (stubs/AndroidPhone) listens.
//
// Setting: the environment variable WINUSBNET_STANDIN_PORTS lists the ports, separated by ';' or ',', each
// standing for one USB port with a phone behind it (keep them outside 5554-5585, which a running adb server
// scans). Unset or empty means no USB devices.
//
// Link: on connect the device first sends its string descriptors as one UTF-8 line
// "serial\tmanufacturer\tproduct\n"; after that the TCP stream carries the bulk IN and OUT data as is.
// Every device shows one configuration with one interface of class 0xFF, subclass 0x42, protocol 1 (the
// ADB interface) with bulk endpoints 0x81 (IN) and 0x01 (OUT) of 512 bytes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace WinUsbNet
{
    /// <summary>
    /// An opened USB device. Like a WinUSB handle it is exclusive: while it is open, its registry entry
    /// gives no second device.
    /// </summary>
    public class UsbUnit
    {
        /// <summary>
        /// Name of the environment variable that lists the ports of the stand-in devices.
        /// </summary>
        public const string PortsVariable = "WINUSBNET_STANDIN_PORTS";

        private const int MaxPacketSize = 512;
        private const byte InEndpointAddress = 0x81;
        private const byte OutEndpointAddress = 0x01;

        private readonly UsbRegistryBase registry;
        private Socket socket;

        internal UsbUnit(UsbRegistryBase registry, Socket socket, UsbDeviceInfo info)
        {
            this.registry = registry;
            this.socket = socket;
            Info = info;
            var endpoints = new ReadOnlyCollection<EndpointInfo>(new[]
            {
                new EndpointInfo(new UsbEndpointDescriptor(InEndpointAddress, MaxPacketSize)),
                new EndpointInfo(new UsbEndpointDescriptor(OutEndpointAddress, MaxPacketSize))
            });
            var adbInterface = new InterfaceInfo(new UsbInterfaceDescriptor(0xFF, 0x42, 0x01), endpoints);
            Configs = new ReadOnlyCollection<UsbConfigInfo>(new[] { new UsbConfigInfo(new ReadOnlyCollection<InterfaceInfo>(new[] { adbInterface })) });
        }

        /// <summary>
        /// One entry per configured port; whether a phone is plugged in there shows when the device is opened.
        /// </summary>
        public static IEnumerable<UsbRegistryBase> AllDevices
        {
            get
            {
                var setting = Environment.GetEnvironmentVariable(PortsVariable) ?? string.Empty;
                foreach (var part in setting.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (int.TryParse(part.Trim(), out var port) && port > 0 && port < 65536)
                        yield return UsbRegistryBase.ForPort(port);
                }
            }
        }

        /// <summary>String descriptors read when the device was opened.</summary>
        public UsbDeviceInfo Info { get; }

        public ReadOnlyCollection<UsbConfigInfo> Configs { get; }

        public UsbRegistryBase UsbRegistryInfo => registry;

        internal Socket Socket => socket;

        internal bool IsOpen => socket != null;

        public EndpointReader OpenEndpointReader(ReadUsbEndpointId readEndpointId, int readBufferSize)
        {
            if ((byte)readEndpointId != InEndpointAddress)
                throw new ArgumentException($"No IN endpoint 0x{(byte)readEndpointId:X2}", nameof(readEndpointId));
            return new EndpointReader(this, readBufferSize);
        }

        public EndpointWriter OpenEndpointWriter(WriteUsbEndpointId writeEndpointId)
        {
            if ((byte)writeEndpointId != OutEndpointAddress)
                throw new ArgumentException($"No OUT endpoint 0x{(byte)writeEndpointId:X2}", nameof(writeEndpointId));
            return new EndpointWriter(this);
        }

        /// <summary>
        /// Releases the device; the phone sees the link drop and the registry entry can be opened again.
        /// </summary>
        public bool Close()
        {
            var s = socket;
            if (s == null)
                return false;
            socket = null;
            try { s.Shutdown(SocketShutdown.Both); } catch (SocketException) { } catch (ObjectDisposedException) { }
            s.Close();
            registry.Released(this);
            return true;
        }

        internal static Socket Connect(int port, int timeoutMilliseconds)
        {
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
            try
            {
                var result = socket.BeginConnect(new IPEndPoint(IPAddress.Loopback, port), null, null);
                if (!result.AsyncWaitHandle.WaitOne(timeoutMilliseconds) || !TryEndConnect(socket, result))
                {
                    socket.Close();
                    return null;
                }
                return socket;
            }
            catch (SocketException)
            {
                socket.Close();
                return null;
            }
        }

        private static bool TryEndConnect(Socket socket, IAsyncResult result)
        {
            try
            {
                socket.EndConnect(result);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the descriptor line the device sends first; null if none comes (no phone, or a phone that is
        /// already in use and drops the new link).
        /// </summary>
        internal static UsbDeviceInfo ReadDescriptors(Socket socket, int timeoutMilliseconds)
        {
            var line = new List<byte>();
            var one = new byte[1];
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (true)
            {
                var left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                if (left <= 0 || !socket.Poll(left * 1000, SelectMode.SelectRead))
                    return null;
                if (socket.Receive(one) == 0)
                    return null;
                if (one[0] == (byte)'\n')
                    break;
                line.Add(one[0]);
            }
            var fields = Encoding.UTF8.GetString(line.ToArray()).Split('\t');
            return new UsbDeviceInfo(fields[0], fields.Length > 1 ? fields[1] : string.Empty, fields.Length > 2 ? fields[2] : string.Empty);
        }
    }

    /// <summary>
    /// A device as the system lists it, whether or not it is open.
    /// </summary>
    public class UsbRegistryBase
    {
        private const int ConnectTimeout = 500;
        private const int DescriptorTimeout = 1000;

        private static readonly Dictionary<int, UsbRegistryBase> registries = new Dictionary<int, UsbRegistryBase>();

        private readonly int port;
        private UsbUnit openDevice;

        private UsbRegistryBase(int port)
        {
            this.port = port;
        }

        internal static UsbRegistryBase ForPort(int port)
        {
            lock (registries)
            {
                if (!registries.TryGetValue(port, out var registry))
                    registries[port] = registry = new UsbRegistryBase(port);
                return registry;
            }
        }

        /// <summary>
        /// Opens the device. Gives null while it is open already (in this or another process, as WinUSB
        /// opens are exclusive) and when nothing answers on its port.
        /// </summary>
        public UsbUnit Device
        {
            get
            {
                lock (this)
                {
                    if (openDevice != null)
                        return null;
                    var socket = UsbUnit.Connect(port, ConnectTimeout);
                    if (socket == null)
                        return null;
                    var info = UsbUnit.ReadDescriptors(socket, DescriptorTimeout);
                    if (info == null)
                    {
                        socket.Close();
                        return null;
                    }
                    return openDevice = new UsbUnit(this, socket, info);
                }
            }
        }

        /// <summary>
        /// True while the device is still attached: an open device checks its link, a closed one whether its
        /// port still answers.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                var device = openDevice;
                var socket = device?.Socket;
                if (socket != null)
                {
                    try
                    {
                        // Readable with nothing to read means the far end has gone.
                        return !(socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0);
                    }
                    catch (ObjectDisposedException)
                    {
                        return false;
                    }
                    catch (SocketException)
                    {
                        return false;
                    }
                }
                var probe = UsbUnit.Connect(port, ConnectTimeout);
                if (probe == null)
                    return false;
                probe.Close();
                return true;
            }
        }

        internal void Released(UsbUnit device)
        {
            lock (this)
            {
                if (openDevice == device)
                    openDevice = null;
            }
        }

        public override string ToString() => $"USB stand-in at 127.0.0.1:{port}";
    }

    public class UsbDeviceInfo
    {
        internal UsbDeviceInfo(string serialString, string manufacturerString, string productString)
        {
            SerialString = serialString;
            ManufacturerString = manufacturerString;
            ProductString = productString;
        }

        public string SerialString { get; }
        public string ManufacturerString { get; }
        public string ProductString { get; }
    }

    public class UsbConfigInfo
    {
        internal UsbConfigInfo(ReadOnlyCollection<InterfaceInfo> interfaceInfoList)
        {
            InterfaceInfoList = interfaceInfoList;
        }

        public ReadOnlyCollection<InterfaceInfo> InterfaceInfoList { get; }
    }

    public class InterfaceInfo
    {
        internal InterfaceInfo(UsbInterfaceDescriptor descriptor, ReadOnlyCollection<EndpointInfo> endpointInfoList)
        {
            Descriptor = descriptor;
            EndpointInfoList = endpointInfoList;
        }

        public UsbInterfaceDescriptor Descriptor { get; }
        public ReadOnlyCollection<EndpointInfo> EndpointInfoList { get; }
    }

    public class UsbInterfaceDescriptor
    {
        internal UsbInterfaceDescriptor(byte @class, byte subClass, byte protocol)
        {
            Class = @class;
            SubClass = subClass;
            Protocol = protocol;
        }

        public byte Class { get; }
        public byte SubClass { get; }
        public byte Protocol { get; }
    }

    public class EndpointInfo
    {
        internal EndpointInfo(UsbEndpointDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public UsbEndpointDescriptor Descriptor { get; }
    }

    public class UsbEndpointDescriptor
    {
        internal UsbEndpointDescriptor(byte endpointId, short maxPacketSize)
        {
            EndpointID = endpointId;
            MaxPacketSize = maxPacketSize;
        }

        /// <summary>Endpoint address; bit 7 set means IN.</summary>
        public byte EndpointID { get; }
        public short MaxPacketSize { get; }
    }

    public enum ReadUsbEndpointId : byte
    {
        Ep01 = 0x81
    }

    public enum WriteUsbEndpointId : byte
    {
        Ep01 = 0x01
    }

    /// <summary>Result of a transfer.</summary>
    public enum ErrorCode
    {
        None = 0,
        IoTimedOut,
        DeviceNotFound
    }
}
