/*
 * Prepares the application's registry key for tests and runs test code on an STA thread where a
 * timer closes whatever windows it opens. Parallel runs are disabled because every test shares
 * this key and the open-form list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WC7WordButtonAddin.Tests
{
    internal static class Desktop
    {
        public static readonly string AppKeyPath = WCRegistry.RegSoftware + "\\" + WCRegistry.RegistryMainKey + "\\" + WCRegistry.RegistryAppName;

        public static void Install(bool installed)
        {
            // Deleting first, while tolerating a missing key, gives each test a known start.
            Registry.CurrentUser.DeleteSubKeyTree(AppKeyPath, false);
            if (installed)
            {
                Registry.CurrentUser.CreateSubKey(AppKeyPath).Close();
            }
        }

        // Runs action on an STA thread; a form still open after a moment is closed and its caption returned.
        public static List<string> RunClosingForms(Action action)
        {
            List<string> captions = new List<string>();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                // The Windows Forms timer ticks only while the thread pumps messages, as a modal
                // dialog shown by action does, so it ends dialogs that would otherwise block.
                timer.Tick += (sender, e) =>
                {
                    // The list is copied first because closing a form removes it from
                    // Application.OpenForms, which must not change while it is enumerated.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
                timer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "a window stayed open");
            if (error != null)
            {
                throw new AggregateException(error);
            }

            return captions;
        }
    }
}
