/*
 * Logs in for real, builds a team's folder tree from the server, and runs a FileJob for one folder
 * through a JobManager backed by a real ReceiveManager. It then checks that every action left a
 * file on disk whose length matches the action's byte size. LoginAndBuildTeam must run first,
 * because the member and its teams exist only after Login succeeds. Run turns the manager's two
 * end events into one awaitable task, and WithTimeout bounds that wait so a stuck job fails the
 * test instead of hanging it.
 */
using System.Linq;
using System.Threading.Tasks;
using BpDownloader.Commons.Request;
using BpDownloader.Models.Download.Actions.Commands;
using BpDownloader.Models.Download.Job;
using BpDownloader.Models.Download.Job.Result;
using BpDownloader.Models.Download.Job.Settings;
using BpDownloader.Models.FileSystem.Directories;
using Xunit;

namespace BpDownloader.Tests
{
    public class JobManagerTests
    {
        /// <summary>
        /// ログインしてチームを組み立てたチームのフォルダを, 本物の ReceiveManager でダウンロードします.
        /// </summary>
        public static async Task<Team> LoginAndBuildTeam(int teamId)
        {
            // Asserting the login result keeps a failed login from reaching GetMember, whose teams
            // every later step depends on.
            Assert.True(await new HttpAuthorizeRequest().Login("demo-code"));
            var member = await new HttpResourceRequest().GetMember();
            // First throws when the member has no team with this id, so a wrong id fails the test
            // here.
            Team team = member.Teams.First(t => t.Id == teamId);
            await team.CreateTeamFolder(new HttpResourceRequest());
            return team;
        }

        /// <summary>
        /// ジョブを開始し, 完了または未完了で終わるまで待ちます.
        /// </summary>
        public static Task<JobResult> Run(JobManager manager, AbstractJob job)
        {
            // One source serves both outcomes; TrySetResult lets whichever event fires first set
            // the result and ignores any later call.
            var done = new TaskCompletionSource<JobResult>();
            manager.JobCompleted += (j, r) => done.TrySetResult(r);
            manager.JobInCompleted += (j, r) => done.TrySetResult(r);
            // The handlers are attached before Start, so an outcome raised while Start is still
            // running is not missed.
            manager.Start(job);
            return done.Task;
        }

        [Fact]
        public async Task FolderJobDownloadsEveryFileWithTheServersBytes()
        {
            Team team = await LoginAndBuildTeam(10);
            // Takes the first folder with at least two direct files, so the job has more than one
            // action to check.
            Folder folder = team.GetChildrenRecursive().OfType<Folder>().First(f => f.GetChildrenFiles().Count >= 2);
            var settings = new FileSettings { Team = team };
            settings.DownloadDirectories.Add(folder);
            string path = TestEnvironment.NewTempDirectory();
            var job = new FileJob(path, settings);

            JobResult result = await Run(new JobManager(new ReceiveManager()), job).WithTimeout();

            Assert.Equal(folder.GetChildrenFiles().Count, job.Actions.Count);
            Assert.Equal(job.Actions.Count, result.Successes.Count);
            Assert.Empty(result.Failes);
            foreach (var action in job.Actions)
            {
                // The saved path is rebuilt from the action's own directory and name, joined with
                // a backslash.
                var info = new System.IO.FileInfo(action.GetDirectoryPath() + "\\" + action.GetName());
                Assert.True(info.Exists, info.FullName);
                Assert.Equal(action.GetByteSize(), info.Length);
            }
        }
    }

    internal static class TaskExtensions
    {
        /// <summary>
        /// 30秒で終わらなければ失敗にします.
        /// </summary>
        public static async Task<T> WithTimeout<T>(this Task<T> task)
        {
            // WhenAny completes with whichever task ends first; if the 30000 ms delay wins, the
            // assertion fails with the message, otherwise awaiting the already finished task
            // returns its value or rethrows its exception.
            Assert.True(await Task.WhenAny(task, Task.Delay(30000)) == task, "時間内に終わりませんでした.");
            return await task;
        }
    }
}
