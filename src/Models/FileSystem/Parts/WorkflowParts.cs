/*
 * Builds up Workflow trees that arrive in fragments and merges them level by level: workflow, then
 * master (WfMaster), then entry (WfEntry), then the report file and attached files. At each level
 * Equals finds a held match. A node with no match is appended whole with its subtree. A held node
 * with no children simply adopts all incoming ones. At the entry level the held report file is
 * kept if present, while attached files are always appended.
 */
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Items;
using System;
using System.Collections.Generic;

namespace BpDownloader.Models.FileSystem.Parts
{
    /// <summary>
    /// 申請の断片的なファイル構造オブジェクトを結合するためのクラスです.
    /// </summary>
    public class WorkflowParts
    {
        /// <summary>
        /// 申請ディレクトリを取得するためのクラスです.
        /// </summary>
        public List<Workflow> Workflows { get; private set; }

        /// <summary>
        /// 申請情報の断片的なファイル構造オブジェクトを初期化します.
        /// </summary>
        public WorkflowParts()
        {
            this.Workflows = new List<Workflow>();
        }

        /// <summary>
        /// 申請情報の断片的なファイル構造オブジェクトを結合します.
        /// </summary>
        /// <param name="parts">申請情報の断片的なファイル構造オブジェクト</param>
        public void Merge(List<Workflow> parts)
        {
            if (Workflows.Count == 0) // 申請を未だもっていないか
            {
                // The first batch is taken as it is.
                Workflows.AddRange(parts);
            }
            else
            {
                foreach (Workflow newWork in parts)
                {
                    bool foundFlag = false;
                    foreach (Workflow work in Workflows)
                    {
                        // Matching uses Workflow.Equals. There is no break, so every held workflow
                        // equal to the incoming one is merged.
                        if (work.Equals(newWork)) // 同じ申請が存在するか
                        {
                            foundFlag = true;
                            MergeMaster(work, newWork.GetWorkflowMasters());
                        }
                    }
                    if (!foundFlag)
                    {
                        // An unmatched workflow is appended with its whole subtree.
                        Workflows.Add(newWork);
                    }
                }
            }
        }

        /// <summary>
        /// 部分的なファイル構造から申請受付単位情報群を統合します.
        /// </summary>
        /// <param name="src">統合先の申請受付単位情報群</param>
        /// <param name="dsts">統合する申請受付単位情報群</param>
        private void MergeMaster(Workflow src, List<WfMaster> dsts)
        {
            // An empty target adopts every incoming master without comparison.
            if (src.GetWorkflowMasters().Count == 0) // 申請受付単位を1つも持っていない場合
            {
                foreach (Item dst in dsts) // 部品の申請受付単位群を舐める
                {
                    src.AddChild(dst);
                }
            }
            else // 申請受付単位を1つ以上もっている場合
            {
                foreach (WfMaster dstMaster in dsts) // 部品の申請受付単位群を舐める
                {
                    bool foundFlag = false;
                    foreach (WfMaster matMaster in src.GetWorkflowMasters()) // 整合先の申請受付単位群を舐める
                    {
                        // Matching at this level uses WfMaster.Equals.
                        if (matMaster.Equals(dstMaster)) // 同じ事案受付単位が存在するか
                        {
                            foundFlag = true;
                            // A matched master goes one level down to merge its entries.
                            MergeEntry(matMaster, dstMaster.GetWorkflowEntries()); // 整合先の申請受付単位と比較
                        }
                    }
                    if (!foundFlag)
                    {
                        src.AddChild(dstMaster); // 申請受付単位を新規追加
                    }
                }
            }
        }
        
        /// <summary>
        /// 部分的なファイル構造から申請登録単位情報群を統合します.
        /// </summary>
        /// <param name="src">統合先の申請登録単位情報群</param>
        /// <param name="dsts">統合する申請登録単位情報群</param>
        private void MergeEntry(WfMaster src, List<WfEntry> dsts)
        {
            // An empty target adopts every incoming entry without comparison.
            if (src.GetWorkflowEntries().Count == 0) // 申請登録単位を1つももっていない場合
            {
                foreach (Item dst in dsts) // 部品の申請受付単位群を舐める
                {
                    src.AddChild(dst);
                }
            }
            else // 申請登録単位を1つ以上もっている場合
            {
                foreach (WfEntry dstEntry in dsts) // 部品の申請受付単位群を舐める
                {
                    bool foundFlag = false;
                    foreach (WfEntry srcEntry in src.GetWorkflowEntries()) // 整合先の申請受付単位群を舐める
                    {
                        // Matching uses WfEntry.Equals; a matched entry merges both its report and
                        // its attachments.
                        if (srcEntry.Equals(dstEntry)) // 同じ登録回数を発見
                        {
                            foundFlag = true;
                            MergeReportFile(srcEntry, dstEntry.GetWorkflowReportFile()); // 整合先の登録回数と比較する帳票を整合
                            MergeAttachedFile(srcEntry, dstEntry.GetWorkflowAttachedFiles()); // 整合先の登録回数と比較する添付ファイルを整合
                        }
                    }
                    if (!foundFlag)
                    {
                        src.AddChild(dstEntry);
                    }
                }
            }
        }

        /// <summary>
        /// 部分的なファイル構造から帳票情報を統合します.
        /// </summary>
        /// <param name="src">統合先の帳票情報</param>
        /// <param name="dst">統合する帳票情報</param>
        private void MergeReportFile(WfEntry src, Files.WfReportFile dst)
        {
            // A held report wins: an incoming report is used only when the target has none.
            if (src.GetWorkflowReportFile() == null) // 整合先に帳票が追加されていない場合
            {
                // The fragment may carry no report, so null is skipped.
                if (dst != null) // 断片的なファイル構造に帳票が存在した場合
                {
                    src.AddChild(dst); // ファイルを追加
                }
            }
        }
        /// <summary>
        /// Unlike the report file, attached files are added without looking for an equal one
        /// already held.
        /// </summary>
        private void MergeAttachedFile(WfEntry src, List<Files.WfAttachedFile> dsts)
        {
            foreach (Item dst in dsts) // 部品の申請受付単位群を舐める
            {
                src.AddChild(dst);
            }
        }
    }
}
