using System.Collections.Generic;
using System.Linq;
using SR300.Komunikacja;

namespace SR300.Tests
{
    /// <summary>
    /// Plays the panel's side of an exchange: takes the frames the program queued and hands it
    /// replies laid out as the panel sends them.
    /// </summary>
    internal static class Panel
    {
        public static List<byte[]> TakeFrames()
        {
            var frames = Frame.QueueFrameSend.ToList();
            Frame.QueueFrameSend.Clear();
            return frames;
        }

        /// <summary>The data bytes of every frame with this command, in order.</summary>
        public static byte[] Data(IEnumerable<byte[]> frames, ushort command)
        {
            return frames.Where(f => (f[4] << 8 | f[5]) == command).SelectMany(f => f.Skip(8).Take(f.Length - 12)).ToArray();
        }

        public static byte[] Reply(ushort command, byte[] data)
        {
            var frame = new List<byte> { 0, 1, 0, 1, (byte)(command >> 8), (byte)command, (byte)(data.Length >> 8), (byte)data.Length };
            frame.AddRange(data);
            ushort crc = 0xFFFF;
            foreach (byte b in frame) crc = Communication.obliczCRC_CCITT(crc, b);
            frame.AddRange(new byte[] { 0, 2, (byte)(crc >> 8), (byte)crc });
            return frame.ToArray();
        }

        public static void Receive(byte[] reply)
        {
            Communication.QueueReceive.Clear();
            foreach (byte b in reply) Communication.QueueReceive.Enqueue(b);
        }

        public static bool Accepted(byte[] reply)
        {
            Receive(reply);
            return Communication.Check_CRC();
        }

        /// <summary>Gives the program a reply as its reply loop does.</summary>
        public static void Answer(ushort command, byte[] data)
        {
            Receive(Reply(command, data));
            Frame.GetCommunication();
            Communication.QueueReceive.Clear();
        }
    }
}
