using System.Collections.Generic;
using System.Linq;
using SR300;
using SR300.Komunikacja;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SR300.Tests
{
    public class FrameTests
    {
        private static byte[] NextFrame()
        {
            return Frame.QueueFrameSend.Dequeue();
        }

        private static bool Accepted(byte[] frame)
        {
            Communication.QueueReceive.Clear();
            foreach (byte b in frame) Communication.QueueReceive.Enqueue(b);
            return Communication.Check_CRC();
        }

        [Fact]
        public void GetFrameHasTheLayoutAndCrcThatCheckCrcAccepts()
        {
            Frame.QueueFrameSend.Clear();
            Frame.GET_FRAME(5, 0, false);
            byte[] frame = NextFrame();

            Assert.Equal(new byte[] { 0, 1, 0, 1, 0, 5, 0, 0, 0, 2 }, frame.Take(10).ToArray());
            Assert.Equal(12, frame.Length);
            Assert.True(Accepted(frame));
            frame[5] ^= 1;
            Assert.False(Accepted(frame));
        }
    }
}
