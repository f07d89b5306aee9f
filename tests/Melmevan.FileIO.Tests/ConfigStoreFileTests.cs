/*
 * Exercises ConfigStore against real files in a temporary directory of its own, which Dispose
 * deletes with its contents. The cases are include lists applied in numeric order over the main
 * file, later files overriding earlier ones key by key, and option lookup that ignores case
 * however the files were loaded. It also checks that a save reads back and that Save() goes to the
 * file that was read. SavedFileReadsBack reuses the helpers of ConfigStoreTests, so a saved store
 * is checked the same way whether it went through a writer or a file.
 */
using System;
using System.IO;
using Melmevan.FileIO;
using Xunit;

namespace Melmevan.FileIO.Tests
{
    public class ConfigStoreFileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets an empty directory of its
        /// own.
        /// </summary>
        readonly DirectoryInfo _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));

        public void Dispose()
        {
            _dir.Delete(true);
        }

        void Write(string name, string text)
        {
            File.WriteAllText(Path.Combine(_dir.FullName, name), text);
        }

        [Fact]
        public void IncludesAreAppliedInNumericOrderOverMainFile()
        {
            // listed neither in numeric nor in ordinal order: only numeric order leaves File10 last
            Write("main.ini", "[Includes]\nFile2 = b.ini\nFile10 = c.ini\nFile1 = a.ini\n[S]\nv = main\nw = main\n");
            Write("a.ini", "[S]\nv = a\nw = a\n");
            Write("b.ini", "[S]\nv = b\n");
            Write("c.ini", "[S]\nv = c\n");
            var store = new ConfigStore();
            store.Read(_dir, "main.ini");
            // v comes from c.ini, applied last as File10; w comes from a.ini, because neither
            // b.ini nor c.ini sets it; the main file's own values lose to every include.
            Assert.Equal("c", store.Get("S", "v"));
            Assert.Equal("a", store.Get("S", "w"));
        }

        [Fact]
        public void LaterFilesOverrideEarlierOnes()
        {
            Write("a.ini", "[S]\nv = a\nw = a\n");
            Write("b.ini", "[S]\nv = b\n[T]\nx = b\n");
            var store = new ConfigStore();
            store.Read(_dir, "a.ini", "b.ini");
            Assert.Equal("b", store.Get("S", "v"));
            Assert.Equal("a", store.Get("S", "w"));
            Assert.Equal("b", store.Get("T", "x"));
        }

        [Fact]
        public void MergedFilesLookUpOptionsIgnoringCase()
        {
            Write("a.ini", "[S]\nv = a\n");
            Write("b.ini", "[Extra]\nMode = b\n");
            Write("main.ini", "[Includes]\nFile1 = b.ini\n");
            ConfigStore read = new ConfigStore(), included = new ConfigStore(), merged = new ConfigStore();
            read.Read(_dir, "a.ini", "b.ini");
            included.Read(_dir, "main.ini");
            merged.Merge(Path.Combine(_dir.FullName, "b.ini"));
            // Three ways of loading are tested: two files read together, an include, and Merge
            // into an empty store. Each must still find "Mode" when asked for "mode".
            foreach (var store in new[] { read, included, merged })
                Assert.Equal("b", store.Get("Extra", "mode"));
        }

        [Fact]
        public void SavedFileReadsBack()
        {
            ConfigStoreTests.Written().Save(Path.Combine(_dir.FullName, "out.ini"));
            var store = new ConfigStore();
            store.Read(_dir, "out.ini");
            ConfigStoreTests.AssertWritten(store);
        }

        [Fact]
        public void SaveWritesBackToTheFileReadEvenAfterToString()
        {
            Write("a.ini", "[S]\nv = a\n");
            var store = new ConfigStore();
            store.Read(_dir, "a.ini");
            // Calling ToString between Read and Save must not make Save lose the file it writes
            // to; the file is parsed again to prove v became b.
            Assert.Contains("v = a", store.ToString());
            store.Set("S", "v", "b");
            store.Save();
            Assert.Equal("b", ConfigStoreFactory.ParseText(File.ReadAllText(Path.Combine(_dir.FullName, "a.ini"))).Get("S", "v"));
        }
    }
}
