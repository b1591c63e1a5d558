/*
 * Extracts a zip archive into a directory and builds a zip archive from a directory tree, using
 * SharpZipLib streams. UnZip walks the entries of an archive that may have a password. It uses
 * IsInsideDirectory to skip any entry whose resolved path falls outside the target directory,
 * writes a file only when it is absent or overwriting is allowed, and can delete the archive
 * afterwards. ZipFileDirectory opens the output stream and hands it to ZipSetp, which recurses
 * through subfolders, skips a fixed set of names at every level, and stores each file under its
 * path relative to the starting directory.
 */
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace BillCommon
{
    class Zip
    {
        /// <summary>
        /// 解压功能(解压压缩文件到指定目录)
        /// </summary>
        /// <param name="zipedFile">待解压的文件</param>
        /// <param name="strDirectory">指定解压目录</param>
        /// <param name="overWrite">是否覆盖已存在的文件</param>
        public static void UnZip(string zipedFile, string strDirectory, string password, bool overWrite, bool delteFile)
        {
            if (!Directory.Exists(strDirectory))
            {
                Directory.CreateDirectory(strDirectory);
            }
            if (strDirectory == "") strDirectory = Directory.GetCurrentDirectory();
            // The working path and its full form both end with a separator, so the concatenation
            // below and the prefix test in IsInsideDirectory line up.
            if (!strDirectory.EndsWith(Path.DirectorySeparatorChar.ToString())) strDirectory = strDirectory + Path.DirectorySeparatorChar;
            string baseFullPath = Path.GetFullPath(strDirectory);
            if (!baseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString())) baseFullPath = baseFullPath + Path.DirectorySeparatorChar;

            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipedFile)))
            {
                // The password is applied before the first entry is read.
                s.Password = password;
                ZipEntry theEntry;

                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = "";
                    string pathToZip = "";
                    pathToZip = theEntry.Name;

                    // Example: entry "sub/a.txt" gives directoryName "sub\" and fileName "a.txt";
                    // a folder entry such as "sub/" gives an empty fileName.
                    if (pathToZip != "")
                        directoryName = Path.GetDirectoryName(pathToZip) + Path.DirectorySeparatorChar;

                    string fileName = Path.GetFileName(pathToZip);

                    // Example: with base "C:\out\", an entry "..\x.txt" resolves to "C:\x.txt" and
                    // is skipped, and "C:\outside\" does not count as inside "C:\out\" because the
                    // base ends with a separator.
                    if (!IsInsideDirectory(baseFullPath, strDirectory + directoryName + fileName))
                        continue;

                    // Created even for folder-only entries, which have no file to write.
                    Directory.CreateDirectory(strDirectory + directoryName);

                    if (fileName != "")
                    {
                        // An existing file is left untouched unless overWrite is true.
                        if ((File.Exists(strDirectory + directoryName + fileName) && overWrite) || (!File.Exists(strDirectory + directoryName + fileName)))
                        {
                            using (FileStream streamWriter = File.Create(strDirectory + directoryName + fileName))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];

                                while (true)
                                {
                                    // Read returns the decompressed bytes of the current entry
                                    // only, and 0 at its end, which stops the copy.
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                    {
                                        break;
                                    }
                                }

                                streamWriter.Close();
                            }
                        }
                    }
                }

                s.Close();
            }
            if (delteFile)
            {
                // Runs after the archive stream has been closed, so the file is no longer held
                // open here.
                File.Delete(zipedFile);
            }
        }

        private static bool IsInsideDirectory(string baseFullPath, string path)
        {
            // A trailing separator is added so a path equal to the base directory itself also
            // passes; the prefix test ignores case.
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.EndsWith(Path.DirectorySeparatorChar.ToString())) fullPath = fullPath + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 压缩目录
        /// 如果要压缩某个目录，就要采用迭代的算法，把每个文件累加到ZIP流里面
        /// </summary>
        /// <param name="strDirectory">待压缩的目录或压缩文件</param>
        /// <param name="zipedFile">保存压缩文件名</param>
        public static void ZipFileDirectory(string strDirectory, string zipedFile)
        {
            //压缩文件为最底层文件夹
            using (FileStream s = File.Create(zipedFile))
            {
                // Disposing the zip stream at the end of this block finishes the archive; before
                // that the output is not yet a complete file.
                using (ZipOutputStream zipStream = new ZipOutputStream(s))
                {
                    // An empty parentPath puts the top-level files at the archive root.
                    ZipSetp(strDirectory, zipStream, "");
                }
            }
        }

        /// <summary>
        /// 递归压缩文件夹的内部方法
        /// </summary>
        /// <param name="strDirectory">需要压缩的文件夹名</param>
        /// <param name="s">压缩输出流</param>
        /// <param name="parentPath">被压缩文件夹的父级文件夹名称</param>
        private static void ZipSetp(string strDirectory, ZipOutputStream s, string parentPath)
        {
            if (strDirectory[strDirectory.Length - 1] != Path.DirectorySeparatorChar)
            {
                strDirectory += Path.DirectorySeparatorChar;
            }
            Crc32 crc = new Crc32();
            string[] filenames = Directory.GetFileSystemEntries(strDirectory);

            // Names excluded at every level of the tree, matched exactly and case-sensitively
            // against the last path segment; the listing holds both files and folders, so a folder
            // named Log anywhere is skipped with all its contents.
            List<string> filenamesList = new List<string>();
            filenamesList.Add("mysql.exe");
            filenamesList.Add("mysqldump.exe");
            filenamesList.Add("update.config");
            filenamesList.Add("UpdateBillCommon.exe");
            filenamesList.Add("UpdateBillCommon.vshost.exe");
            filenamesList.Add("UpdateBillCommon.vshost.exe.manifest");
            filenamesList.Add("UpdateProgram.dll");
            filenamesList.Add("updateservice.xml");
            filenamesList.Add("UpdateBillCommon.pdb");
            filenamesList.Add("DB");
            filenamesList.Add("Log");
            filenamesList.Add("ProjectBak");
            //遍历所有的文件和目录
            foreach (string file in filenames)
            {
                // The text after the last separator is the bare file or folder name, e.g.
                // "C:\app\Log" gives "Log".
                if (!filenamesList.Contains(file.Remove(0,file.LastIndexOf(Path.DirectorySeparatorChar)+1)))
                {
                    if (Directory.Exists(file))
                    {
                        string pPath = parentPath;
                        pPath += file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        pPath += Path.DirectorySeparatorChar;
                        // Example: for strDirectory "C:\app\" and folder "C:\app\bin", the
                        // recursion gets parentPath "bin\", so "C:\app\bin\a.dll" is stored as
                        // "bin\a.dll"; a folder with no files adds no entry.
                        ZipSetp(file, s, pPath);
                    }

                    else
                    {
                        using (FileStream fs = File.OpenRead(file))
                        {
                            // The whole file is read into memory because the CRC and size are set
                            // on the entry before its data is written.
                            byte[] buffer = new byte[fs.Length];
                            fs.Read(buffer, 0, buffer.Length);
                            string tempFile = parentPath + file.Substring(file.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                            ZipEntry entry = new ZipEntry(tempFile);

                            // The entry time is the moment of compression, not the file's own
                            // modified time.
                            entry.DateTime = DateTime.Now;
                            entry.Size = fs.Length;
                            fs.Close();
                            crc.Reset();
                            crc.Update(buffer);
                            entry.Crc = crc.Value;
                            s.PutNextEntry(entry);
                            s.Write(buffer, 0, buffer.Length);
                        }
                    }
                }
            }
        }
    }
}
