/*
 * Gives static access to the single suspend file at BpApplication.SuspendFilePath. Save writes a
 * SuspendFile as XML, Load reads it back, and the other members test for, delete or create that
 * file. Every member works on that one path, so each save replaces the previous job.
 */
using BpDownloader.Models.Download.Job;
using BpDownloader.Commons;
using System.IO;
using System.Xml.Serialization;
using BpDownloader.Properties;

//中断データアクセスクラス
namespace BpDownloader.Models.Download
{
    //======================================
    //機能：中断データを管理するクラス
    //======================================
    public class SuspendFileManager
    {
        //======================================
        //機能：データを保存する.
        //======================================
        public static void Save(SuspendFile file)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SuspendFile));
            // FileMode.Create truncates an existing file, so only the latest job is kept.
            using (FileStream fs = new FileStream(BpApplication.SuspendFilePath, FileMode.Create))
            {
                serializer.Serialize(fs, file);
            }
        }

        //======================================
        //機能：データを読み込む.
        //======================================
        public static SuspendFile Load()
        {
            // Null is returned when no file exists, so callers must check for it.
            SuspendFile file = null;
            XmlSerializer serializer = new XmlSerializer(typeof(SuspendFile));
            if (File.Exists(BpApplication.SuspendFilePath))
            {
                using (FileStream fs = new FileStream(BpApplication.SuspendFilePath, FileMode.Open))
                {
                    file = (SuspendFile)serializer.Deserialize(fs);
                }
            }
            return file;
        }

        //======================================
        //機能：ファイルがあるかどうか
        //======================================
        public static bool IsExistFile
        {
            get => File.Exists(BpApplication.SuspendFilePath);
        }

        //======================================
        //機能：ファイルを削除する.
        //======================================
        public static void Delete()
        {
            // Deleting a file that does not exist does nothing.
            if (File.Exists(BpApplication.SuspendFilePath))
            {
                File.Delete(BpApplication.SuspendFilePath);
            }
        }

        //======================================
        //機能：ファイルを作る.
        //======================================
        public static void CreateFile()
        {
            // Creates the file, or truncates it, as an empty file and closes the handle at once,
            // so the file is not left open.
            File.Create(BpApplication.SuspendFilePath).Close();
        }
    }
}
