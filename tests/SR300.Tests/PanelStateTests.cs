/*
 * Feeds the program panel replies for the event log, the input and output states and the clock,
 * then checks the rows and texts they produce. LogRecord builds records in the 16-byte layout that
 * the log reply carries, so each test sets every field itself, including one record with a broken
 * CRC.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SR300.Komunikacja;
using SR300.Properties;
using Xunit;

namespace SR300.Tests
{
    public class PanelStateTests
    {
        private static byte[] LogRecord(uint number, byte type, byte data5, byte data6, byte data7, byte previous, bool goodCrc = true)
        {
            // The record number goes in bytes 0 to 3, high byte first, followed by four fixed time
            // bytes, then the type, a zero, three data bytes and the previous-state byte: 14 bytes
            // before the CRC.
            var record = new List<byte> { (byte)(number >> 24), (byte)(number >> 16), (byte)(number >> 8), (byte)number, 0x65, 0x00, 0x00, 0x00, type, 0, data5, data6, data7, previous };
            ushort crc = 0xFFFF;
            foreach (byte b in record) crc = Communication.obliczCRC_CCITT(crc, b);
            // Flipping bit 0x0100 changes the CRC's high byte, so the stored CRC no longer matches
            // the record.
            if (!goodCrc) crc ^= 0x0100;
            // The CRC covers the 14 bytes above and is appended high byte first.
            record.Add((byte)(crc >> 8));
            record.Add((byte)crc);
            return record.ToArray();
        }

        [Fact]
        public void LogRecordsGetTheirDescriptionFaultFlagsAndLogOk()
        {
            MainForm.InitTabel();
            // Cleared so that the seven rows counted below come only from this reply.
            Log.tableLog.Clear();
            byte[] records = new[] {
                LogRecord(1, 2, 1, 0, 4, 3),
                LogRecord(2, 5, 0, 0, 1, 3),
                LogRecord(3, 10, 0, 9, 1, 3),
                LogRecord(4, 11, 0, 21, 0x80, 0),
                LogRecord(5, 12, 0, 0, 4, 3),
                LogRecord(6, 15, 0, 0, 0, 0),
                LogRecord(7, 10, 0, 9, 3, 1, goodCrc: false),
            }.SelectMany(r => r).ToArray();

            // All seven records go in a single reply, placed back to back.
            Panel.Answer(28, records);

            // Keyed by record number, so each check picks its record whatever the row order.
            var rows = Log.tableLog.ToDictionary(r => r.P1_NumerLoga);
            Assert.Equal(7, rows.Count);
            Assert.Equal(new DateTime(2023, 9, 12, 6, 6, 56), rows[1].P2_Czas);
            Assert.Equal(translations.FIRE_ZONE + " 2 - ALARM", rows[1].NazwaInfo);
            Assert.False(rows[1].Uszkodzenie);
            Assert.Equal(translations.FIRE_ZONE + " 1 - " + translations.NO_CONFIRMATION_OF_WORK, rows[2].NazwaInfo);
            Assert.True(rows[2].Uszkodzenie);
            // Record 3's description names input 9, the value it was given as data6.
            Assert.Equal(_SR300.GetInputName(9).ToUpper() + " - " + translations.SHORT_CIRCUIT, rows[3].NazwaInfo);
            Assert.True(rows[3].Uszkodzenie && rows[3].LogOK);
            // Record 4 names output 21, again taken from data6.
            Assert.Equal(_SR300.GetOutputName(21).ToUpper() + " - " + translations.OPEN_CIRCUIT_ON_OUTPUT + " - " + translations.START, rows[4].NazwaInfo);
            Assert.True(rows[4].Uszkodzenie);
            Assert.Equal(translations.FAILURE_ACTIVE, rows[5].NazwaInfo);
            Assert.True(rows[5].Uszkodzenie && rows[5].LogOK);
            Assert.Equal(translations.LOGS_DELETED_DONE, rows[6].NazwaInfo);
            Assert.True(rows[6].LogOK);
            // The record with the broken CRC is still stored, but marked not OK and flagged as a
            // fault.
            Assert.False(rows[7].LogOK);
            Assert.True(rows[7].Uszkodzenie);
        }

        [Fact]
        public void StateRepliesUpdateTheRowsTexts()
        {
            MainForm.InitTabel();
            MainForm.UtworzKonfiguracje(9, false, false, false, false, false);
            // Input state bytes are indexed by ID: 45 bytes, all 3 except those for IDs 21, 0 and
            // 9.
            var inputs = Enumerable.Repeat((byte)3, 45).ToArray();
            inputs[21] = 4;
            inputs[0] = 4;
            inputs[9] = 1;
            var outputs = new byte[35];
            outputs[21] = 2;
            outputs[24] = 0x41;
            outputs[1] = 1;

            Panel.Answer(23, inputs);
            Panel.Answer(25, outputs);

            Assert.Equal(translations.SMOKE_DETECTOR_ACTIVE, ActualStates.input.First(r => r.ID == 21).NameState);
            Assert.Equal(translations.ACTIVE_STATE, ActualStates.input.First(r => r.ID == 0).NameState);
            Assert.Equal(translations.SHORT_CIRCUIT, ActualStates.input.First(r => r.ID == 9).NameState);
            // Input 10 keeps the default byte 3.
            Assert.Equal(translations.SUPERVISION, ActualStates.input.First(r => r.ID == 10).NameState);
            Assert.Equal(translations.IS_CLOSING + " ", ActualStates.output.First(r => r.ID == 21).NameState);
            // The text must match exactly, including the double space before the dash.
            Assert.Equal(translations.IS_OPENING + "  - " + translations.SHORT_CIRCUIT_ON_OUTPUT, ActualStates.output.First(r => r.ID == 24).NameState);
            Assert.Equal(translations.ACTIVE, ActualStates.output.First(r => r.ID == 1).NameState);
            // The raw byte is also stored in State, which is 2 for output 21.
            Assert.Equal(2, ActualStates.output.First(r => r.ID == 21).State);
        }

        [Fact]
        public void ClockReplyFillsTheClockRow()
        {
            // The year comes as two bytes, high byte first, then one byte each for month, day,
            // hour, minute and second.
            Panel.Answer(19, new byte[] { 0x07, 0xEA, 6, 15, 13, 45, 30 });

            Assert.Equal(new DateTime(2026, 6, 15, 13, 45, 30), DataCzas.Data.Single().timeData);
        }
    }
}
