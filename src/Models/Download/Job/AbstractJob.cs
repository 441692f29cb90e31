/*
 * Base for download jobs. It holds the actions to run and the list written to the suspend file,
 * and it reconciles that list against a freshly built one. Only SuspendActions reaches the XML:
 * Actions and CurrentPath are ignored by XmlSerializer, and the XmlArrayItem attributes name the
 * concrete action types the serializer accepts in that list. Subclasses build their actions and
 * start them from Start. They call Sync with a fresh list so that each suspended action is marked
 * latest, updated, ignored or missing.
 */
using System;
using BpDownloader.Models.Download.Actions;
using System.Collections.Generic;
using System.Threading.Tasks;
using BpDownloader.Models.Download.Job.Settings;
using System.Xml.Serialization;
using BpDownloader.Commons;
using System.IO;
using BpDownloader.Commons.Request;
using BpDownloader.Models.FileSystem.Directories;

namespace BpDownloader.Models.Download.Job
{
    //identification code: AP-DOWNLOADER-008-DOWNLOADER-001
    [Serializable()]
    public abstract class AbstractJob
    {
        public abstract AbstractSettings GetSettings();

        [XmlArrayItem(typeof(FilecabinetAction))]
        [XmlArrayItem(typeof(WorkflowAction))]
        [XmlArrayItem(typeof(WorkflowAttachedAction))]
        [XmlArrayItem(typeof(DennoAttachedAction))]

        public List<AbstractAction> SuspendActions { get; set; }

        [XmlIgnore]
        public List<AbstractAction> Actions { get; protected set; }

        [XmlIgnore]
        public string CurrentPath { get; set; }
        /// <summary>
        /// Parameterless constructor for XmlSerializer; it leaves both lists and CurrentPath unset.
        /// </summary>
        public AbstractJob() { }

        public AbstractJob(string currentPath)
        {
            this.CurrentPath = currentPath;
            SuspendActions = new List<AbstractAction>();
            Actions = new List<AbstractAction>();
        }
        
        //===================================
        //機能：ジョブ開始
        //===================================
        public abstract Task Start(JobManager manager, IResourceRequest request);

        public virtual void Complete(){ }
        public virtual void InComplete(){}

        public virtual void ShowResult() { }

        //===================================
        //機能：ディレクトリの同期
        //===================================
        protected void Sync(List<AbstractAction> syncActions)
        {
            // Sync rebuilds Actions from scratch and replaces SuspendActions with
            // syncSuspendActions at the end, so neither list keeps entries from before the call.
            var syncSuspendActions = new List<AbstractAction>();
            Actions = new List<AbstractAction>();
            foreach (var suspendAction in SuspendActions)
            {
                // IndexOf matches by the actions' own equality, so a suspended action and its
                // fresh counterpart are distinct objects that compare equal. A fresh action with
                // no suspended counterpart is never visited by this loop and lands in neither
                // list.
                var index = syncActions.IndexOf(suspendAction);

                //index 存在
                if (index != -1)
                {
                    //ファイルの有無：あり
                    if (File.Exists(syncActions[index].GetDirectoryPath() + "\\" + syncActions[index].GetName()))
                    {
                        //更新日：一致
                        if (suspendAction.GetDate() == syncActions[index].GetDate())
                        {
                            // VersionKind is set on the original objects before DeepCopy, so the
                            // items in SuspendActions and the syncActions entries passed in are
                            // changed too; each list gets its own copy.
                            suspendAction.VersionKind = ActionVersionKind.LATEST;
                            this.Actions.Add(suspendAction.DeepCopy());
                            syncSuspendActions.Add(suspendAction.DeepCopy());
                        }
                        //更新日：違う
                        else
                        {
                            syncActions[index].VersionKind = ActionVersionKind.UPDATE;
                            this.Actions.Add(syncActions[index].DeepCopy());
                            syncSuspendActions.Add(syncActions[index].DeepCopy());
                        }
                    }
                    //ファイルの有無：なし
                    else
                    {
                        // When the file is gone from disk, Actions gets the suspended copy marked
                        // IGNORE plus the fresh action, while only the fresh action is kept for
                        // the next suspend file.
                        suspendAction.VersionKind = ActionVersionKind.IGNORE;
                        this.Actions.Add(suspendAction.DeepCopy());
                        this.Actions.Add(syncActions[index].DeepCopy());
                        syncSuspendActions.Add(syncActions[index].DeepCopy());
                    }
                }
                //index 存在しない
                else
                {
                    //ファイルが無い
                    suspendAction.VersionKind = ActionVersionKind.MISSING;
                    // Missing actions go only into Actions and drop out of SuspendActions.
                    this.Actions.Add(suspendAction.DeepCopy());
                }
            }
            SuspendActions = syncSuspendActions;
        }

        public abstract void SyncTeamData(Team team);

        public abstract void SyncTeamData(Team team,ICommandLine icmd);
    }
}
