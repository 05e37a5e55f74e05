// Stand-in for the wireless I/O modules (a device), for runs and tests on loopback only. It reads
// the modules and the SSIDs they see from a plain text file (modules.txt), answers the UDP search
// and the SSID request on port 57188, and serves Modbus TCP on each module's IP, port 502,
// keeping what is written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ModuleSimulator
{
    public class Module
    {
        public string Name, Alias, Lock, Dhcp, IP, Mask, Gateway, Mac, NetId;
        // Lock the module while reading or changing these from another thread.
        public readonly Dictionary<int, bool> Coils = new Dictionary<int, bool>();
        public readonly Dictionary<int, bool> DiscreteInputs = new Dictionary<int, bool>();
        public readonly Dictionary<int, ushort> Holding = new Dictionary<int, ushort>();
        public readonly Dictionary<int, ushort> InputRegisters = new Dictionary<int, ushort>();

        public string SearchReply()
        {
            return "LANNOTRA7188E,80,NAME=" + Name + ",ALIAS=" + Alias + ",LOCK=" + Lock + ",DHCP=" + Dhcp +
                   ",IP=" + IP + ",MASK=" + Mask + ",GATEWAY=" + Gateway + ",MAC=" + Mac + ",MBID=" + NetId + "\r\n";
        }

        /// <summary>Holding 0x200-0x214 from the module's own settings: SSID (the name, 20 bytes,
        /// first byte high), IP, mask and gateway with the last octet first, MAC, Net ID, DHCP.
        /// Holding 0x220-0x223, the pair block, starts empty.</summary>
        public void FillNetworkBlock()
        {
            byte[] ssid = new byte[20];
            Encoding.ASCII.GetBytes(Name).CopyTo(ssid, 0);
            for (int i = 0; i < 10; i++)
                Holding[0x200 + i] = (ushort)(ssid[2 * i] << 8 | ssid[2 * i + 1]);
            SetBytes(0x20A, IPAddress.Parse(IP).GetAddressBytes().Reverse());
            SetBytes(0x20C, IPAddress.Parse(Mask).GetAddressBytes().Reverse());
            SetBytes(0x20E, IPAddress.Parse(Gateway).GetAddressBytes().Reverse());
            SetBytes(0x210, Mac.Split(':').Select(b => byte.Parse(b, NumberStyles.HexNumber)));
            Holding[0x213] = byte.Parse(NetId);
            Holding[0x214] = byte.Parse(Dhcp);
            for (int a = 0x220; a <= 0x223; a++)
                Holding[a] = 0;
        }

        void SetBytes(int address, IEnumerable<byte> bytes)
        {
            byte[] b = bytes.ToArray();
            for (int i = 0; i < b.Length; i += 2)
                Holding[address + i / 2] = (ushort)(b[i] << 8 | b[i + 1]);
        }

        /// <summary>Coil 10+n cleared high-speed counter n (input 50+2n), coil 20+n low-speed counter n
        /// (input 70+2n). The coil falls back to 0.</summary>
        void ApplyCoil(int address, bool value)
        {
            Coils[address] = value;
            int counter = address >= 20 && address < 28 ? 70 + 2 * (address - 20) : address >= 10 && address < 18 ? 50 + 2 * (address - 10) : -1;
            if (value && counter >= 0 && InputRegisters.ContainsKey(counter))
            {
                InputRegisters[counter] = 0;
                InputRegisters[counter + 1] = 0;
                Coils[address] = false;
            }
        }

        /// <summary>Answers one Modbus PDU (function code first) with a reply PDU.</summary>
        public byte[] Handle(byte[] pdu)
        {
            byte fc = pdu[0];
            int address = pdu[1] << 8 | pdu[2];
            int count = pdu[3] << 8 | pdu[4];
            lock (this)
            {
                switch (fc)
                {
                    case 1:
                    case 2:
                        {
                            Dictionary<int, bool> bits = fc == 1 ? Coils : DiscreteInputs;
                            if (!Holds(bits, address, count))
                                break;
                            byte[] reply = new byte[2 + (count + 7) / 8];
                            reply[0] = fc;
                            reply[1] = (byte)((count + 7) / 8);
                            for (int i = 0; i < count; i++)
                                if (bits[address + i])
                                    reply[2 + i / 8] |= (byte)(1 << (i % 8));
                            return reply;
                        }
                    case 3:
                    case 4:
                        {
                            Dictionary<int, ushort> registers = fc == 3 ? Holding : InputRegisters;
                            if (!Holds(registers, address, count))
                                break;
                            byte[] reply = new byte[2 + 2 * count];
                            reply[0] = fc;
                            reply[1] = (byte)(2 * count);
                            for (int i = 0; i < count; i++)
                            {
                                reply[2 + 2 * i] = (byte)(registers[address + i] >> 8);
                                reply[3 + 2 * i] = (byte)registers[address + i];
                            }
                            return reply;
                        }
                    case 5:
                        if (!Coils.ContainsKey(address))
                            break;
                        // Any value whose first byte is 0xFF turns the coil on and every other
                        // value turns it off, and the second byte is not read. The Modbus standard
                        // accepts only 0xFF00 and 0x0000 here and answers any other value with
                        // exception 3.
                        ApplyCoil(address, pdu[3] == 0xFF);
                        return pdu.Take(5).ToArray();
                    case 15:
                        if (!Holds(Coils, address, count))
                            break;
                        for (int i = 0; i < count; i++)
                            ApplyCoil(address + i, (pdu[6 + i / 8] >> (i % 8) & 1) == 1);
                        return pdu.Take(5).ToArray();
                    case 16:
                        // The byte count and the frame's length must both fit the register count.
                        if (pdu.Length != 6 + 2 * count || pdu[5] != 2 * count)
                            return new byte[] { (byte)(fc | 0x80), 3 };
                        if (!Holds(Holding, address, count))
                            break;
                        for (int i = 0; i < count; i++)
                            Holding[address + i] = (ushort)(pdu[6 + 2 * i] << 8 | pdu[7 + 2 * i]);
                        return pdu.Take(5).ToArray();
                    default:
                        return new byte[] { (byte)(fc | 0x80), 1 };
                }
            }
            return new byte[] { (byte)(fc | 0x80), 2 };
        }

        static bool Holds<T>(Dictionary<int, T> table, int address, int count)
        {
            // A count below 1 gets exception 2 here. Modbus answers a quantity outside 1-2000 bits
            // or 1-125 registers with exception 3. No upper bound is checked in this code.
            if (count < 1)
                return false;
            for (int i = 0; i < count; i++)
                if (!table.ContainsKey(address + i))
                    return false;
            return true;
        }
    }

    public class Simulator
    {
        public const int SearchPort = 57188;
        public readonly List<Module> Modules = new List<Module>();
        public readonly List<string[]> SSIDs = new List<string[]>();   // name, security, RSSI
        readonly List<Socket> sockets = new List<Socket>();
        volatile bool running;

        public static Simulator Load(string path)
        {
            Simulator sim = new Simulator();
            Module module = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Split('#')[0].Trim();
                if (line.Length == 0)
                    continue;
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                switch (words[0])
                {
                    case "module":
                        Dictionary<string, string> f = words.Skip(1).Select(w => w.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
                        module = new Module
                        {
                            Name = f["NAME"], Alias = f["ALIAS"], Lock = f["LOCK"], Dhcp = f["DHCP"], IP = f["IP"],
                            Mask = f["MASK"], Gateway = f["GATEWAY"], Mac = f["MAC"], NetId = f["MBID"]
                        };
                        module.FillNetworkBlock();
                        sim.Modules.Add(module);
                        break;
                    case "ssid":
                        sim.SSIDs.Add(new[] { words[1], words[2], words[3] });
                        break;
                    default:
                        int address = ParseNumber(words[1]);
                        foreach (string word in words.Skip(2))
                        {
                            string[] repeat = word.Split('*');
                            int value = ParseNumber(repeat[0]), times = repeat.Length > 1 ? ParseNumber(repeat[1]) : 1;
                            for (int i = 0; i < times; i++, address++)
                            {
                                if (words[0] == "coils") module.Coils[address] = value != 0;
                                else if (words[0] == "inputs") module.DiscreteInputs[address] = value != 0;
                                else if (words[0] == "holding") module.Holding[address] = (ushort)value;
                                else if (words[0] == "input") module.InputRegisters[address] = (ushort)value;
                                else throw new FormatException("Unknown line: " + raw);
                            }
                        }
                        break;
                }
            }
            return sim;
        }

        static int ParseNumber(string text)
        {
            return text.StartsWith("0x") ? int.Parse(text.Substring(2), NumberStyles.HexNumber) : int.Parse(text);
        }

        public Module this[string name]
        {
            get { return Modules.First(m => m.Name == name); }
        }

        public void Start()
        {
            running = true;
            Socket search = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            search.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // Bound to the broadcast address, it gets only the broadcast search and nothing else.
            search.Bind(new IPEndPoint(IPAddress.Broadcast, SearchPort));
            sockets.Add(search);
            Run(() => AnswerSearch(search));
            foreach (Module module in Modules)
            {
                Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Bind(new IPEndPoint(IPAddress.Parse(module.IP), 502));
                listener.Listen(8);
                sockets.Add(listener);
                Module m = module;
                Run(() => Accept(listener, m));
            }
        }

        public void Stop()
        {
            running = false;
            lock (sockets)
            {
                foreach (Socket s in sockets)
                    s.Close();
                sockets.Clear();
            }
        }

        static void Run(ThreadStart body)
        {
            new Thread(body) { IsBackground = true }.Start();
        }

        void AnswerSearch(Socket search)
        {
            byte[] buffer = new byte[512];
            while (running)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try
                {
                    length = search.ReceiveFrom(buffer, ref from);
                }
                catch (Exception)
                {
                    if (running) continue;
                    return;
                }
                string request = Encoding.ASCII.GetString(buffer, 0, length);
                if (request == "LANNOTRA7188E,00\r")
                {
                    foreach (Module module in Modules)
                        Reply(module.IP, module.SearchReply(), from);
                }
                else if (request == "LANNOTRA7188E,60\r" && Modules.Count > 0)
                {
                    Reply(Modules[0].IP, "LANNOTRA7188E,60,SSIDNum=" + SSIDs.Count + ";SSID=" + Join(0) + "RSSI=" + Join(2) + "SECU=" + Join(1), from);
                }
            }
        }

        string Join(int field)
        {
            return string.Concat(SSIDs.Select(s => s[field] + ";"));
        }

        static void Reply(string fromIP, string text, EndPoint to)
        {
            using (Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                s.Bind(new IPEndPoint(IPAddress.Parse(fromIP), 0));
                s.SendTo(Encoding.ASCII.GetBytes(text), to);
            }
        }

        void Accept(Socket listener, Module module)
        {
            while (running)
            {
                Socket client;
                try
                {
                    client = listener.Accept();
                }
                catch (Exception)
                {
                    return;
                }
                lock (sockets)
                    sockets.Add(client);
                Run(() => Serve(client, module));
            }
        }

        /// <summary>Each received chunk holds one request: the ADU that its MBAP length gives is
        /// answered, in one write, and the rest of the chunk (such as zero padding) is ignored.</summary>
        static void Serve(Socket client, Module module)
        {
            byte[] buffer = new byte[1024];
            try
            {
                while (true)
                {
                    int length = client.Receive(buffer);
                    if (length == 0)
                        break;
                    if (length < 8)
                        continue;
                    int aduLength = buffer[4] << 8 | buffer[5];
                    byte[] pdu = new byte[Math.Max(5, aduLength - 1)];
                    Array.Copy(buffer, 7, pdu, 0, Math.Min(pdu.Length, length - 7));
                    byte[] reply = module.Handle(pdu);
                    byte[] adu = new byte[7 + reply.Length];
                    Array.Copy(buffer, adu, 4);
                    adu[4] = (byte)((reply.Length + 1) >> 8);
                    adu[5] = (byte)(reply.Length + 1);
                    adu[6] = buffer[6];
                    reply.CopyTo(adu, 7);
                    client.Send(adu);
                }
            }
            catch (Exception)
            {
            }
            client.Close();
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modules.txt");
            Simulator sim = Simulator.Load(path);
            sim.Start();
            foreach (Module module in sim.Modules)
                Console.WriteLine(module.Name + " on " + module.IP + ":502, Net ID " + module.NetId);
            Console.WriteLine("Answering the search on UDP " + Simulator.SearchPort + ". Ctrl+C stops.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
