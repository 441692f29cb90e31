/*
 * Manages one suspend file at the application's fixed path, written and read as XML by
 * XmlSerializer. Save overwrites any existing file. Load returns null when the file is absent, and
 * Delete does nothing in that case.
 */
using BpDownloader.Commons;
using System.IO;
using System.Xml.Serialization;

namespace BpDownloader.Models.Upload
{
    public class SuspendFileManager
    {
        public static bool IsExistFile
        {
            get
            {
                return File.Exists(BpApplication.SuspendFilePath);
            }
        }

        public static void Save(SuspendFile file)
        {
            var serializer = new XmlSerializer(typeof(SuspendFile));

            // FileMode.Create truncates an existing file, so each save replaces the whole previous
            // content.
            using (var fs = new FileStream(BpApplication.SuspendFilePath, FileMode.Create))
            {
                serializer.Serialize(fs, file);
            }
        }

        public static SuspendFile Load()
        {
            SuspendFile suspendFile = null;

            var serializer = new XmlSerializer(typeof(SuspendFile));

            // Without this check, opening a missing file would throw instead of returning null.
            if (File.Exists(BpApplication.SuspendFilePath))
            {
                using (var fs = new FileStream(BpApplication.SuspendFilePath, FileMode.Open))
                {
                    suspendFile = (SuspendFile)serializer.Deserialize(fs);
                }
            }

            return suspendFile;
        }

        public static void Delete()
        {
            if (File.Exists(BpApplication.SuspendFilePath))
            {
                File.Delete(BpApplication.SuspendFilePath);
            }
        }

        public static void CreateFile()
        {
            // Close releases the handle returned by File.Create, so the file is not left locked.
            // An existing file is truncated to zero length.
            File.Create(BpApplication.SuspendFilePath).Close();
        }
    }
}
