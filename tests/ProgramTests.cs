/*
 * Runs the program through its assembly entry point with command-line arguments, captures console
 * output, and checks packing, unpacking and error output in one shared temporary folder. A folder,
 * a zip name and then items packs them, while a target folder and a zip path extracts.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace FileZip
{
    /// <summary>
    /// 以命令行参数运行Main测试打包解压
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Created once and shared by every test in the class.
        /// </summary>
        static readonly string Dir = Directory.CreateTempSubdirectory().FullName;

        static string Run(params string[] args)
        {
            StringWriter output = new StringWriter();
            // Output is redirected anew for each call, so the returned text holds only that run's
            // output.
            Console.SetOut(output);
            typeof(ZipClass).Assembly.EntryPoint.Invoke(null, new object[] { args });
            return output.ToString();
        }

        /// <summary>
        /// 压缩文件和文件夹(包含空文件夹)
        /// </summary>
        [Fact]
        public void CompressPacksFilesAndFolders()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "docs", "sub"));
            Directory.CreateDirectory(Path.Combine(Dir, "docs", "empty"));
            File.WriteAllText(Path.Combine(Dir, "a.txt"), "a");
            File.WriteAllText(Path.Combine(Dir, "docs", "sub", "b.txt"), "b");
            // The zip and item names are relative, yet out.zip is found under Dir, so the first
            // argument serves as their base folder.
            Run(Dir, "out.zip", "a.txt", "docs/");
            using ZipArchive zip = ZipFile.OpenRead(Path.Combine(Dir, "out.zip"));
            Assert.Equal(new[] { "a.txt", "docs/", "docs/empty/", "docs/sub/", "docs/sub/b.txt" },
                zip.Entries.Select(e => e.FullName).OrderBy(n => n));
        }

        /// <summary>
        /// 解压到新文件夹
        /// </summary>
        [Fact]
        public void ExtractUnpacksIntoNewFolder()
        {
            string zip = Path.Combine(Dir, "in.zip"), target = Path.Combine(Dir, "new");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                using StreamWriter writer = new StreamWriter(archive.CreateEntry("sub/b.txt").Open());
                writer.Write("b");
            }
            Run(target, zip);
            // The second run must overwrite the existing file without failing.
            Run(target, zip);   //覆盖已有文件
            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
        }

        /// <summary>
        /// 无ZIP文件或文件不存在
        /// </summary>
        [Fact]
        public void ErrorsEndTheRun()
        {
            // A missing zip given with only two arguments produces no output at all.
            Assert.Equal("", Run(Dir, Path.Combine(Dir, "none.zip")));
            // A missing item is reported by name in the output instead of the exception escaping
            // Run.
            Assert.Contains("FileNotFoundException", Run(Dir, "x.zip", "none"));
        }
    }
}
