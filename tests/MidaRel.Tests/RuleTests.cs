/*
 * Tests sorting and support rules without going through the main window. Process builds a
 * BindingProcess over a batch of plasma bags and records, through its events, every channel chosen
 * and every check message. Codes are then fed in with ManualInputData. Other tests cover the box
 * code counter file and the fallback to the settings backup. The constructor's empty Ui.Run makes
 * program start-up happen before any rule is used.
 */
using System.Collections.Generic;
using System.IO;
using HandyModule;
using HandyProcess;
using MidaRel.Enums;
using MidaRel.Models;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>The rules the jobs rest on: channel choice, code parsing, settings fallback.</summary>
    public class RuleTests
    {
        /// <summary>The program's start-up set-up (settings, database) happens with the UI thread.</summary>
        public RuleTests() => Ui.Run(() => { });

        /// <summary>
        /// The print handler fills in a box value and number from the event index, so a passing
        /// check message ends in BOX plus that index. Every bag gets inYear "0" and the given
        /// quarantine state and type.
        /// </summary>
        private static (BindingProcess process, List<int> channels, List<string> messages) Process(params (string code, string q, string t)[] bags)
        {
            var process = new BindingProcess { StationId = "ST01", WorkTask = new WorkOrderModel { Lv1GradePackageNumbers = 2 } };
            var channels = new List<int>();
            var messages = new List<string>();
            process.OnPrintMessagedEvent += (s, e) => { e.Value = "BOX" + e.Index; e.Number = "N" + e.Index; };
            process.OnDataGroupedEvent += (s, e) => channels.Add(e.Group);
            process.OnDataCheckedEvent += (s, e) => messages.Add(e.Result + ":" + e.Message);
            foreach (var bag in bags)
                process.BatchPlasmas.Add(bag.code, new PlasmaData { plasmaNo = bag.code, quarantineMeetState = bag.q, type = bag.t, inYear = "0" });
            return (process, channels, messages);
        }

        [Fact]
        public void Channels_of_one_type_fill_the_open_box_first_then_the_one_with_fewest_bags()
        {
            // The shared parameter is switched for this test only and put back to Unknown in
            // finally, since Program.Parameter is shared by all tests.
            Program.Parameter.GroupDataType5 = EGroupDataType.PlasmaSorting1;
            try
            {
                var codes = new[] { "ST0100000000001", "ST0100000000002", "ST0100000000003", "ST0100000000004", "ST0100000000005" };
                var (process, channels, _) = Process(System.Array.ConvertAll(codes, c => (c, "0", "2")));
                foreach (string code in codes)
                    process.ManualInputData(code);
                // Five bags of one type land on channels 1, 1, 5, 5, 1. That gives three on
                // channel 1 and two on channel 5, matching the level 1 and level 2 counters.
                Assert.Equal(new[] { 1, 1, 5, 5, 1 }, channels);
                Assert.Equal(3, process.Counter.Group1SortLv1Counter);
                Assert.Equal(2, process.Counter.Group1SortLv2Counter);
            }
            finally
            {
                Program.Parameter.GroupDataType5 = EGroupDataType.Unknown;
            }
        }

        [Fact]
        public void A_read_uses_its_first_code_of_the_batch_short_codes_get_the_station_id_and_unknown_bags_go_to_an_unknown_channel()
        {
            var (process, channels, messages) = Process(("ST0100000000001", "1", "2"));
            // NOISE is not a batch code. The 11-digit code gets the station id ST01 in front,
            // matches the seeded bag, and passes on channel 4 with box BOX0.
            process.ManualInputData("NOISE,00000000001,ST0100000000009");
            // A second read of the same short code and a code that is not in the batch both end on
            // channel 5 with a failed check.
            process.ManualInputData("00000000001");
            process.ManualInputData("ST0199999999999");
            Assert.Equal(new[] { 4, 5, 5 }, channels);
            Assert.Equal(new[] { "True:4#-BOX0", "False:5#", "False:5#" }, messages);
            // Three scans in all: one good and two not.
            Assert.Equal(new[] { 3, 1, 2 }, new[] { process.Counter.ScanAllCounter, process.Counter.ScanOKCounter, process.Counter.ScanNGCounter });
        }

        [Fact]
        public void A_box_code_counter_that_cannot_be_read_issues_no_code_and_the_next_code_goes_on_from_it()
        {
            // Substring(6) takes the numeric tail of the code, which is compared as an integer
            // below.
            string first = CodeGeneration.GetLevelPureCode3();
            // Another reader holds the counter file for a moment and lets only writers in.
            using (new FileStream(Path.Combine(Helpers.AppDataPath, "GenerationCode3.dat"), FileMode.Open, FileAccess.Read, FileShare.Write))
                Assert.Throws<IOException>(() => CodeGeneration.GetLevelPureCode3());
            // After the failed call the next code is exactly one past the first, so the failure
            // used up no number.
            Assert.Equal(int.Parse(first.Substring(6)) + 1, int.Parse(CodeGeneration.GetLevelPureCode3().Substring(6)));
        }

        [Fact]
        public void Corrupt_settings_are_read_back_from_their_backup()
        {
            Program.Parameter.LineCode = "CX-BAK";
            // Saved twice so that the backup copy, as well as the main file, holds CX-BAK.
            SettingManager.SaveAllSettings();
            SettingManager.SaveAllSettings();
            // The main file is overwritten with invalid JSON, so loading must fall back to the
            // backup.
            File.WriteAllText(Path.Combine(Program.PersonalFolder, "ParametersConfig.json"), "{ not json");
            SettingManager.LoadParametersConfig();
            Assert.Equal("CX-BAK", Program.Parameter.LineCode);
        }
    }
}
