/*
 * Tests the registry wrapper and the message box against the current user's registry. Each test
 * first creates or removes the application key, and Dispose removes it afterwards.
 * Desktop.RunClosingForms runs the calls and returns the captions of windows its timer had to
 * close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace WC7WordButtonAddin.Tests
{
    public class JobTests : IDisposable
    {
        private readonly WCRegistry registry = new WCRegistry();
        private readonly string flag = WCRegistry.RegistryValueAddinConvertMessageBox;

        /// <summary>
        /// xUnit disposes each test's instance, so no key outlives a test.
        /// </summary>
        public void Dispose()
        {
            Desktop.Install(false);
        }

        [Fact]
        public void DoNotShowBoxStoresEveryToggleAndOkCloses()
        {
            Desktop.Install(true);
            List<object> seen = new List<object>();
            List<string> leftOpen = Desktop.RunClosingForms(() =>
            {
                MessageBoxForm form = new MessageBoxForm();
                CheckBox box = (CheckBox)form.Controls["cbkDoNotShow"];
                // These checks run inside the dialog's own message loop, which is why Modal is
                // expected to be true.
                form.Shown += (sender, e) =>
                {
                    seen.AddRange(new object[] { form.Text, form.Controls["labelMessage"].Text, form.Modal });
                    // The flag starts false and each toggle is written at once, so after
                    // unchecking, the raw value is the string False.
                    seen.Add(registry.GetRegistryKeyBool(flag));
                    box.Checked = true;
                    seen.Add(registry.GetRegistryKeyBool(flag));
                    box.Checked = false;
                    seen.Add(registry.GetWCRegistryKey(flag));
                    box.Checked = true;
                    ((Button)form.Controls["btnOK"]).PerformClick();
                };
                form.ShowMessageBox("Done.", flag);
            });

            Assert.Equal(new object[] { "Conversion complete", "Done.", true, false, true, "False" }, seen);
            // An empty list means OK closed the dialog before the helper's timer did.
            Assert.Empty(leftOpen);
            // The last toggle, checked, is the value that stays stored.
            Assert.True(registry.GetRegistryKeyBool(flag));
        }

        [Fact]
        public void GetAddinTemplateStoresTheDefaultOnFirstReadThenReturnsWhatIsSet()
        {
            Desktop.Install(true);
            List<string> seen = new List<string>();
            Desktop.RunClosingForms(() =>
            {
                // The first read is expected to store the default, which the raw read on the next
                // line confirms.
                seen.Add(registry.GetAddinTemplate());
                seen.Add(registry.GetWCRegistryKey(WCRegistry.RegistryValueAddinTemplate));
                registry.SetAddinTempalte("Convert to Text");
                seen.Add(registry.GetAddinTemplate());
            });

            Assert.Equal(new[] { "Convert to HTML", "Convert to HTML", "Convert to Text" }, seen);
        }

        [Fact]
        public void GetWCStartPathShowsItsMessageWhenMissingElseReturnsThePath()
        {
            Desktop.Install(true);
            List<string> seen = new List<string>();
            List<string> shown = Desktop.RunClosingForms(() =>
            {
                // With the key present but no start path, this returns empty and shows one message
                // captioned WCRegistry.WordCleaner.
                seen.Add(registry.GetWCStartPath());
                registry.GetWCMainKey().SetValue(WCRegistry.RegistryValueWCStartPath, "/opt/app");
                seen.Add(registry.GetWCStartPath());
            });

            Assert.Equal(new[] { string.Empty, "/opt/app" }, seen);
            Assert.Equal(new[] { WCRegistry.WordCleaner }, shown);
        }

        [Fact]
        public void WhenNotInstalledItSaysSoReturnsEmptyAndStoresNothing()
        {
            Desktop.Install(false);
            List<object> seen = new List<object>();
            List<string> shown = Desktop.RunClosingForms(() =>
            {
                // Without the key, these six calls return null, empty or false, show seven
                // messages between them, and must not create the key.
                seen.Add(registry.GetWCMainKey());
                seen.Add(registry.GetWCRegistryKey(WCRegistry.RegistryValueWCStartPath));
                seen.Add(registry.GetAddinTemplate());
                seen.Add(registry.GetRegistryKeyBool(flag));
                registry.SetAddinTempalte("Convert to Text");
                registry.SetRegistryKeyBool(flag, true);
            });

            Assert.Equal(new object[] { null, string.Empty, string.Empty, false }, seen);
            Assert.Equal(7, shown.Count);
            Assert.All(shown, caption => Assert.Equal(WCRegistry.WordCleaner, caption));
            Assert.Null(Registry.CurrentUser.OpenSubKey(Desktop.AppKeyPath));
        }
    }
}
