/*
 * Extracts one zip archive into a target folder on a background thread and reports each written
 * file through events. Create, which the constructor also runs, closes any earlier streams, resets
 * the state and reads the archive's entry count. StartUnZip then runs UnZip on a new thread. UnZip
 * streams each entry to disk and raises onProgress per file. It raises onTrigger when the archive
 * is done, or closes its streams and raises onError on any exception. The open input and output
 * streams are kept in fields so that Close can stop a running extraction from another thread.
 */
using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

namespace FileCompress
{
    public class UnZipFile
    {
        private string _filePath;
        private string _savePath;

        public bool IsExist;
        /// <summary>
        /// Entry count read in Create; when the file is missing it is not reset and keeps its
        /// earlier value.
        /// </summary>
        public int Count;
        /// <summary>
        /// Number of file entries written so far; directory entries, whose names end in "/", are
        /// not counted.
        /// </summary>
        public int Index;
        public ZipEntry TheEntry;

        private Thread _thread;
        private ZipInputStream _zipInputStream;
        private FileStream _streamWriter;

        public event Action<string, int, int> onProgress;
        public event Action<string> onTrigger;
        public event Action<Exception> onError;

        public UnZipFile(string filePath, string savePath)
        {
            Create(filePath, savePath);
        }

        public void Create(string filePath, string savePath)
        {
            Close();
            this._filePath = filePath;
            this._savePath = savePath;
            this.Index = 0;
            this.TheEntry = null;
            this._zipInputStream = null;
            this._streamWriter = null;
            this.IsExist = File.Exists(this._filePath);
            if (this.IsExist)
            {
                ZipFile zipFile = new ZipFile(this._filePath);
                this.Count = zipFile.Size;
            }
        }

        public void StartUnZip()
        {
            // Each call starts a new thread, so all three events are raised on that thread, not
            // the caller's.
            this._thread = new Thread(UnZip);
            this._thread.IsBackground = true;
            this._thread.Start();
        }

        private void UnZip(object obj)
        {
            try
            {
                if (!this.IsExist)
                {
                    throw new FileNotFoundException("file does not exist!");
                }

                // The stream is also stored in the field so that Close can end this loop from
                // outside.
                using (ZipInputStream zipInputStream = this._zipInputStream = new ZipInputStream(File.OpenRead(this._filePath)))
                {
                    while ((this.TheEntry = zipInputStream.GetNextEntry()) != null)
                    {
                        if (!this.TheEntry.Name.EndsWith("/"))
                        {
                            string filePath = GetEntryPath(this.TheEntry.Name);
                            FileInfo fileInfo = new FileInfo(filePath);
                            if (!Directory.Exists(fileInfo.DirectoryName))
                            {
                                Directory.CreateDirectory(fileInfo.DirectoryName);
                            }
                            using (FileStream fileStream = this._streamWriter = File.Create(filePath))
                            {
                                int size = 4096;
                                byte[] array = new byte[4096];
                                while (true)
                                {
                                    // Copies in 4096-byte chunks until Read returns zero or less,
                                    // which ends the current entry.
                                    size = zipInputStream.Read(array, 0, array.Length);
                                    if (size <= 0)
                                    {
                                        break;
                                    }
                                    this._streamWriter.Write(array, 0, size);

                                }
                                this.Index++;
                                onProgress?.Invoke(this.TheEntry.Name, this.Index, this.Count);
                            };
                        }
                    }
                }
                // Reached only after every entry has been read without an exception.
                this.onTrigger?.Invoke(this._filePath);
                return;
            }
            catch (Exception ex)
            {
                // Releases whichever streams are still open before the failure is reported.
                this.Close();
                this.onError?.Invoke(ex);
            }
        }

        private string GetEntryPath(string entryName)
        {
            // With an empty save path, entries resolve against the current directory. Example:
            // save path "/data/out" and entry "../x" resolve to "/data/x", which fails the prefix
            // test below and throws.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(this._savePath) ? "." : this._savePath);
            // The trailing separator keeps a sibling folder such as "/data/outside" from passing
            // as inside "/data/out".
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            if (!fullPath.StartsWith(prefix, StringComparison.Ordinal))
            {
                throw new IOException("entry is outside the target directory: " + entryName);
            }
            return fullPath;
        }

        public void Close()
        {
            // Closing the streams ends a running unzip: its next read or write throws.
            if (this._zipInputStream != null)
            {
                this._zipInputStream.Close();
            }
            if (this._streamWriter != null)
            {
                this._streamWriter.Close();
            }
        }
    }
}
