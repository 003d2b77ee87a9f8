using System;
using System.IO;
using System.Linq;
using JalleRio.ZendeNia.Lib;
using JalleRio.ZendeNia.Lib.Configuration;
using JalleRio.ZendeNia.Lib.Job.Setting;
using JalleRio.ZendeNia.Lib.Job.Setting.Section;
using Xunit;

// Jobs, servers and settings are shared by the whole process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalleRio.ZendeNia.Lib.Tests
{
    // The folders are static settings of the whole process, so these tests run alone.
    [Collection("SourceEdition")]
    public class LibraryTests
    {
        private static string NewTestFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ZendeNiaLibTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void SavedJobIsFoundAndLoadedWithItsSections()
        {
            string folder = NewTestFolder();
            ApplicationConfiguration.JobsDirectory = folder;
            ApplicationConfiguration.LogFilesDirectory = folder;

            JobSettings job = new JobSettings();
            job.GeneralSection.Description = "Nieuws";
            job.SourceSection.Source = SourceEnum.LocalNetwork;
            job.SourceSection.File = @"/data/nieuws.mp3";
            job.DestionationSection.DestionationDirectories.Add(@"/data/uit");

            Assert.True(JobAdmin.DefaultInstance.Save(job, out string error), error);
            // A damaged job file beside it is passed over.
            File.WriteAllText(Path.Combine(folder, "Kapot" + ApplicationConfiguration.JobFileExtensie), "<zendenia version=\"6.2");

            JobAdmin reread = new JobAdmin();
            Assert.Contains(reread.GetAvailableJobs(), j => j.GeneralSection.Guid == job.GeneralSection.Guid);
            JobSettings loaded = reread.Load(job.GeneralSection.Guid);
            Assert.Equal("Nieuws", loaded.GeneralSection.Description);
            Assert.Equal(SourceEnum.LocalNetwork, loaded.SourceSection.Source);
            Assert.Equal(@"/data/nieuws.mp3", loaded.SourceSection.File);
            Assert.Equal(new[] { @"/data/uit" }, loaded.DestionationSection.DestionationDirectories.ToArray());
        }

        [Fact]
        public void ValidateRefusesJobWithoutSource()
        {
            JobSettings job = new JobSettings();
            job.GeneralSection.Description = "Zonder bron";

            Assert.Contains("[Bron] Er is geen bron opgegeven.", job.Validate());
        }

        [Fact]
        public void InitCreatesTheFolders()
        {
            string folder = NewTestFolder();
            ApplicationConfiguration.JobsDirectory = Path.Combine(folder, "jobs");
            ApplicationConfiguration.TemporaryDirectory = Path.Combine(folder, "temp");
            ApplicationConfiguration.LogFilesDirectory = Path.Combine(folder, "logfiles");

            Assert.True(Main.Init());

            Assert.True(Directory.Exists(ApplicationConfiguration.JobsDirectory));
            Assert.True(Directory.Exists(ApplicationConfiguration.TemporaryDirectory));
            Assert.True(Directory.Exists(ApplicationConfiguration.LogFilesDirectory));
            Assert.True(Directory.Exists(ApplicationConfiguration.CacheDirectory));
        }
    }
}
