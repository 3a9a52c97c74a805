/*
 * Sends a configuration through the panel protocol and back, and checks frame splitting, CRC
 * rejection and reply-header parsing. The round-trip test edits rows, queues the save frames and
 * rebuilds empty tables. It then feeds each command's data back through Panel.Answer as the
 * matching read reply, so the program's own readers must rebuild the same rows. Opis turns a row
 * into comparable text.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SR300.Komunikacja;
using Xunit;

namespace SR300.Tests
{
    public class PanelConfigurationTests
    {
        private static string Opis(DataRow row)
        {
            // The Piny column is left out of the compared text; every other column value is joined
            // in column order.
            return string.Join("|", row.ItemArray.Where((v, i) => row.Table.Columns[i].ColumnName != "Piny").Select(v => v.ToString()));
        }

        [Fact]
        public void AConfigurationWrittenAndReadBackHasTheSameRowsFunctionsAndZones()
        {
            MainForm.InitTabel();
            MainForm.UtworzKonfiguracje(5, true, false, false, false, false);
            ds.InputRow mcp = Input.table.First(r => r.ID == 15);
            mcp.FunkcjaID = 2;
            mcp.StrefaPozarowa2 = true;
            ds.InputRow smoke = Input.table.First(r => r.ID == 21);
            smoke.Koincydencja = true;
            smoke.StrefaPozarowa1 = true;
            ds.InputRow board = Input.tablePlytkaDodatkowa.First(r => r.ID == 13);
            board.FunkcjaID = 1;
            board.Inwersja = true;
            board.StrefaPozarowa1 = true;
            ds.OutputRow relay = Output.table.First(r => r.ID == 1);
            relay.FunkcjaID = 4;
            relay.Opoznienie = 5;
            relay.StrefaPozarowa2 = true;
            ds.OutputRow actuator = Output.table.First(r => r.ID == 36);
            actuator.StrefaPozarowa1 = true;
            actuator.StrefaBytowa1 = true;
            MainForm.OdswiezNazwy();
            // The snapshot is taken after OdswiezNazwy, so the rebuilt names are part of what must
            // survive.
            var edited = new DataRow[] { mcp, smoke, board, relay, actuator }.Select(Opis).ToList();
            // Records ID, Typ and FunkcjaID for every output and then every input, edited or not.
            var functions = Output.table.Concat(Output.tablePlytkaDodatkowa).Select(r => r.ID + ":" + r.Typ + ":" + r.FunkcjaID)
                .Concat(Input.table.Concat(Input.tablePlytkaDodatkowa).Select(r => r.ID + ":" + r.Typ + ":" + r.FunkcjaID)).ToList();

            Frame.QueueFrameSend.Clear();
            Frame.SAVE_INPUT();
            Frame.SAVE_OUTPUT();
            Frame.SAVE_DATA_OWNER();
            List<byte[]> frames = Panel.TakeFrames();

            // Clears everything the replies must restore: the tables, the configuration type, the
            // board flag and the stored record tables.
            MainForm.InitTabel();
            _SR300.TYP_KONFIGURACJI = 0;
            _SR300.PlytkaDodatkowa_1 = false;
            DaneKomunikacja.inputDataSetDataTable.Clear();
            DaneKomunikacja.outputDataSetDataTable.Clear();
            // Each write command's data goes back as the reply to the matching read: 6 as 5, 8 as
            // 7 and 21 as 22. Panel.Data joins every frame that has the command, so a send split
            // across frames comes back as one reply.
            Panel.Answer(5, Panel.Data(frames, 6));
            Panel.Answer(7, Panel.Data(frames, 8));
            Panel.Answer(22, Panel.Data(frames, 21));

            // Type 5 and the board flag can only have come from the replies, since both were reset
            // above.
            Assert.Equal(5, _SR300.TYP_KONFIGURACJI);
            Assert.True(_SR300.PlytkaDodatkowa_1);
            var read = new DataRow[] { Input.table.First(r => r.ID == 15), Input.table.First(r => r.ID == 21), Input.tablePlytkaDodatkowa.First(r => r.ID == 13),
                Output.table.First(r => r.ID == 1), Output.table.First(r => r.ID == 36) }.Select(Opis).ToList();
            Assert.Equal(edited, read);
            Assert.Equal(functions, Output.table.Concat(Output.tablePlytkaDodatkowa).Select(r => r.ID + ":" + r.Typ + ":" + r.FunkcjaID)
                .Concat(Input.table.Concat(Input.tablePlytkaDodatkowa).Select(r => r.ID + ":" + r.Typ + ":" + r.FunkcjaID)).ToList());
        }

        [Fact]
        public void OwnerRecordsPastOneFrameGiveEachFrameTheLengthOfItsOwnRecords()
        {
            MainForm.InitTabel();
            MainForm.UtworzKonfiguracje(5, true, false, false, false, false);
            // 150 extra input rows, IDs 100 to 249, push the owner records past one frame.
            for (int id = 100; id < 250; id++) Input.AddRow(Input.table, id, "", "", 3, 0, "");
            Frame.QueueFrameSend.Clear();

            Frame.SAVE_DATA_OWNER();
            List<byte[]> frames = Panel.TakeFrames();

            Assert.Equal(2, frames.Count);
            // The first frame holds 144 records of 7 bytes, which is 1008 data bytes; the rest go
            // into the second frame.
            Assert.Equal(144 * 7, frames[0].Length - 12);
            // Each frame's length field, bytes 6 and 7 high byte first, must equal that frame's
            // own data length, not the total.
            Assert.All(frames, f => Assert.Equal(f.Length - 12, f[6] << 8 | f[7]));
        }

        [Fact]
        public void AReplyWithAChangedByteIsRefused()
        {
            byte[] reply = Panel.Reply(7, new byte[] { 0, 1, 4, 0, 0, 50, 0, 0, 0x12, 0x34 });
            Assert.True(Panel.Accepted(reply));

            // Byte 13 is data byte 5 (13 − 8 header bytes), which changes from 50 to 51.
            reply[13] ^= 0x01;
            Assert.False(Panel.Accepted(reply));
        }

        [Fact]
        public void ReplyHeaderGivesTheCommandCountsAndEmptyPanel()
        {
            Panel.Receive(Panel.Reply(5, new byte[14]));
            Assert.Equal(5, Communication.KodRozkazu);
            Assert.Equal(1, Communication.LiczbaStruktur);
            Assert.Equal(14, Communication.LiczbaBajtowStruktury);
            // 26 = 8 header bytes + 14 data bytes + 4 trailer bytes.
            Assert.Equal(26, Communication.LiczbaBajtow);
            Assert.False(Communication.EmptyConfig());

            byte[] empty = Panel.Reply((ushort)Rozkaz.ROZKAZY.COM_DATA_INCORRECT, new byte[0]);
            // With only the 8 header bytes queued, EmptyConfig must still be false; the full
            // 12-byte reply makes it true.
            Panel.Receive(empty.Take(8).ToArray());
            Assert.False(Communication.EmptyConfig());
            Panel.Receive(empty);
            Assert.True(Communication.EmptyConfig());
        }
    }
}
