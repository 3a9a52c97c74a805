/*
 * Checks what the settings and schedule frames carry, that a schedule and a saved configuration
 * file both read back to the same tables, and what the demo configuration builds. The constructor
 * runs before every test and rebuilds the tables with a configuration whose first argument is 5.
 * Later assertions read that back as TYP_KONFIGURACJI 5 with PlytkaDodatkowa_1 set.
 */
using System.Data;
using System.IO;
using System.Linq;
using SR300.Komunikacja;
using SR300.Properties;
using Xunit;

namespace SR300.Tests
{
    public class SettingsScheduleFileTests
    {
        public SettingsScheduleFileTests()
        {
            MainForm.InitTabel();
            MainForm.UtworzKonfiguracje(5, true, false, false, false, false);
        }

        private static uint Uint(byte[] data, int index)
        {
            // Reads four bytes, high byte first: bytes 00 00 00 C8 give 200.
            return (uint)(data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3]);
        }

        [Fact]
        public void SettingsRecordCarriesTheKeptValuesAndTheirCrc()
        {
            ConfigParameters.table[0].x1outputTimeAlarmOpeningSec = 200;
            ConfigParameters.table[0].trybSerwisowy = 2;
            // Zachowaj keeps the values as they are here; the 999 set next must not reach the
            // frame, which carries 200.
            UstawieniaForm.Zachowaj();
            ConfigParameters.table[0].x1outputTimeAlarmOpeningSec = 999;
            Frame.QueueFrameSend.Clear();

            Frame.SAVE_CONFIG_PARAMETERS();
            byte[] data = Panel.Data(Panel.TakeFrames(), 10);

            // 65 bytes: 63 data bytes, then their CRC in bytes 63 and 64, high byte first.
            Assert.Equal(65, data.Length);
            Assert.Equal(200u, Uint(data, 0));
            Assert.Equal(240u, Uint(data, 4));
            // trybSerwisowy sits at byte 61.
            Assert.Equal(2, data[61]);
            ushort crc = 0xFFFF;
            // The CRC is recomputed from the 0xFFFF start over the first 63 bytes.
            foreach (byte b in data.Take(63)) crc = Communication.obliczCRC_CCITT(crc, b);
            Assert.Equal(crc, (ushort)(data[63] << 8 | data[64]));
        }

        [Fact]
        public void AZoneScheduleIsFramedAndReadBack()
        {
            ds.HarmonogramRow zone1 = Harmonogram.table.First(r => r.ZoneID == 1);
            zone1.BetweenVentilations1 = 60;
            zone1.VentilationActive1 = 10;
            zone1.Start1 = 8;
            zone1.Stop7 = 18;
            zone1.ZoneActivated = true;
            Frame.QueueFrameSend.Clear();

            Frame.SAVE_HARMONOGRAM();
            var frames = Panel.TakeFrames();
            byte[] data = Panel.Data(frames, 12);
            // Emptied so that the row read back can only come from the reply.
            Harmonogram.Clear();
            // The data of save command 12 is answered as read command 11.
            Panel.Answer(11, data);

            // Saving queues a command 12 frame followed by a command 14 frame.
            Assert.Equal(new ushort[] { 12, 14 }, frames.Select(f => (ushort)(f[4] << 8 | f[5])));
            Assert.Equal(59, data.Length);
            // The 59 bytes must read back as exactly one row, for zone 1.
            ds.HarmonogramRow read = Harmonogram.table.Single();
            Assert.Equal(1, read.ZoneID);
            Assert.Equal(new ushort[] { 60, 10, 8, 18 }, new[] { read.BetweenVentilations1, read.VentilationActive1, read.Start1, read.Stop7 });
            Assert.True(read.ZoneActivated);
        }

        [Fact]
        public void ASavedFileOpensToTheSameTables()
        {
            Input.table.First(r => r.ID == 15).FunkcjaID = 2;
            Input.table.First(r => r.ID == 15).StrefaPozarowa2 = true;
            Output.table.First(r => r.ID == 36).StrefaBytowa1 = true;
            Harmonogram.table[0].Start3 = 7;
            ConfigParameters.table[0].holdersType = 1;
            MainForm.OdswiezNazwy();
            // Each table is turned into text by Rows, so the before and after states compare by
            // value, column by column.
            DataTable[] tables = { Input.table, Input.tablePlytkaDodatkowa, Output.table, Output.tablePlytkaDodatkowa, ConfigParameters.table, Harmonogram.table };
            var before = tables.Select(Rows).ToList();
            string path = Path.GetTempFileName();

            MainForm.ZapiszPlikKonfiguracji(path);
            // The tables, type and board flag are reset so that only the file can restore them.
            MainForm.InitTabel();
            _SR300.TYP_KONFIGURACJI = 0;
            _SR300.PlytkaDodatkowa_1 = false;
            Assert.True(MainForm.OtworzPlikKonfiguracji(path));

            Assert.Equal(5, _SR300.TYP_KONFIGURACJI);
            Assert.True(_SR300.PlytkaDodatkowa_1);
            DataTable[] opened = { Input.table, Input.tablePlytkaDodatkowa, Output.table, Output.tablePlytkaDodatkowa, ConfigParameters.table, Harmonogram.table };
            Assert.Equal(before, opened.Select(Rows).ToList());

            // Well-formed XML with a different root must make opening return false.
            File.WriteAllText(path, "<other><a>1</a></other>");
            Assert.False(MainForm.OtworzPlikKonfiguracji(path));
            File.Delete(path);
        }

        private static string Rows(DataTable table)
        {
            // One line per row, with its values joined by |, and rows in table order.
            return string.Join("\n", table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void DemoBuildsTheOutputsAndZonesItsDataImplies()
        {
            // Loads the demo configuration over the tables the constructor built.
            MainForm.WczytajDemoKonfiguracje();

            ds.OutputRow actuator1 = Output.table.First(r => r.ID == 36);
            Assert.True(actuator1.StrefaPozarowa1 && actuator1.StrefaBytowa1);
            // Both zones appear in actuator 1's name, fire zone first, separated by a comma.
            Assert.Equal(translations.ACTUATOR + " 1 - " + translations.FIRE_ZONE + " 1, " + translations.VENTILATION_ZONE + " 1", actuator1.NazwaFunkcja);
            Assert.Equal(translations.FAULT_TO_FAS, Output.table.First(r => r.ID == 0).NazwaFunkcja);
            Assert.Equal(4, Output.table.First(r => r.ID == 1).FunkcjaID);
            Assert.Contains(Output.tablePlytkaDodatkowa, r => r.ID == 7 && r.StrefaPozarowa1 && r.StrefaPozarowa4);
            // The demo switches on boards 1, 2 and 4.
            Assert.True(_SR300.PlytkaDodatkowa_1 && _SR300.PlytkaDodatkowa_2 && _SR300.PlytkaDodatkowa_4);
            ds.InputRow limitSwitch = Input.table.First(r => r.ID == 9);
            Assert.Equal(4, limitSwitch.FunkcjaID);
            Assert.Equal(translations.LIMIT_SWITCH + " - " + translations.FIRE_ZONE + " 1", limitSwitch.NazwaFunkcja);
        }
    }
}
