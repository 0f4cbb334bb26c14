using System;
using System.Collections.Generic;
using System.IO;

namespace FileZip
{
    /// <summary>
    /// 文件夹(包含子文件夹)打包解压
    ///压缩：ZipFileName测试.exe ZIP源文件夹 压缩文件名 文件(或文件夹)(可批量)
    ///解压：ZipFileName测试.exe 解压缩目标路径 ZIP文件名
    /// </summary>
    class Program
    {
        /// <summary>
        /// 打包参数示例
        /// 解压：ZipFileName测试.exe 解压缩目标路径 ZIP文件名(包含后缀)
        /// 压缩：ZipFileName测试.exe ZIP源文件夹 压缩文件名(包含后缀) 文件(或文件夹)(可批量)
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            // Exactly two arguments means extract; with fewer than two nothing happens.
            if (args.Length == 2)
            {
                string UnZipPath = args[0].Trim();   //解压路径
                string ZipFile = args[1].Trim();     //Zip文件路径(解压文件)
                if ((ZipFile.Length > 0 ) && (UnZipPath.Length > 0))        //目录判断
                {
                    // A missing archive ends the run without any message.
                    if (File.Exists(ZipFile))
                    {
                        ZipClass Zip = new ZipClass();
                        Zip.UnZipFile(ZipFile, UnZipPath);
                        
                    }
                }
            }
            else if (args.Length > 2)
            {
                string sourcePath = args[0].Trim();     //源路径
                // The name is joined to the base folder, given with or without a trailing separator.
                string zipFile = Path.Combine(sourcePath, args[1].Trim());      //Zip文件名
                if ((sourcePath.Length > 0) && (zipFile.Length > 0))        //目录判断
                {
                    List<string> DirList = new List<string>();
                    for (int i = 2; i < args.Length; i++) 
                    {
                        // Each entry is joined to the base path the same way, so entries are given
                        // relative to it.
                        DirList.Add(Path.Combine(sourcePath, args[i]));
                    }
                    //添加压缩处理的文件夹或文件到List<string>后执行压缩
                    try
                    {
                        ZipClass Zip = new ZipClass();
                        Zip.Compress(DirList, zipFile);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        Console.WriteLine(e.Source);
                        Console.WriteLine(e.TargetSite);
                    }
                    finally
                    {
                        //强制垃圾回收以释放用于压缩传递文件的内存
                        GC.Collect();
                    }
                }
            }
        }
    }
}
