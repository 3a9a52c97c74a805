// Stand-in for the panel (the device), which is not rebuilt: it plays the panel on a serial line.
// It keeps what the configurator writes (input and output rules, settings, schedules, owner
// records), answers every read with what it holds, keeps a clock as an offset from this machine's,
// a state byte for each input and output, and its own event log. Each frame it gets is listed on
// the console; a console line "in ID STATE" or "out ID STATE" changes a state.
//
// Frame: start packet (word 1, record count), for each record a command word, a length word and
// the data, end packet (word 2, CRC-CCITT of every byte before it). Words are high byte first.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace Panel
{
    internal static class Program
    {
        private const ushort START = 1, END = 2, DATA_INCORRECT = 32;
        // Commands whose second header word is a parameter, not a data length.
        private static readonly HashSet<ushort> NoData = new HashSet<ushort> { 3, 4, 5, 7, 9, 11, 13, 15, 17, 19, 22, 23, 25, 28, 29, 30, 31 };

        private static readonly object Lock = new object();
        private static SerialPort port;
        private static bool configured;
        private static readonly List<byte> inputs = new List<byte>(), outputs = new List<byte>(), owner = new List<byte>();
        private static readonly List<byte[]> settings = new List<byte[]>();
        private static readonly Dictionary<int, byte[]> schedules = new Dictionary<int, byte[]>();
        private static readonly byte[] inputStates = Enumerable.Repeat((byte)3, 45).ToArray();
        // Electric strikes (33, 34) are supervised: 3 is their idle state.
        private static readonly byte[] outputStates = Enumerable.Range(0, 35).Select(i => (byte)(i == 33 || i == 34 ? 3 : 0)).ToArray();
        private static readonly List<byte[]> log = new List<byte[]>();
        private static uint logNumber = 1;
        private static TimeSpan clockOffset = TimeSpan.Zero;

        private static void Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "/tmp/ttyPanel-device";
            port = new SerialPort(name, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = SerialPort.InfiniteTimeout };
            port.Open();
            Log(0, 0, 0, 0, 3, 0);
            Console.WriteLine("panel stand-in on " + name);
            new Thread(ReadConsole) { IsBackground = true }.Start();
            var frame = new List<byte>();
            while (true)
            {
                frame.Add((byte)port.ReadByte());
                // Until a start packet stands at the beginning, bytes are dropped one by one.
                if (frame.Count >= 2 && Word(frame, 0) != START) { frame.RemoveAt(0); continue; }
                int length = FrameLength(frame);
                if (length > 0 && frame.Count == length)
                {
                    lock (Lock) Answer(frame.ToArray());
                    frame.Clear();
                }
            }
        }

        /// <summary>The whole length of the frame begun in bytes, or 0 while that is not known yet.</summary>
        private static int FrameLength(List<byte> frame)
        {
            if (frame.Count < 4) return 0;
            int records = Word(frame, 2), position = 4;
            for (int i = 0; i < records; i++)
            {
                if (frame.Count < position + 4) return 0;
                ushort command = Word(frame, position);
                position += 4 + (NoData.Contains(command) ? 0 : Word(frame, position + 2));
            }
            return position + 4;
        }

        private static ushort Word(IList<byte> bytes, int index)
        {
            return (ushort)((bytes[index] << 8) | bytes[index + 1]);
        }

        private static ushort Crc(IEnumerable<byte> bytes)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in bytes)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++) crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        private static void Answer(byte[] frame)
        {
            int end = frame.Length - 4;
            if (Word(frame, end) != END || Word(frame, end + 2) != Crc(frame.Take(end)))
            {
                Console.WriteLine("frame with a bad CRC: " + BitConverter.ToString(frame));
                return;
            }
            int position = 4;
            for (int r = 0; r < Word(frame, 2); r++)
            {
                ushort command = Word(frame, position), word = Word(frame, position + 2);
                byte[] data = NoData.Contains(command) ? new byte[0] : frame.Skip(position + 4).Take(word).ToArray();
                position += 4 + data.Length;
                Console.WriteLine("command {0}, word {1}, {2} data bytes", command, word, data.Length);
                // A settings frame holds several records; it is acknowledged once, after the last.
                bool last = r == Word(frame, 2) - 1;
                Handle(command, word, data, last);
            }
        }

        private static void Handle(ushort command, ushort word, byte[] data, bool last)
        {
            switch (command)
            {
                case 3:
                    var version = new List<byte>();
                    foreach (uint n in new uint[] { 1, 2, 3, 4 }) version.AddRange(Be(n));
                    version.Add((byte)(configured ? (inputs.Count > 0 ? 1 : 0) | (outputs.Count > 0 ? 2 : 0) | (settings.Count > 0 ? 4 : 0) : 128));
                    Reply(3, version.ToArray());
                    break;
                case 4:
                case 30:
                    Forget();
                    Reply(command, new byte[0]);
                    break;
                case 6: Keep(inputs, data); Reply(6, new byte[0]); break;
                case 8: Keep(outputs, data); Reply(8, new byte[0]); break;
                case 10:
                    configured = true;
                    settings.Add(data);
                    if (last) Reply(10, new byte[0]);
                    break;
                case 12: case 14: case 16: case 18:
                    configured = true;
                    schedules[(command - 10) / 2] = data;
                    Reply(command, new byte[0]);
                    break;
                case 21: Keep(owner, data); Reply(21, new byte[0]); break;
                case 20:
                    var set = new DateTime(Word(data, 0), data[2], data[3], data[4], data[5], data[6]);
                    clockOffset = set - DateTime.Now;
                    Reply(20, new byte[0]);
                    break;
                case 31:
                    Log(1, 0, 0, 0, 3, 0);
                    Reply(31, new byte[0]);
                    break;
                case 5: ReplyConfiguration(5, inputs); break;
                case 7: ReplyConfiguration(7, outputs); break;
                case 22: ReplyConfiguration(22, owner); break;
                case 9:
                    if (!configured) { Reply(DATA_INCORRECT, new byte[0]); break; }
                    Reply(9, settings.Count > 0 ? settings[0] : new byte[0]);
                    break;
                case 11: case 13: case 15: case 17:
                    if (!configured) { Reply(DATA_INCORRECT, new byte[0]); break; }
                    Reply(command, schedules.TryGetValue((command - 9) / 2, out var schedule) ? schedule : new byte[0]);
                    break;
                case 19:
                    DateTime now = DateTime.Now + clockOffset;
                    var clock = new List<byte>(Be((ushort)now.Year)) { (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second };
                    Reply(19, clock.ToArray());
                    break;
                case 23: Reply(23, inputStates); break;
                case 25: Reply(25, outputStates); break;
                case 28: Reply(28, log.SelectMany(l => l).ToArray()); break;
                case 29:
                    if (word == 1)
                    {
                        log.Clear();
                        Log(15, 0, 0, 0, 3, 0);
                    }
                    Reply(29, new byte[0]);
                    break;
                default:
                    Reply(command, new byte[0]);
                    break;
            }
        }

        private static void Keep(List<byte> store, byte[] data)
        {
            configured = true;
            store.AddRange(data);
        }

        private static void Forget()
        {
            configured = false;
            inputs.Clear();
            outputs.Clear();
            owner.Clear();
            settings.Clear();
            schedules.Clear();
        }

        private static void ReplyConfiguration(ushort command, List<byte> store)
        {
            if (!configured) Reply(DATA_INCORRECT, new byte[0]);
            else Reply(command, store.ToArray());
        }

        private static byte[] Be(ushort value) { return new[] { (byte)(value >> 8), (byte)value }; }
        private static byte[] Be(uint value) { return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }; }

        private static void Reply(ushort command, byte[] data)
        {
            var reply = new List<byte>();
            reply.AddRange(Be(START));
            reply.AddRange(Be((ushort)1));
            reply.AddRange(Be(command));
            reply.AddRange(Be((ushort)data.Length));
            reply.AddRange(data);
            ushort crc = Crc(reply);
            reply.AddRange(Be(END));
            reply.AddRange(Be(crc));
            port.Write(reply.ToArray(), 0, reply.Count);
            Console.WriteLine("  reply {0}, {1} data bytes", command, data.Length);
        }

        /// <summary>Adds a 16-byte record to the event log; its CRC covers the first 14 bytes.</summary>
        private static void Log(byte type, byte data4, byte data5, byte data6, byte data7, byte previous)
        {
            var record = new List<byte>(Be(logNumber++));
            record.AddRange(Be((uint)(DateTime.Now + clockOffset - new DateTime(1970, 1, 1)).TotalSeconds));
            record.AddRange(new[] { type, data4, data5, data6, data7, previous });
            record.AddRange(Be(Crc(record)));
            log.Add(record.ToArray());
        }

        private static void ReadConsole()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length != 3 || !int.TryParse(parts[1], out int id) || !byte.TryParse(parts[2], out byte state)
                    || (parts[0] != "in" && parts[0] != "out"))
                {
                    Console.WriteLine("usage: in ID STATE | out ID STATE");
                    continue;
                }
                bool input = parts[0] == "in";
                byte[] states = input ? inputStates : outputStates;
                if (id < 0 || id >= states.Length) { Console.WriteLine("no such " + parts[0] + "put"); continue; }
                lock (Lock)
                {
                    byte previous = states[id];
                    states[id] = state;
                    Log((byte)(input ? 10 : 11), 0, 0, (byte)id, state, previous);
                }
                Console.WriteLine("{0} {1}: {2}", parts[0], id, state);
            }
        }
    }
}
