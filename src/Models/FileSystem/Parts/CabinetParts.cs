/*
 * Builds up Cabinet trees that arrive in fragments and joins them into one set keyed by cabinet
 * Id. The first batch is taken as it is. In later batches, a cabinet whose Id is already held has
 * each of its folders grafted into the held cabinet by MergeItem. A cabinet with a new Id is
 * appended. MergeItem finds folders in the held tree by Id through GetMergeFolder.
 */
using BpDownloader.Models.FileSystem.Directories;
using BpDownloader.Models.FileSystem.Items;
using BpDownloader.Models.FileSystem.Files;
using System.Collections.Generic;

namespace BpDownloader.Models.FileSystem.Parts
{
    public class CabinetParts
    {
        /// <summary>
        /// 文書の表示を行います.
        /// </summary>
        public List<Cabinet> Cabinets { get; private set; }

        /// <summary>
        /// 文書の断片的なファイル構造オブジェクトを初期化します.
        /// </summary>
        public CabinetParts()
        {
            // The setter is private, so after construction only Merge changes the contents.
            this.Cabinets = new List<Cabinet>();
        }

        /// <summary>
        /// 文書の断片的なファイル構造オブジェクトを結合します.
        /// </summary>
        /// <param name="parts">文書の断片的なファイル構造オブジェクト</param>
        public void Merge(List<Cabinet> parts)
        {
            if (Cabinets.Count == 0) // 文書を未だもっていないか
            {
                // The first batch is added whole, with no check for repeated Ids inside it.
                Cabinets.AddRange(parts);
            }
            else
            {
                foreach (Cabinet newCabinet in parts)
                {
                    bool foundFlag = false;
                    // No break here, so if several held cabinets share the Id, the folders are
                    // merged into each of them.
                    foreach (Cabinet cabinet in Cabinets)
                    {
                        if (cabinet.Id == newCabinet.Id) // 同じ文書が存在するか
                        {
                            foundFlag = true;
                            // Visits every descendant of the incoming cabinet, not only its direct
                            // children.
                            foreach (Item item in newCabinet.GetChildrenRecursive())
                            {
                                // Only folders drive the merge; files travel with the folder that
                                // holds them.
                                if (item is Folder)
                                {
                                    MergeItem(cabinet, (Folder)item);
                                }
                            }
                        }
                    }
                    if (!foundFlag)
                    {
                        Cabinets.Add(newCabinet);
                    }
                }
            }
        }

        /// <summary>
        /// フォルダに含まれるIDが同じファイル構造を結合します.
        /// </summary>
        /// <param name="cabinet">結合先の文書のディレクトリ</param>
        /// <param name="dstFolder">結合したいフォルダ</param>
        private void MergeItem(Cabinet cabinet, Folder dstFolder)
        {
            Folder mergeFolder = GetMergeFolder(cabinet, dstFolder);
            if (mergeFolder != null) // 結合先に結合する部品と同じフォルダがあるか
            {
                // Reference check: when the matching folder is dstFolder itself, already placed in
                // the cabinet by an earlier graft, copying its files would add them to their own
                // folder.
                if (mergeFolder != dstFolder) // フォルダの要素に自身を含めないようにする
                {
                    foreach (Item item in dstFolder.GetChildren()) // フォルダの枝を舐める
                    {
                        // Only files are copied here; subfolders are merged on their own pass,
                        // because Merge visits every folder.
                        if (item is File)
                        {
                            mergeFolder.AddChild(item);
                        }
                    }
                }
            }
            else
            {
                // No folder with this Id exists yet, so the code climbs toward the cabinet to find
                // the lowest ancestor that already exists.
                Directory mostTopDir = dstFolder;
                while (mostTopDir.Parent != null) // 最上位ディレクトリに辿り着くまで
                {
                    if (mostTopDir.Parent is Folder)
                    {
                        Folder parent = GetMergeFolder(cabinet, (Folder)mostTopDir.Parent);
                        if (parent != null)
                        {
                            // Attaches the whole subtree under mostTopDir. Example: incoming
                            // Cab/F1/F2/F3, held tree has only F1: F3 is not found, F2 is not
                            // found so the climb moves to F2, F1 is found, and F1 gets F2 together
                            // with F3.
                            parent.AddChild(mostTopDir);
                            break;
                        }
                        else
                        {
                            mostTopDir = mostTopDir.Parent;
                        }
                    }
                    else if (mostTopDir.Parent is Cabinet)
                    {
                        // No folder ancestor exists in the held cabinet, so the topmost incoming
                        // folder goes directly under it.
                        cabinet.AddChild(mostTopDir);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 指定した文書と部品を比較して、部品と同名フォルダを検索します.
        /// </summary>
        /// <param name="cabinet">整合したい文書</param>
        /// <param name="part">検索したいフォルダ</param>
        /// <returns>整合したい文書と整合したい部品の子フォルダ</returns>
        private Folder GetMergeFolder(Cabinet cabinet, Folder part)
        {
            // Linear search through all descendants on each call; the first folder with an equal
            // Id wins.
            foreach (Item child in cabinet.GetChildrenRecursive())
            {
                if (child is Folder)
                {
                    Folder folder = (Folder)child;
                    if (folder.Id == part.Id) // IDが同じか
                    {
                        return folder;
                    }
                }
            }
            return null;
        }
    }
}
