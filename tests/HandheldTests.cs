/*
 * Covers two handheld-related features: the default narrative records and the transfer form. The
 * form runs a queue of file downloads, uploads and system commands against the address in app
 * settings, and a failing task ends the run.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using UltraWave_Suite.Device.Synchronisation;
using UltraWave_Suite.Persistency.DAL;
using UltraWave_Suite.Persistency.Model;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class HandheldTests
    {
        /// <summary>
        /// The handheldFolder setting, resolved under the test's base directory. The transfer test
        /// writes /var/lock/info.xml under it before asking the form to download that path.
        /// </summary>
        private static string DeviceFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["handheldFolder"]); }
        }

        [Fact]
        public void DefaultNarrativesCreatedAtStart()
        {
            // Clearing the cache makes Get read the stored records rather than cached ones.
            PersistenceFacade.GetInstance.ClearCache();
            Narrative[] narratives = PersistenceFacade.GetInstance.Get(Narrative.className).Cast<Narrative>().ToArray();
            Assert.Equal(19, narratives.Length);
            Assert.Equal("Lubrication needed", narratives[0].m_message);
            // The 19 narratives come back in order, numbered 1 to 19 in m_order.
            Assert.Equal(Enumerable.Range(1, 19), narratives.Select(n => n.m_order));
        }

        [Fact]
        public void TransferFormRunsItsQueueAndStopsAtAFailure()
        {
            Directory.CreateDirectory(Path.Combine(DeviceFolder, "var", "lock"));
            File.WriteAllText(Path.Combine(DeviceFolder, "var", "lock", "info.xml"), "<info/>");
            string local = Path.GetTempFileName(), upload = Path.GetTempFileName();
            using (TransferForm form = new TransferForm(ConfigurationManager.AppSettings["handheldAddress"], true, null, null, null))
            {
                form.AddDownloadScpFile(local, "/var/lock/info.xml");
                form.AddUploadScpFile(upload, "/home/predmain.db");
                form.AddSystemCommandScp("/sbin/reboot", false);
                // ShowDialog runs the three queued tasks, and the progress bar ends at 3, one step
                // per task.
                form.ShowDialog();
                Assert.True(form.p_result);
                Assert.Equal(3, StartTests.Field<System.Windows.Forms.ProgressBar>(form, "pbTransfer").Value);

                // A file the handheld lacks fails the run; the tasks after it don't run.
                form.ClearFiles();
                // The queue was cleared, so only this failing download and the command after it
                // are queued.
                form.AddDownloadScpFile(local, "/var/lock/missing.xml");
                form.AddSystemCommandScp("/sbin/poweroff", false);
                form.ShowDialog();
                Assert.False(form.p_result);
                // The bar stays at 0: the first task failed and the next never ran.
                Assert.Equal(0, StartTests.Field<System.Windows.Forms.ProgressBar>(form, "pbTransfer").Value);
            }
        }
    }
}
