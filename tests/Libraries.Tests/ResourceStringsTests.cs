/*
 * Checks the static string table through its public calls: loading a main file and an optional
 * user file, lookups by culture or by an explicit language, recording unknown keys, saving and
 * reloading, and the editor form that writes a translation back to disk. Each test writes
 * StringsXml, or a variant of it, into its own temp directory before loading it. The table and
 * CurrentCulture are static, so Dispose loads an empty table and clears the culture after every
 * test, and no strings or culture carry over into the next one.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LorvoMex;
using Xunit;

namespace Libraries.Tests
{
    /// <summary>
    /// ResourceStrings is one static table, so all its tests stay in this class (run one by one).
    /// </summary>
    public class ResourceStringsTests : IDisposable
    {
        // The format of Resources/strings.xml as the client loads it.
        private const string StringsXml =
            @"<ResourceStrings xmlns=""http://schemas.datacontract.org/2004/07/LorvoMex"" xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"">
  <_entries>
    <ResourceStringEntry>
      <Id>MainForm.Headline</Id>
      <values>
        <ResourceString><Language>de</Language><Value>Dokumente</Value></ResourceString>
        <ResourceString><Language>en</Language><Value>Documents</Value></ResourceString>
      </values>
    </ResourceStringEntry>
  </_entries>
</ResourceStrings>";

        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh directory with a
        /// unique name.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "LibTests." + Guid.NewGuid().ToString("N"));

        public ResourceStringsTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // An empty user table, so no test sees the user strings of another.
            var empty = Write("empty.xml", StringsXml.Substring(0, StringsXml.IndexOf("<_entries>")) + "<_entries /></ResourceStrings>");
            // The empty file is StringsXml cut just before its entries element and then closed, so
            // it keeps the root element and namespaces the loader reads. It is loaded as both
            // tables, and this happens before the directory holding it is deleted.
            ResourceStrings.Load(empty, empty);
            ResourceStrings.CurrentCulture = null;
            Directory.Delete(_dir, true);
        }

        private string Write(string name, string text)
        {
            var path = Path.Combine(_dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LoadsLooksUpAndFallsBackToTheBaseLanguage()
        {
            var result = ResourceStrings.Load(Write("strings.xml", StringsXml), null, new CultureInfo("de"));

            Assert.Null(result.LoadResourcesException);
            // Assert.Equal compares arrays in order, so Languages must list de before en, as the
            // values appear in the file.
            Assert.Equal(new[] { "de", "en" }, ResourceStrings.Languages);
            // Neither en-US nor de-AT has values of its own, so each lookup falls back to its
            // neutral language: en gives Documents and de gives Dokumente.
            ResourceStrings.CurrentCulture = "en-US";
            Assert.Equal("Documents", ResourceStrings.Get("MainForm.Headline"));
            ResourceStrings.CurrentCulture = "de-AT";
            Assert.Equal("Dokumente", ResourceStrings.Get("MainForm.Headline"));
            Assert.Equal("Dokumente", ResourceStrings.Get("MainForm.Headline", null, false, "de"));
            Assert.Equal(string.Empty, ResourceStrings.Get(string.Empty));
            Assert.False(ResourceStrings.Changed);
        }

        [Fact]
        public void MissingKeysAreRecordedAndSaved()
        {
            ResourceStrings.Load(Write("strings.xml", StringsXml), null, new CultureInfo("de"));
            ResourceStrings.CurrentCulture = "de";

            // An unknown key is returned as itself and added to the table, which sets Changed.
            Assert.Equal("Missing.Key", ResourceStrings.Get("Missing.Key"));
            // With a second argument, the unknown key is stored with that text and the text is
            // returned. It is the only value that holds a line break, so the Multiline flag
            // asserted after saving can only come from it.
            Assert.Equal("Neu\nZeile", ResourceStrings.Get("New.Key", "Neu\nZeile"));
            Assert.True(ResourceStrings.Changed);

            var saved = Path.Combine(_dir, "saved.xml");
            ResourceStrings.Save(saved);
            var xml = File.ReadAllText(saved);
            Assert.Contains("<Id>Missing.Key</Id>", xml);
            Assert.Contains("<Multiline>true</Multiline>", xml);

            ResourceStrings.Load(saved, null, new CultureInfo("de"));
            Assert.False(ResourceStrings.Changed);
            Assert.Equal("Neu\nZeile", ResourceStrings.Get("New.Key"));
            // The other language of the file got the new key as an empty, untranslated text.
            Assert.Equal(string.Empty, ResourceStrings.Get("New.Key", null, false, "en"));
            Assert.Equal("Dokumente", ResourceStrings.Get("MainForm.Headline"));
        }

        [Fact]
        public void AFailedLoadKeepsTheTableAndUserStringsWin()
        {
            var path = Write("strings.xml", StringsXml);
            ResourceStrings.Load(path, null, new CultureInfo("de"));
            ResourceStrings.CurrentCulture = "de";

            // Loading a path that does not exist reports the error in LoadResourcesException
            // instead of throwing, and the de text loaded before is still returned.
            var result = ResourceStrings.Load(Path.Combine(_dir, "none.xml"), null, new CultureInfo("de"));
            Assert.NotNull(result.LoadResourcesException);
            Assert.Equal("Dokumente", ResourceStrings.Get("MainForm.Headline"));

            var user = Write("strings.user.xml", StringsXml.Replace("Dokumente", "Meine Dokumente"));
            // The user file has the same key with a different de value, and that user value wins
            // over the main file.
            result = ResourceStrings.Load(path, user, new CultureInfo("de"));
            Assert.Null(result.LoadUserResourcesException);
            Assert.Equal("Meine Dokumente", ResourceStrings.Get("MainForm.Headline"));
        }

        /// <summary>
        /// Reads a non-public instance field by name and casts it. A wrong name ends in a
        /// NullReferenceException and a wrong type in an InvalidCastException, and either one fails
        /// the test.
        /// </summary>
        private static T Member<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void EditorEditsATranslationAndSavesIt()
        {
            var path = Write("strings.xml", StringsXml);
            Exception failure = null;
            // The editor is a Windows Forms form, so it runs on its own STA thread. Any exception
            // there, including a failed assertion, is kept in failure and checked after Join,
            // because an unhandled exception on another thread would end the test process instead
            // of failing the test.
            var thread = new Thread(() =>
            {
                try
                {
                    using (var editor = new StringResourceEditor(path))
                    {
                        // Column 3 is the editable one; its items are (no language), de, en.
                        Member<ComboBox>(editor, "lang3ComboBox").SelectedIndex = 2;
                        var box = (TextBox)Member<List<Control>>(editor, "_lang3Controls")[0];
                        Assert.Equal("Documents", box.Text);
                        box.Text = "My documents";
                        // The window is never shown, so no focus change raises Validating. Calling
                        // the protected OnValidating runs the handlers that accept the typed text,
                        // and the enabled save item then shows that the edit was taken.
                        typeof(Control).GetMethod("OnValidating", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new CancelEventArgs() });
                        Assert.True(Member<ToolStripMenuItem>(editor, "saveMenuItem").Enabled);
                        editor.GetType().GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, null);
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Null(failure);
            Assert.Contains("<Value>My documents</Value>", File.ReadAllText(path));
            // After the editor saves, the static table must report no pending changes.
            Assert.False(ResourceStrings.Changed);
        }
    }
}
