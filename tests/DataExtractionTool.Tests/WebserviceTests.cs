/*
 * Exercises WebserviceController's uploads, downloads and command polling against the running
 * TransferService, checking the results directly in its data folder. Each transfer file holds
 * random bytes from a fixed seed and is sized just past 1 MiB. Leftover partial files are planted
 * by hand to check that a transfer continues after the bytes already present instead of starting
 * over. A queued command is written as a JSON file to check that the server hands it out once.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Model;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// WebserviceController against the running TransferService stand-in.
    /// </summary>
    public class WebserviceTests : ProgramTests
    {
        public WebserviceTests(StandIns standIns) : base(standIns)
        {
        }

        [Fact]
        public void ChunkedUploadResumesAfterTheBytesTheServerHolds()
        {
            var name = "resume-" + Guid.NewGuid().ToString("N") + ".bin";
            // That is 1,048,576 + 5,000 = 1,053,576 bytes, and seed 3 makes the content the same
            // on every run.
            var content = new byte[1024 * 1024 + 5000];
            new Random(3).NextBytes(content);
            var local = Path.Combine(S.Folder("upload-source"), name);
            File.WriteAllBytes(local, content);
            // An earlier upload was cut off after 1000 bytes: the server keeps them as its partial file.
            var partial = S.ServerPath("uploads", ".partial", "file-" + name);
            Directory.CreateDirectory(Path.GetDirectoryName(partial));
            File.WriteAllBytes(partial, content.Take(1000).ToArray());

            // The whole content must end up in the "resumed" folder as the original bytes, and the
            // partial file must be gone afterwards.
            new WebserviceController().Upload(S.Endpoint, local, "resumed", true, "resumer");

            Assert.Equal(content, File.ReadAllBytes(S.ServerPath("uploads", "resumed", name)));
            Assert.False(File.Exists(partial), "partial upload finished");
        }

        [Fact]
        public void DownloadFetchesAllChunksAndContinuesALeftoverFile()
        {
            var name = "update-" + Guid.NewGuid().ToString("N") + ".bin";
            // That is 1,048,576 + 300 = 1,048,876 bytes, from seed 5.
            var content = new byte[1024 * 1024 + 300];
            new Random(5).NextBytes(content);
            File.WriteAllBytes(Path.Combine(S.TransferData, "downloads", name), content);
            var controller = new WebserviceController();

            var fresh = S.Folder("download-fresh-" + name);
            // A user without a DOMAIN\ prefix works as well.
            var noDomain = new Endpoint { EndpointAddress = S.TransferAddress, Username = "tester", Password = "pw", UniqueKey = S.Endpoint.UniqueKey };
            // DownloadFile returns the full length, 1,048,876, and the fresh folder gets an exact
            // copy.
            Assert.Equal(content.Length, controller.DownloadFile(fresh, noDomain, new DownloadRequest { Filename = name }));
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(fresh, name)));

            // A leftover is kept as it is and only the bytes after it are fetched.
            var resumed = S.Folder("download-resumed-" + name);
            // These 700 zero bytes differ from the file's real start, so the result must be the
            // zeros followed by the content from offset 700, proving they were kept and not
            // fetched again.
            var leftover = new byte[700];
            File.WriteAllBytes(Path.Combine(resumed, name), leftover);
            Assert.Equal(content.Length, controller.DownloadFile(resumed, S.Endpoint, new DownloadRequest { Filename = name }));
            Assert.Equal(leftover.Concat(content.Skip(700)), File.ReadAllBytes(Path.Combine(resumed, name)));
        }

        [Fact]
        public void QueuedCommandIsHandedOutOnce()
        {
            // Polling is enabled for the fixture's endpoint, and the command file goes into its
            // queue folder, queue/<key>/commands.
            new PollController().SavePollSettings(new PollSettings { AllowPolling = true, Endpoint = S.Endpoint });
            var queue = Path.Combine(S.TransferData, "queue", S.Endpoint.UniqueKey, "commands");
            Directory.CreateDirectory(queue);
            File.WriteAllText(Path.Combine(queue, Guid.NewGuid().ToString("N") + ".json"), "{\"Command\":\"Disable\",\"Task\":42,\"Type\":\"Restore\"}");
            var controller = new WebserviceController();

            // The JSON fields map onto the DetCommand, task ID and TaskTypes values checked below;
            // the second call must return nothing, so a command is handed out only once.
            var command = controller.GetCommandsFromServer().Single();

            Assert.Equal(DetCommand.Disable, command.Command);
            Assert.Equal(42, command.Task);
            Assert.Equal(TaskTypes.Restore, command.Type);
            Assert.Empty(controller.GetCommandsFromServer());
        }
    }
}
