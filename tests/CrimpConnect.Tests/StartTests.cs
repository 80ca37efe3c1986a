using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CrimpConnect.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartTakesTheLanguageFromTheIniFileAndOpensTheDeviceScreen()
        {
            Env.Plug();
            Properties.Settings.Default.language = "";
            File.WriteAllText("CrimpConnect.ini", "[InstallSettings]\r\nLanguage=de\r\n");
            Form child = null;
            FormWindowState state = FormWindowState.Normal;
            System.Drawing.Color strip = System.Drawing.Color.Empty;
            using (new Modal(Modal.Dialog<MainApplicationForm>(f =>
            {
                child = f.MdiChildren.Single();
                state = child.WindowState;
                strip = UI.Find<ToolStrip>(f, "toolStrip").BackColor;
                f.Close();
            })))
            {
                Type program = typeof(MainApplicationForm).Assembly.GetType("CrimpConnect.Program");
                program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
            }
            Assert.Equal("de", Properties.Settings.Default.language);
            Assert.IsType<DeviceForm>(child);
            Assert.Equal(FormWindowState.Maximized, state);
            Assert.Equal(new ThemeReader().backStrip, strip);
        }
    }
}
