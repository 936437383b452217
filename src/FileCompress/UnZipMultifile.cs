/*
 * Extracts a numbered series of zip archives in parallel, with one UnZipFile per archive found,
 * and merges their events into overall progress. Create builds the archive names from formatName
 * and totals the archives and their entries. Every archive reports from its own thread, so the
 * finished-archive and written-file counters are raised with Interlocked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

namespace FileCompress
{
    public class UnZipMultifile
    {
        public int Count;
        public int Index;

        public int FileCount;
        public int FileIndex;

        private List<UnZipFile> zipFileList = new List<UnZipFile>();
        public event Action<string, int, int> onProgress;
        public event Action<string, int, int> onFileTrigger;
        public event Action onTrigger;
        public event Action<Exception> onError;

        public UnZipMultifile(int count, string formatName, string filePath, string savePath)
        {
            Create(count, formatName, filePath, savePath);
        }

        public void Create(int count, string formatName, string filePath, string savePath)
        {
            Close();
            this.Count = 0;
            this.Index = 0;
            this.FileCount = 0;
            this.FileIndex = 0;
            zipFileList = new List<UnZipFile>();
            // Names run from 1 to count; for example "part{0}.zip" gives part1.zip, part2.zip and
            // so on, and missing ones are skipped and not counted.
            for (int i = 1; i <= count; i++)
            {
                string uri = Path.Combine(filePath, string.Format(formatName, i));
                if (File.Exists(uri))
                {
                    this.Count++;
                    UnZipFile zipFile = new UnZipFile(uri, savePath);
                    this.FileCount += zipFile.Count;
                    zipFileList.Add(zipFile);
                    zipFile.onProgress += OnProgress;
                    zipFile.onTrigger += OnTrigger;
                    zipFile.onError += OnError;
                }
            }
        }

        public void StartUnZip()
        {
            foreach (var item in zipFileList)
            {
                item.StartUnZip();
            }
        }

        public void Close()
        {
            foreach (var item in zipFileList)
            {
                item.Close();
            }
        }

        public void OnProgress(string fileName, int index, int count)
        {
            // Drops the archive's own index and count and reports a running total across all
            // archives against FileCount.
            onProgress?.Invoke(fileName, Interlocked.Increment(ref this.FileIndex), FileCount);
        }

        public void OnTrigger(string fileName)
        {
            int index = Interlocked.Increment(ref this.Index);
            onFileTrigger?.Invoke(fileName, index, Count);
            // onTrigger fires when the number of finished archives reaches Count; with no archives
            // found nothing starts, so it never fires.
            if (index >= this.Count)
            {
                onTrigger?.Invoke();
            }
        }

        private void OnError(Exception e)
        {
            onError?.Invoke(e);
        }

    }
}
