/*
 * Checks what the configuration builder and the name and rule generators produce from the shared
 * static tables. xUnit makes a new instance for every test, so the constructor runs before each
 * one and rebuilds the tables with a configuration whose first argument is 9. Each test then edits
 * rows and calls a rebuild step, such as OdswiezNazwy, InputKomunikacja.Init,
 * OutputKomunikacja.Init or ApplicationSettings.Init, and inspects what that step produced. The
 * tables are static, so these tests depend on the assembly-wide setting in FrameTests that stops
 * tests from running in parallel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using SR300.Controls;
using SR300.Properties;
using Xunit;
using static SR300._SR300;

namespace SR300.Tests
{
    public class ConfigurationTests
    {
        public ConfigurationTests()
        {
            MainForm.InitTabel();
            // Every later assertion on IDs and Typ values depends on these arguments, so changing
            // them changes which rows exist.
            MainForm.UtworzKonfiguracje(9, true, true, true, true, false);
        }

        [Fact]
        public void Type9WithBoardsHasARowForEachInputAndOutputActualStatesLists()
        {
            // Assert.Equal compares sequences in order, so the main and board input tables must
            // keep the row order of ActualStates.input, split on its PlytkaDodatkowa flag.
            Assert.Equal(ActualStates.input.Where(r => !r.PlytkaDodatkowa).Select(r => r.ID), Input.table.Select(r => r.ID));
            Assert.Equal(ActualStates.input.Where(r => r.PlytkaDodatkowa).Select(r => r.ID), Input.tablePlytkaDodatkowa.Select(r => r.ID));
            // Pairs by position: input 9 must have Typ 3, input 0 Typ 4, input 15 Typ 5 and input
            // 21 Typ 6.
            Assert.Equal(new[] { 3, 4, 5, 6 }, new[] { 9, 0, 15, 21 }.Select(id => Input.table.First(r => r.ID == id).Typ));
            Assert.Equal(4, Input.table.First(r => r.ID == 25).Typ);
            Assert.Equal(6, Input.tablePlytkaDodatkowa.First(r => r.ID == 23).Typ);

            var outputs = Output.table.Concat(Output.tablePlytkaDodatkowa).ToList();
            // Only outputs 36 to 39 carry Typ 7 across both tables; the IDs are sorted first, so
            // the table order does not matter here.
            Assert.Equal(new[] { 36, 37, 38, 39 }, outputs.Where(r => r.Typ == 7).Select(r => r.ID).OrderBy(i => i));
            // No output with an ID from 21 to 32 may exist in either table for this configuration.
            Assert.DoesNotContain(outputs, r => r.ID >= 21 && r.ID <= 32);
            ds.OutputRow relay1 = Output.table.First(r => r.ID == 0);
            Assert.Equal(0, relay1.Typ);
            // Relay 0 already carries this name while its FunkcjaID is still 0, as the check below
            // shows.
            Assert.Equal(translations.FAULT_TO_FAS, relay1.NazwaFunkcja);
            Assert.Equal(2, Output.table.First(r => r.ID == 1).Typ);
            Assert.Equal(0, Output.table.First(r => r.ID == 11).Typ);
            Assert.Equal(1, Output.table.First(r => r.ID == 33).Typ);
            Assert.Equal(1, Output.tablePlytkaDodatkowa.First(r => r.ID == 7).Typ);
            Assert.Equal(2, Output.tablePlytkaDodatkowa.First(r => r.ID == 5).Typ);
            // A fresh configuration leaves no function on any output, and no zone or function on
            // any main-board input.
            Assert.All(outputs, r => Assert.Equal(0, r.FunkcjaID));
            Assert.All(Input.table, r => Assert.False(r.StrefaPozarowa1 || r.StrefaBytowa1 || r.FunkcjaID != 0));

            // Initialised only after the configuration exists; its In rows must list the
            // main-board input IDs first, then the board IDs, each in table order.
            ApplicationSettings.Init();
            Assert.Equal(Input.table.Concat(Input.tablePlytkaDodatkowa).Select(r => r.ID),
                ApplicationSettings.table.Where(r => r.InOut == (int)ApplicationSettings.InOut.In).Select(r => (int)r.ID));
        }

        [Fact]
        public void EachControlMarksItsErrorsOnTheProviderItsOwnInitGave()
        {
            // Every named control gets own, and unnamed copies get other; the last assertion needs
            // own to keep each named control's error.
            var own = new DXErrorProvider();
            var other = new DXErrorProvider();
            var type = new LookUpControl();
            type.Init(new Dictionary<int, string> { { 1, "1.4" } }, "type", own, _SelectFirst: false);
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Nazwa", typeof(string));
            var bound = new LookUpControl();
            // The bound lookup's list is an empty table with no rows.
            bound.Init(new BindingSource { DataSource = table }, "ID", "Nazwa", "bound", other);
            var button = new TextButtonControl();
            button.Init(0, 0, "button", own);
            var info = new TextControlInfo();
            info.Init(3, "info", own);
            var regex = new TextControlRegex();
            regex.Init(2, "regex", own);
            var time = new TimeControl(new Container());
            time.Init("", own);
            // Unnamed copies of each control type are registered on other; their Init calls must
            // leave own's entries untouched.
            new TextButtonControl().Init(0, 0, "", other);
            new TextControlInfo().Init(3, "", other);
            new TextControlRegex().Init(2, "", other);
            new TimeControl(new Container()).Init("", other);

            // With an empty list the bound lookup fails and puts its name on other, the provider
            // it was given.
            Assert.False(bound.Validation());
            Assert.Equal("bound", other.GetError(bound));
            Assert.True(time.Validation());
            // The non-short-circuit | runs all three Validation calls whatever each returns, so
            // each one can set its error before the final check.
            Assert.False(type.Validation() | button.Validation() | regex.Validation());
            // Setting Text, with no Validation call, is expected to put info's error on own.
            info.Text = "long";
            // own must report each control's own name as its error, in the order listed.
            Assert.Equal(new[] { "type", "button", "regex", "info" }, new Control[] { type, button, regex, info }.Select(own.GetError));
        }

        [Fact]
        public void AFunctionAndAZoneShowInTheNameOnceHoweverOftenNamesAreRebuilt()
        {
            ds.InputRow mcp = Input.table.First(r => r.ID == 15);
            mcp.FunkcjaID = 2;
            mcp.StrefaPozarowa1 = true;
            ds.OutputRow actuator = Output.table.First(r => r.ID == 36);
            actuator.StrefaBytowa2 = true;

            // Called twice so that a rebuild which added to the existing name, instead of
            // replacing it, would show the function or zone twice.
            MainForm.OdswiezNazwy();
            MainForm.OdswiezNazwy();

            // The MCP with FunkcjaID 2 becomes its function text plus fire zone 1; actuator 36 is
            // named actuator 1 with ventilation zone 2.
            Assert.Equal(translations.MCP + " - " + translations.FIRE_ZONE + " 1", mcp.NazwaFunkcja);
            Assert.Equal(translations.ACTUATOR + " 1 - " + translations.VENTILATION_ZONE + " 2", actuator.NazwaFunkcja);
        }

        [Fact]
        public void SmokeLinesWithCoincidenceInAZoneGiveAnyTwoRecords()
        {
            foreach (ds.InputRow line in Input.table.Where(r => r.ID == 21 || r.ID == 22))
            {
                line.Koincydencja = true;
                line.StrefaPozarowa1 = true;
            }

            // Rebuilds the input rules from the edited rows.
            InputKomunikacja.Init();

            var anyTwo = InputKomunikacja.input.Where(r => r.inputsRelation == (byte)TInputsRelation.RELATION_ANY_TWO).ToList();
            // Exactly these two inputs, in this order, get the any-two relation.
            Assert.Equal(new byte[] { 21, 22 }, anyTwo.Select(r => r.inputId));
            Assert.All(anyTwo, r => Assert.Equal((byte)TEventId.EV_ID_ALARM_2, r.eventFlag));
            Assert.All(anyTwo, r => Assert.Equal((byte)TZoneId.ZONE_ID_FIRE_1, r.zoneId));
        }

        [Fact]
        public void VentilationStartInputRaisesTheOpenEventTheActuatorsReactTo()
        {
            ds.InputRow button = Input.table.First(r => r.ID == 3);
            // FunkcjaID 6 in ventilation zone 1 must produce a rule for input 3 that raises the
            // ventilation-open event.
            button.FunkcjaID = 6;
            button.StrefaBytowa1 = true;

            InputKomunikacja.Init();

            Assert.Contains(InputKomunikacja.input, r => r.inputId == 3 && r.zoneId == (byte)TZoneId.ZONE_ID_VENTILATION_1
                && r.eventFlag == (byte)TEventId.EV_ID_VENTILATION_OPEN);
        }

        [Fact]
        public void ActuatorInVentilationZone1GetsTheOpenAndCloseRecords()
        {
            ds.OutputRow actuator = Output.table.First(r => r.ID == 36);
            actuator.StrefaBytowa1 = true;
            // CzasDzialania 7 is expected to show up as the 70 delay checked below.
            actuator.CzasDzialania = 7;

            OutputKomunikacja.Init();

            var actuator1 = OutputKomunikacja.output.Where(r => r.outputId >= 21 && r.outputId <= 23).ToList();
            var open = actuator1.Where(r => r.eventFlag == (byte)TEventId.EV_ID_VENTILATION_OPEN).ToList();
            var close = actuator1.Where(r => r.eventFlag == (byte)TEventId.EV_ID_VENTILATION_CLOSE).ToList();
            // The open records must come in the order 22, 21, 23, and output 23 sets its time to
            // 100.
            Assert.Equal(new byte[] { 22, 21, 23 }, open.Select(r => r.outputId));
            Assert.Equal(100, open.Single(r => r.outputId == 23).setTimeSek);
            // A close record must set output 21 after a delay of 70 seconds.
            Assert.Contains(close, r => r.outputId == 21 && r.outputState == (byte)TOutputSet.OUT_SET && r.delayTimeSek == 70);
            Assert.All(open.Concat(close), r => Assert.Equal((byte)TZoneId.ZONE_ID_VENTILATION_1, r.zoneId));
        }
    }
}
