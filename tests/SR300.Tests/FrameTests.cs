/*
 * Checks the byte layout and CRC of frames the program queues to send, the record CRC of input
 * rules, and that an idle sender returns. The assembly attribute below turns off parallel runs for
 * the whole test assembly. Every test class relies on that, because they all share static queues
 * and tables such as Frame.QueueFrameSend.
 */
using System.Linq;
using System.Threading.Tasks;
using SR300.Komunikacja;
using Xunit;
using static SR300._SR300;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SR300.Tests
{
    public class FrameTests
    {
        [Fact]
        public void GetFrameHasTheLayoutAndCrcThatCheckCrcAccepts()
        {
            // The send queue is static; clearing it makes the single queued frame the one
            // GET_FRAME adds.
            Frame.QueueFrameSend.Clear();
            Frame.GET_FRAME(5, 0, false);
            byte[] frame = Panel.TakeFrames().Single();

            // Header 0,1,0,1, then command 5, data length 0 and the 0,2 trailer: 8 + 0 + 4 = 12
            // bytes.
            Assert.Equal(new byte[] { 0, 1, 0, 1, 0, 5, 0, 0, 0, 2 }, frame.Take(10).ToArray());
            Assert.Equal(12, frame.Length);
            Assert.True(Panel.Accepted(frame));
            // Flipping one bit of the command byte must make the CRC check fail.
            frame[5] ^= 1;
            Assert.False(Panel.Accepted(frame));
        }

        [Fact]
        public void SaveInputFramesTheRulesOfInputKomunikacjaWithACrcThatCheckCrcAccepts()
        {
            MainForm.InitTabel();
            MainForm.UtworzKonfiguracje(5, false, false, false, false, false);
            ds.InputRow mcp = Input.table.First(r => r.ID == 15);
            mcp.FunkcjaID = 2;
            mcp.StrefaPozarowa2 = true;
            Frame.QueueFrameSend.Clear();

            Frame.SAVE_INPUT();
            byte[] frame = Panel.TakeFrames().Single();

            int records = InputKomunikacja.input.Count;
            // The length field is records × 7, high byte first; with 3 records it would read 0,
            // 21.
            Assert.Equal(new byte[] { 0, 1, 0, 1, 0, 6, (byte)(records * 7 >> 8), (byte)(records * 7) }, frame.Take(8).ToArray());
            Assert.Equal(12 + records * 7, frame.Length);
            // The MCP rule: fire zone 2, input 15, idle, OR, second-stage alarm.
            Assert.Contains(InputKomunikacja.input, r => r.zoneId == 1 && r.inputId == 15 && r.inputState == 3 && r.eventFlag == (byte)TEventId.EV_ID_ALARM_2);
            Assert.True(Panel.Accepted(frame));
            // Byte 10 lies in the first record's data, as long as at least one record exists.
            frame[10] ^= 0x40;
            Assert.False(Panel.Accepted(frame));
        }

        [Fact]
        public void RecordCrcOfAddInputEqualsTheOneDaneKomunikacjaStoresForTheSameBytes()
        {
            InputKomunikacja.Init();
            InputKomunikacja.AddInput(TZoneId.ZONE_ID_FIRE_2, TInputsId.ID_INPUT_CD_1, EInputState.InputStateWorking, TInputsRelation.RELATION_ANY_TWO, TEventId.EV_ID_ALARM_2);
            DaneKomunikacja.inputDataSetDataTable.Clear();
            DaneKomunikacja.AddInputRow(1, 21, 4, 2, 1);

            // The last record in the list is the one AddInput just added.
            ushort crc = InputKomunikacja.input[InputKomunikacja.input.Count - 1].crc;
            Assert.Equal(DaneKomunikacja.inputDataSetDataTable[0].crc, crc);
            // 0xFFFF is the CRC's starting value, so a match here would mean no bytes were folded
            // in.
            Assert.NotEqual(0xFFFF, crc);
        }

        [Fact]
        public void ASenderSwitchedOnWithNothingQueuedReturns()
        {
            var sender = new CPacketsSender(true, new CUartTransmissionInfo(), new CUartDriver());
            sender.setWysylanieZalaczone(true);

            // Wait returns false after 2 seconds, so a loop that never returns fails the test
            // instead of hanging it.
            Assert.True(Task.Run(() => sender.updateWysylanieKolejki()).Wait(2000));
        }
    }
}
