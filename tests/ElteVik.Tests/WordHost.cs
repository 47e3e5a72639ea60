using System;
using Microsoft.Office.Tools.Word;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.Win32;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace ElteVik.Tests
{
    /// <summary>
    /// Plays Word for the add-in: one stand-in Word Application with the add-in loaded the way the VSTO
    /// runtime loads it (constructor, then Initialize, InitializeDataBindings, FinishInitialization).
    /// The add-in's Globals can be set once per process, so all tests share this host.
    /// Word 2013 is registered for the current user (the key the add-in's GetOfficeVersion looks for)
    /// while the tests run.
    /// </summary>
    public sealed class WordHost : IDisposable
    {
        private const string WordKey = "SOFTWARE\\Microsoft\\Office\\15.0\\Word";
        private readonly string createdKey;

        public Word.Application App { get; private set; }
        public ThisAddIn AddIn { get; private set; }

        public WordHost()
        {
            // The first key of the path that is missing is the one to remove afterwards.
            foreach (string key in new[] { "SOFTWARE\\Microsoft\\Office", "SOFTWARE\\Microsoft\\Office\\15.0", WordKey })
            {
                if (Registry.CurrentUser.OpenSubKey(key) != null) continue;
                createdKey = key;
                Registry.CurrentUser.CreateSubKey(WordKey).Close();
                break;
            }
            App = new Word.Application();
            var factory = new WordApplicationFactory(App);
            AddIn = new ThisAddIn(factory, factory);
            IEntryPoint entry = AddIn;
            entry.Initialize();
            entry.InitializeDataBindings();
            entry.FinishInitialization();
        }

        public void Dispose()
        {
            ((IEntryPoint)AddIn).OnShutdown();
            if (createdKey != null) Registry.CurrentUser.DeleteSubKeyTree(createdKey, false);
        }
    }

    [CollectionDefinition("Word")]
    public class WordCollection : ICollectionFixture<WordHost> { }
}
