/*
 * Checks the application's start-up and settings persistence. The splash is run with no licence,
 * the refusal prompt is answered Yes and the registration form closed, and the splash must then go
 * away while Authorize still fails with a message. The settings test saves both JSON files to the
 * personal folder and loads them back unchanged.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HandyModule.Identity;
using Xunit;

namespace MidaRel.Tests
{
    /// <summary>The start, the licence refusal, the settings files.</summary>
    public class StartTests
    {
        [Fact]
        public void Splash_ends_in_the_licence_refusal_and_the_registration_offer_then_closes()
        {
            Data.Reset();
            // Both handlers are registered before the splash is shown, since the prompt and the
            // registration form appear while it runs.
            Ui.Reply("软件未授权", DialogResult.Yes);
            Ui.On<RegisterForm>(f => true, f => f.Close());
            LoadForm splash = Ui.Run(() => { var f = new LoadForm(); f.Show(); return f; });
            // Up to 20 seconds are allowed because the splash loads and checks the licence before
            // the prompt appears.
            Ui.WaitUntil(() => splash.IsDisposed || !splash.Visible, 20000);
            Assert.Contains(Ui.Seen, t => t.Contains("软件未授权,请问是否打开授权注册窗体"));
            Assert.Null(Ui.Run(() => Application.OpenForms.OfType<RegisterForm>().FirstOrDefault()));
            Assert.False(Authorize.Initialization(out string message));
            Assert.False(string.IsNullOrEmpty(message));
        }

        [Fact]
        public void Settings_are_written_to_the_personal_folder_and_read_back()
        {
            Program.Settings.MainFormName = "分拣线A";
            Program.Parameter.Storage1 = "KF01";
            SettingManager.SaveAllSettings();
            Assert.True(File.Exists(Path.Combine(Program.PersonalFolder, "ApplicationConfig.json")));
            Assert.True(File.Exists(Path.Combine(Program.PersonalFolder, "ParametersConfig.json")));
            // The hardware count is taken before loading to check that loading does not add or
            // drop hardware entries.
            int hardware = Program.Parameter.HardwareList.Count;
            SettingManager.LoadAllSettings();
            Assert.Equal("分拣线A", Program.Settings.MainFormName);
            Assert.Equal("KF01", Program.Parameter.Storage1);
            Assert.Equal(hardware, Program.Parameter.HardwareList.Count);
        }
    }
}
