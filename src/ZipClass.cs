/*
 * Extracts a zip archive into a folder and builds a new archive from a list of files and folders.
 * Each listed item is stored relative to its own parent folder, so a folder's entries start with
 * its name and a file lands at the archive root.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace FileZip
{
    /// <summary>
    /// Zip打包解压
    /// </summary>
    public class ZipClass
    {
        /// <summary>
        /// 解压到目标路径(包含子文件夹,覆盖已有文件)
        /// </summary>
        public void UnZipFile(string zipFile, string unZipPath)
        {
            ZipFile.ExtractToDirectory(zipFile, unZipPath, true);
        }

        /// <summary>
        /// 压缩文件或文件夹(包含子文件夹)到zipFile
        /// </summary>
        public void Compress(List<string> DirList, string zipFile)
        {
            using ZipArchive zip = new ZipArchive(File.Create(zipFile), ZipArchiveMode.Create);
            foreach (string item in DirList)
            {
                // Trimming the trailing separator makes "docs/" yield parent Dir rather than
                // "docs", so its entries start with "docs/".
                string path = Path.TrimEndingDirectorySeparator(item);
                string root = Path.GetDirectoryName(path);
                //文件,或文件夹及其下全部(包含空文件夹);不存在时抛出异常
                IEnumerable<string> names = Directory.Exists(path)
                    ? Directory.GetFileSystemEntries(path, "*", SearchOption.AllDirectories).Prepend(path)
                    : new[] { path };
                // The folder itself is prepended, giving a "docs/" entry as well.
                foreach (string name in names)
                {
                    // Entry names always use '/': root Dir and Dir/docs/sub/b.txt give
                    // "docs/sub/b.txt".
                    string entry = Path.GetRelativePath(root, name).Replace(Path.DirectorySeparatorChar, '/');
                    if (Directory.Exists(name))
                    {
                        // The trailing slash marks a directory entry, which keeps empty folders
                        // such as docs/empty.
                        zip.CreateEntry(entry + "/");
                    }
                    else
                    {
                        zip.CreateEntryFromFile(name, entry);
                    }
                }
            }
        }
    }
}
