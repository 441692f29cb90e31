/*
 * Downloads one action's file asynchronously through DownloadWebClient and reports the outcome
 * through events. Download starts the transfer together with a one-shot stall timer. Each progress
 * callback re-arms the timer, and if the timer fires it cancels the transfer. Cancel and the timer
 * both cancel through CancelAsync, but only Cancel sets isUserCanceled. That flag decides whether
 * the completion handler raises Suspended or Aborted, or instead raises Completed with a
 * classified result. The public methods and all client and timer callbacks lock syncObject, so the
 * flags and the timer change under one lock.
 */
using BpDownloader.Commons;
using BpDownloader.Models.Download.Actions.Progress;
using BpDownloader.Models.Download.Actions.Result;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Timers;

namespace BpDownloader.Models.Download.Actions.Commands.Receivers
{
    public class Downloader : IDownloader
    {
        private DownloadWebClient client;
        /// <summary>
        /// The value is in seconds and is read from the settings each time, with the default used
        /// as the fallback. Only the constructor reads it, so a setting of 30 gives a 30000 ms
        /// interval, and a changed setting affects only Downloaders created afterwards.
        /// </summary>
        private int KEEP_ALIVE_TIMEOUT { get { return Settings.GetPropertyToInt("Download", "Timeout", int.Parse(Settings.DEFAULT_DOWNLOAD_TIMEOUT)); } }
        private System.Timers.Timer KeepAliveTimer { get; set; }

        /// <summary>
        /// Every event starts with an empty handler, so Invoke never needs a null check.
        /// </summary>
        public event Action<AbstractAction> Started = (a) => { };
        public event Action<IActionProgress> ProgressChanged = (a) => { };
        public event Action<ActionResult, CommandResultKind> Completed = (a, c) => { };
        public event Action<ActionResult> Suspended = (a) => { };
        public event Action<ActionResult> Aborted = (a) => { };

        private object syncObject;
        /// <summary>
        /// isAbort chooses Aborted over Suspended. isUserCanceled tells a Cancel call apart from a
        /// timeout cancel.
        /// </summary>
        private bool isAbort;
        private bool isUserCanceled;

        public Downloader()
        {
            client = new DownloadWebClient();
            client.DownloadProgressChanged += ClientProgressChanged;
            client.DownloadFileCompleted += ClientFileCompleted;

            KeepAliveTimer = new System.Timers.Timer(KEEP_ALIVE_TIMEOUT * 1000);
            // One-shot: fires once after the interval with no progress, and is re-armed by
            // Download and ClientProgressChanged.
            KeepAliveTimer.AutoReset = false;
            KeepAliveTimer.Stop();
            KeepAliveTimer.Elapsed += Timeouted;

            syncObject = new object();
            isAbort = false;
            isUserCanceled = false;
        }

        public void Download(AbstractAction action)
        {
            lock (syncObject)
            {
                // A null action starts nothing and raises no event.
                if (action == null)
                {
                    return;
                }

                // The progress object is passed as the client's user state and is cast back in
                // both client handlers, so it is how a callback finds its action.
                var progress = new ActionProgress(action); 
                var uri = action.GetDownloadUri();

                // The target folder has to exist before the client creates the file in it.
                Directory.CreateDirectory(action.GetDirectoryPath());

                // Set replaces the value, so repeated calls on the same client keep one User-Agent.
                client.Headers.Set("User-Agent", BpApplication.UserAgent);
                // The local file path is the action's folder plus its name. The completion handler
                // rebuilds the same path to delete a partial file.
                client.DownloadFileAsync(uri, action.GetDirectoryPath() + "\\" + action.GetName(), progress);

                // The stall timer runs from the start, so a server that never sends data also
                // times out; each progress event re-arms it.
                KeepAliveTimer.Stop();
                KeepAliveTimer.Start();

                Started.Invoke(action);
            }
        }

        public void Cancel(bool isAbort)
        {
            lock (syncObject)
            {
                // When the client is busy, the outcome arrives later through ClientFileCompleted.
                // When it is idle, Aborted or Suspended is raised at once with a null result, so
                // handlers must accept null.
                if (client.IsBusy)
                {
                    this.isAbort = isAbort;
                    isUserCanceled = true;

                    client.CancelAsync();
                }
                else
                {
                    if (isAbort)
                    {
                        Aborted.Invoke(null);
                    }
                    else
                    {
                        Suspended.Invoke(null);
                    }
                }
            }
        }

        private void ClientProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            lock (syncObject)
            {
                var progress = (ActionProgress)e.UserState;
                progress.Update(e);

                // 進捗状況を通知する
                ProgressChanged.Invoke(progress);

                // ダウンロード継続のためにタイマーを再設定する
                KeepAliveTimer.Stop();
                KeepAliveTimer.Start();
            }
        }

        private void ClientFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            lock (syncObject)
            {
                var progress = (ActionProgress)e.UserState;

                // Only a cancel started by Cancel reaches this branch. The flag is reset so that a
                // later timeout is not taken for a user cancel. File.Delete raises no error for a
                // missing file, so OK here also covers the case where nothing was written.
                if (e.Cancelled && isUserCanceled)
                {
                    isUserCanceled = false;

                    var kind = ActionResultKind.OK;
                    try
                    {
                        // Any failure makes the result CANNOT_DELETE.
                        File.Delete(progress.Action.GetDirectoryPath() + "\\" + progress.Action.GetName());
                    }
                    catch (Exception)
                    {
                        kind = ActionResultKind.CANNOT_DELETE;
                    }
                    var actionResult = new ActionResult(progress.Action, kind);

                    if (isAbort)
                    {
                        Aborted.Invoke(actionResult);
                    }
                    else
                    {
                        Suspended.Invoke(actionResult);
                    }
                }
                else
                {
                    // Success, errors and timeout cancels all arrive here. Any result other than
                    // OK removes the partial file, and a failed delete turns the result into
                    // CANNOT_DELETE.
                    var kind = GetDownloadResultKind(e.Error, progress.Action.GetDirectoryPath() + "\\" + progress.Action.GetName());
                    if (kind != ActionResultKind.OK)
                    {
                        try
                        {
                            File.Delete(progress.Action.GetDirectoryPath() + "\\" + progress.Action.GetName());
                        }
                        catch (Exception)
                        {
                            kind = ActionResultKind.CANNOT_DELETE;
                        }
                    }
                    var actionResult = new ActionResult(progress.Action, kind);

                    // The result is mapped to a command kind. For example, a 404 gives NOT_FOUND,
                    // which maps to FAILED.
                    Completed.Invoke(actionResult, GetCommandResultKind(actionResult.Result));
                }
            }
        }

        private void Timeouted(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, hence the lock. isUserCanceled stays false, so
            // the completion is classified. An error with RequestCanceled status is logged as a
            // timeout and becomes CONNECT_FAILURE, which maps to RETRY.
            lock (syncObject)
            {
                // タイムアウトなのでキャンセル処理を行う
                client.CancelAsync();
            }
        }

        //エラー情報取得(ダウンロード失敗時の処理)
        private ActionResultKind GetDownloadResultKind(Exception e, string localPath)
        {
            // A null error means the transfer finished without a failure.
            if (e == null)
            {
                BpApplication.Log.Info("正常にダウンロードしました。" + localPath);
                return ActionResultKind.OK;
            }

            if (e is WebException error)
            {
                if (error.Status == WebExceptionStatus.ProtocolError)
                {
                    // A ProtocolError carries the server's HTTP response, which is read for its
                    // status code.
                    var response = (HttpWebResponse)error.Response;
                    if (response.StatusCode == HttpStatusCode.NotFound) //- ファイルが存在していない場合
                    {
                        BpApplication.Log.Error("ファイルが存在していません。他リクエストにより削除された可能性があります。" + localPath);
                        return ActionResultKind.NOT_FOUND;
                    }
                    else if (response.StatusCode == HttpStatusCode.Forbidden) //- ファイルが存在していない場合
                    {
                        // A 403 is logged and classified exactly like a 404.
                        BpApplication.Log.Error("ファイルが存在していません。他リクエストにより削除された可能性があります。" + localPath);
                        return ActionResultKind.NOT_FOUND;
                    }
                    else
                    {
                        // Every other status code falls into the default case. For example, a 503
                        // becomes INTERNAL_SERVER_ERROR.
                        switch (response.StatusCode)
                        {
                            case HttpStatusCode.InternalServerError:
                            case HttpStatusCode.NotImplemented:
                            default:
                                BpApplication.Log.Error("サーバーに障害が発生しました。" + localPath, e);
                                return ActionResultKind.INTERNAL_SERVER_ERROR;
                        }
                    }
                }
                else if (error.Status == WebExceptionStatus.ConnectFailure || error.Status == WebExceptionStatus.NameResolutionFailure)
                {
                    BpApplication.Log.Error("サーバーに接続できませんでした。" + localPath);
                    return ActionResultKind.CONNECT_FAILURE;
                }
                else if (error.Status == WebExceptionStatus.RequestCanceled)
                {
                    BpApplication.Log.Error("ファイルのダウンロード中にタイムアウトが起こりました。" + localPath);
                    return ActionResultKind.CONNECT_FAILURE;
                }
                else
                {
                    BpApplication.Log.Error("ネットワークへのアクセスでエラーが発生しました。" + localPath, error);
                    return ActionResultKind.NETWORK_ERROR;
                }
            }
            else
            {
                BpApplication.Log.Error("ダウンロード中にエラーが発生しました。" + localPath, e);
                return ActionResultKind.UNKNOWN;
            }
        }

        /// <summary>
        /// Server-side and delete failures map to FAILED. Connection, network and unknown errors
        /// map to RETRY. For example, CONNECT_FAILURE gives RETRY and CANNOT_DELETE gives FAILED.
        /// </summary>
        private CommandResultKind GetCommandResultKind(ActionResultKind kind)
        {
            if (kind == ActionResultKind.NOT_FOUND
                || kind == ActionResultKind.INTERNAL_SERVER_ERROR
                || kind == ActionResultKind.CANNOT_DELETE)
            {
                return CommandResultKind.FAILED;
            }

            if (kind == ActionResultKind.CONNECT_FAILURE
                || kind == ActionResultKind.NETWORK_ERROR
                || kind == ActionResultKind.UNKNOWN)
            {
                return CommandResultKind.RETRY;
            }

            // OK, and any kind not listed above, maps to OK.
            return CommandResultKind.OK;
        }
    }
}
