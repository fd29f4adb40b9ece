/*
 * Checks the help menu items and the settings-file copies. The usage window keeps its size across
 * restarts, and the path and version are shown. The settings file is copied to the desktop and
 * back, and any desktop copy that was there before is restored afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FileRenamerSpecific.Tests
{
    public class HelpAndSettingsFileTests
    {
        [Fact]
        public void TheUsageWindowReopensWhereItWasLeft()
        {
            Ui.Run(ui =>
            {
                ui.Click("ToolStripMenuItemUsage");
                var usage = Application.OpenForms.OfType<FormUsage>().Single();
                Assert.Contains("プレビュー", usage.Controls["textBoxUsage"].Text);
                // The size set here is expected again after a restart; only the size is checked,
                // not the position.
                usage.Bounds = new Rectangle(50, 60, 500, 400);

                ui.Restart();
                ui.Click("ToolStripMenuItemUsage");
                usage = Application.OpenForms.OfType<FormUsage>().Single(f => f.Visible);
                Assert.Equal(new Size(500, 400), usage.Size);
            });
        }

        [Fact]
        public void PathAndVersionAreShown()
        {
            Ui.Run(ui =>
            {
                ui.Click("ToolStripMenuItemApplicationPath");
                Assert.EndsWith("FileRenamerSpecific.exe", ui.LastMessage);

                string text = null;
                ui.Dialog = dialog =>
                {
                    text = dialog.Controls["labelVersion"].Text;
                    ((Button)dialog.Controls["buttonOK"]).PerformClick();
                };
                ui.Click("ToolStripMenuItemVersion");
                // The version dialog is expected to show both the application name and the
                // assembly version.
                Assert.Contains("FileRenamerSpecific", text);
                Assert.Contains(typeof(FormMain).Assembly.GetName().Version.ToString(), text);
            });
        }

        [Fact]
        public void TheSettingsFileIsCopiedToTheDesktopAndBack()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            Directory.CreateDirectory(desktop);
            string onDesktop = Path.Combine(desktop, Setting.InfFileName);
            // Any settings file already on the desktop is saved first, and the finally block puts
            // it back or deletes the test's copy.
            string kept = File.Exists(onDesktop) ? File.ReadAllText(onDesktop) : null;
            try
            {
                Ui.Run(ui =>
                {
                    ui.Click("ToolStripMenuItemToDesktop");
                    // At first there is no settings file to copy; after a restart there is one,
                    // and the desktop copy holds the added row.
                    Assert.StartsWith("コピーする設定ファイルがありません", ui.LastMessage);

                    ui.AddNames("abc-001 from the desktop");
                    ui.Restart();
                    ui.Click("ToolStripMenuItemToDesktop");
                    Assert.Contains("abc-001 from the desktop", File.ReadAllText(onDesktop));

                    // The row is deleted and the desktop copy is brought back, so after a restart
                    // the row is listed again.
                    ui.Select(0);
                    ui.Click("ToolStripMenuItemDelete");
                    ui.Click("ToolStripMenuItemToInstallFolder");
                    ui.Restart();
                    Assert.Equal(new[] { "abc-001 from the desktop" }, ui.Rows());
                });
            }
            finally
            {
                if (kept == null)
                    File.Delete(onDesktop);
                else
                    File.WriteAllText(onDesktop, kept);
            }
        }
    }
}
