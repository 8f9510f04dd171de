/*
 * Drives the real Main form end to end against archives written byte by byte, then checks each
 * job's result on disk as well as in the grid and labels. Archive writes and opens a VER2 file,
 * Call and Click invoke Main's private methods and handlers by reflection, and Read, Names, Column
 * and Label observe the results. A job's dialog blocks the call that opens it, so Answer must be
 * queued before that call; its timer answers each modal dialog as it appears. Archive sizes are
 * whole 2048-byte sectors, so expected data goes through Padded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using UserSettings = IMGManager.Properties.Settings;

namespace IMGManager.Tests
{
    /// <summary>
    /// Each test writes its own archive, shows the real Main and drives the handlers and private
    /// methods that the menus call. The dialogs that a job opens are answered from a WinForms
    /// timer, as a user would answer them.
    /// </summary>
    public class MainTests : IDisposable
    {
        /// <summary>
        /// Main's handlers and fields are private, and so are the dialog internals that Answer and
        /// ChooseFolder read, so every reflection lookup here uses these flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, which
        /// Dispose removes.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "imgm-" + Guid.NewGuid().ToString("N"));
        private readonly Main main;
        /// <summary>The texts of the message boxes answered so far.</summary>
        private readonly List<string> messages = new List<string>();

        public MainTests()
        {
            Directory.CreateDirectory(dir);
            // The double-click edit copies the entry into temp beside the running program, the test host.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "temp"));
            // These settings persist across runs, so they are set before new Main() to give every
            // test the same starting values, whatever an earlier run saved.
            UserSettings.Default.isFirstTime = false;
            UserSettings.Default.OnImport = UserSettings.Default.OnExport = UserSettings.Default.OnRebuild = false;
            main = new Main();
            // Main_Shown would open the test host's first argument; the tests open their own archives.
            main.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "Main_Shown");
            // The form is shown, not just built, so its controls have handles as they do at run
            // time.
            main.Show();
        }

        public void Dispose()
        {
            main.Close();
            // The delete is recursive, so exported files and the Files folder go too.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void OpenListsTheEntriesAndRefusesAFileThatIsNotVER2()
        {
            // 5000 bytes pad to three sectors, so a.dff at sector 1 (2048) takes 6 KB. b.txd then
            // starts at sector 4 (8192) and takes one sector, shown as 2 KB.
            string img = Archive(("a.dff", Data("a", 5000)), ("b.txd", Data("b", 100)));

            Assert.Equal(new[] { "a.dff", "b.txd" }, Names());
            Assert.Equal(new[] { "2048", "8192" }, Column(1));
            Assert.Equal(new[] { "6 KB", "2 KB" }, Column(2));
            // The labels show offset/size in KB for the first and last rows.
            Assert.Equal("2048/6", Label("firstOffsetSize_LBL"));
            Assert.Equal("8192/2", Label("lastOffsetSize_LBL"));
            // The first block holds (2048 - 8) / 32 = 63 directory slots. Two are used, which
            // leaves 61, shown with four digits.
            Assert.Equal("0061", Label("filesCanBeAdd_LBL"));

            string other = Path.Combine(dir, "other.img");
            // A file with another version tag, which OpenIMG must refuse.
            File.WriteAllBytes(other, Encoding.ASCII.GetBytes("VER1\0\0\0\0"));
            // Queued before the call, because the message box blocks OpenIMG until it is pressed.
            Answer(Press("OK"));
            Call("OpenIMG", other);

            Assert.Equal("Invalid File.", messages.Single());
            // The refused file leaves the open archive's rows and its path label untouched.
            Assert.Equal(new[] { "a.dff", "b.txd" }, Names());
            Assert.Equal(img, Label("label2"));
        }

        [Fact]
        public void ImportAppendsTheValidFilesAfterTheLastEntry()
        {
            string img = Archive(("a.dff", Data("a", 5000)));

            // File names are case-sensitive here: the files are read from the path as given, and the
            // entry is named in lowercase.
            Call("addFiles", (object)new[] { FileWith("New.txd", Data("n", 3000)), FileWith("notes.txt", Data("t", 10)) });

            var entries = Read(img);
            Assert.Equal(new[] { "a.dff", "new.txd" }, entries.Select(e => e.name));
            // a.dff fills 2048 to 8192, so the import lands right after it. notes.txt is skipped
            // with no message while a valid file comes with it.
            Assert.Equal(2048 + 6144, entries[1].offset);
            Assert.Equal(Padded(Data("n", 3000)), entries[1].data);
            Assert.Equal(new[] { "a.dff", "new.txd" }, Names());

            Answer(Press("OK"));
            // On its own, the invalid file gives a message and leaves the directory at two
            // entries.
            Call("addFiles", (object)new[] { FileWith("notes.txt", Data("t", 10)) });

            Assert.Equal("All selected files were invalid.", messages.Single());
            Assert.Equal(2, Read(img).Count);
        }

        [Fact]
        public void ImportRebuildsFirstWhenTheFreeDirectorySlotsRunShort()
        {
            // 63 entries fill the first 2048-byte block: no free slot is left.
            string img = Archive(Enumerable.Range(0, 63).Select(i => ("e" + i + ".dff", Data("e", 10))).ToArray());
            // 63 slots take 8 + 63 * 32 = 2024 bytes, and a 64th would end at 2056, past the first
            // block.
            Assert.Equal("0000", Label("filesCanBeAdd_LBL"));

            Answer(Press("OK"));
            Call("addFiles", (object)new[] { FileWith("new.col", Data("c", 100)) });

            var entries = Read(img);
            Assert.Equal(64, entries.Count);
            // The rebuild keeps a block free after the directory for the new entry.
            Assert.Equal(4096, entries[0].offset);
            Assert.Equal("new.col", entries[63].name);
            Assert.Equal(Padded(Data("c", 100)), entries[63].data);
            // After the rebuild the directory has two blocks: (4096 - 8) / 32 = 127 slots, less
            // the 64 used, leaves 63.
            Assert.Equal("0063", Label("filesCanBeAdd_LBL"));

            // An empty archive has nothing to rebuild: with a directory of 64 entries, which ends
            // past byte 2048, the data starts at 4096.
            img = Archive();
            Answer(Press("OK"));
            Call("addFiles", (object)Enumerable.Range(0, 64).Select(i => FileWith("f" + i + ".dff", Data("f" + i, 10))).ToArray());

            entries = Read(img);
            Assert.Equal(64, entries.Count);
            Assert.Equal(4096, entries[0].offset);
            // f0 is the first entry, so its data is the first to follow the two-block directory.
            Assert.Equal(Padded(Data("f0", 10)), entries[0].data);
            Assert.Equal("0063", Label("filesCanBeAdd_LBL"));
        }

        [Fact]
        public void AnEmptyArchiveHas63FreeSlotsAndItsFirstEntryStartsAtByte2048()
        {
            // Archive() with no entries still writes one full sector, so the file is 2048 bytes
            // long.
            string img = Archive();
            Assert.Equal("0063", Label("filesCanBeAdd_LBL"));

            Call("addFiles", (object)new[] { FileWith("first.ipl", Data("f", 10)) });

            // The header needs only 8 bytes, yet data begins on the next sector boundary. The 10
            // bytes show as a 2 KB size in the label.
            Assert.Equal(2048, Read(img).Single().offset);
            Assert.Equal("2048/2", Label("firstOffsetSize_LBL"));
        }

        [Fact]
        public void ANameLongerThan24CharactersKeepsItsFirst20AndLast4()
        {
            string img = Archive(("a.dff", Data("a", 10)));

            // The 30-character name becomes its first 20 characters plus its last 4, '.dff', which
            // is 24 in all.
            Call("addFiles", (object)new[] { FileWith("abcdefghijklmnopqrstuvwxyz.dff", Data("l", 10)) });

            Assert.Equal("abcdefghijklmnopqrst.dff", Read(img)[1].name);
        }

        [Fact]
        public void ExportWritesTheSelectedEntriesAndSkipsANameOutsideTheFolder()
        {
            // '../evil.col' would resolve to a path in dir, outside outDir. The last assert checks
            // that nothing was written there.
            Archive(("a.dff", Data("a", 5000)), ("b.txd", Data("b", 100)), ("../evil.col", Data("c", 10)));
            string outDir = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            // Rows 0 and 2 are a.dff and the entry whose name climbs out of the folder.
            Select(0, 2);

            Answer(Press("OK"));
            Call("extractFiles", outDir);

            Assert.Equal("Cannot export '../evil.col'", messages.Single());
            Assert.Equal(new[] { "a.dff" }, Directory.GetFiles(outDir).Select(Path.GetFileName));
            // Export writes whole sectors, so the file carries the archive's zero padding: 6144
            // bytes for 5000 bytes of data.
            Assert.Equal(Padded(Data("a", 5000)), File.ReadAllBytes(Path.Combine(outDir, "a.dff")));
            Assert.False(File.Exists(Path.Combine(dir, "evil.col")));
        }

        [Fact]
        public void DeleteRemovesTheSelectedEntriesButNeverTheLast()
        {
            string img = Archive(("a.dff", Data("a", 10)), ("b.txd", Data("b", 10)), ("c.col", Data("c", 10)));
            // Row 1 is b.txd.
            Select(1);

            // Yes answers the delete confirmation.
            Answer(Press("Yes"));
            Click("deleteSelectedFilesToolStripMenuItem_Click");

            var entries = Read(img);
            Assert.Equal(new[] { "a.dff", "c.col" }, entries.Select(e => e.name));
            // The remaining c.col still points at its own data.
            Assert.Equal(Padded(Data("c", 10)), entries[1].data);

            // Deleting every row would leave an empty directory, which delete refuses with a
            // message and no change.
            Grid.SelectAll();
            Answer(Press("OK"));
            Click("deleteSelectedFilesToolStripMenuItem_Click");

            Assert.Equal("Cannot delete last file.", messages.Last());
            Assert.Equal(2, Read(img).Count);
        }

        [Fact]
        public void TheDeleteKeyOnTheListRunsDelete()
        {
            Archive(("a.dff", Data("a", 10)), ("b.txd", Data("b", 10)));
            Select(1);

            // No declines the delete, so only the prompt's text is checked.
            Answer(Press("No"));
            // 0x100 is the Windows key-down message; its wParam carries the Delete key.
            Message key = Message.Create(Grid.Handle, 0x100, (IntPtr)Keys.Delete, IntPtr.Zero);
            // ProcessCmdKey is protected on Control, but Invoke dispatches virtually, so the
            // grid's own handling runs as for a real key press.
            typeof(Control).GetMethod("ProcessCmdKey", Private).Invoke(Grid, new object[] { key, Keys.Delete });

            Assert.Equal("Do you want to delete all 1 selected file(s) ?", messages.Single());
        }

        [Fact]
        public void RenameWritesTheNewNameIntoTheDirectory()
        {
            string img = Archive(("a.dff", Data("a", 10)), ("b.txd", Data("b", 10)));
            Select(1);

            // The rename dialog is a Misc whose OK button reads Update here. The new name is typed
            // in before that button is pressed.
            Answer(dialog => { ((Misc)dialog).textBox1.Text = "renamed.txd"; Press("Update")(dialog); });
            Click("renametoolStripMenuItem_Click");

            Assert.Equal(new[] { "a.dff", "renamed.txd" }, Read(img).Select(e => e.name));
            Assert.Equal(new[] { "a.dff", "renamed.txd" }, Names());
        }

        [Fact]
        public void ReplaceWritesInPlaceOrAppendsAndRefusesAnotherExtension()
        {
            string img = Archive(("a.dff", Data("a", 5000)), ("b.txd", Data("b", 100)));

            // a.dff had 6144 bytes; 3000 bytes pad to 4096 and fit, so the new data is written at
            // the same offset, 2048.
            Call("ReplaceFile", FileWith("a.dff", Data("x", 3000)), 2048u, 6144);
            // b.txd had one sector at 8192, but 4000 bytes need two, so they go to the file's end
            // at 8192 + 2048 = 10240.
            Call("ReplaceFile", FileWith("b.txd", Data("y", 4000)), 8192u, 2048);

            var entries = Read(img);
            Assert.Equal(2048, entries[0].offset);
            Assert.Equal(Padded(Data("x", 3000)), entries[0].data);
            Assert.Equal(10240, entries[1].offset);
            Assert.Equal(Padded(Data("y", 4000)), entries[1].data);

            Answer(Press("OK"));
            // A file with another extension, .txt here, is refused with a message, and the entry
            // keeps its data.
            Call("ReplaceFile", FileWith("b.txt", Data("z", 10)), 10240u, 4096);

            Assert.Equal("Invalid file 'b.txt'", messages.Single());
            Assert.Equal(Padded(Data("y", 4000)), Read(img)[1].data);

            // The appended entry still ends the file after the last row is replaced in place, so
            // an import goes after it.
            img = Archive(("a.dff", Data("a", 100)), ("b.txd", Data("b", 100)), ("c.col", Data("c", 100)));
            // b.txd grows from one sector to two and moves to the file's end, filling 8192 to
            // 12288.
            Call("ReplaceFile", FileWith("b.txd", Data("y", 4000)), 4096u, 2048);
            // c.col is written in place at 6144. It is still the last row, but its data no longer
            // ends the file.
            Call("ReplaceFile", FileWith("c.col", Data("z", 100)), 6144u, 2048);
            Call("addFiles", (object)new[] { FileWith("d.ifp", Data("d", 10)) });

            entries = Read(img);
            Assert.Equal(Padded(Data("y", 4000)), entries[1].data);
            // d.ifp goes after the moved b.txd at 12288, not after c.col at 8192, where it would
            // overwrite b.txd.
            Assert.Equal(8192 + 4096, entries[3].offset);
        }

        [Fact]
        public void BulkReplaceReplacesTheEntriesNamedLikeTheFolderFilesAndListsTheOthers()
        {
            // An entry of a type that import refuses stays as it is.
            string img = Archive(("a.dff", Data("a", 10)), ("b.txd", Data("b", 10)), ("c.col", Data("c", 10)), ("d.scm", Data("d", 10)));
            // The folder holds one matching entry (b.txd), a name that is not in the archive
            // (zz.dff) and a matching name of a refused type (d.scm).
            string folder = Directory.CreateDirectory(Path.Combine(dir, "bulk")).FullName;
            File.WriteAllBytes(Path.Combine(folder, "b.txd"), Data("n", 3000));
            File.WriteAllBytes(Path.Combine(folder, "zz.dff"), Data("z", 10));
            File.WriteAllBytes(Path.Combine(folder, "d.scm"), Data("s", 10));

            // Four dialogs open in order: a Yes prompt, the folder browser, the OK message that
            // lists unmatched files, and a final Yes prompt.
            Answer(Press("Yes"), ChooseFolder(folder), Press("OK"), Press("Yes"));
            Click("bulkreplaceToolStripMenuItem_Click");

            // messages[0] is the first prompt, so messages[1] is the list, which ends with the one
            // unmatched name.
            Assert.EndsWith("\nzz.dff", messages[1]);
            var entries = Read(img);
            // The replaced b.txd leaves its place and is added last in the directory.
            Assert.Equal(new[] { "a.dff", "c.col", "d.scm", "b.txd" }, entries.Select(e => e.name));
            Assert.Equal(Padded(Data("n", 3000)), entries[3].data);

            // A folder that matches every entry: the new data goes after the old, not over the
            // header.
            img = Archive(("a.dff", Data("a", 10)), ("b.txd", Data("b", 10)));
            File.Delete(Path.Combine(folder, "zz.dff"));
            File.Delete(Path.Combine(folder, "d.scm"));
            File.WriteAllBytes(Path.Combine(folder, "a.dff"), Data("m", 10));

            // Only the first prompt and the folder browser are answered here. Any further dialog
            // would stay open and block the call.
            Answer(Press("Yes"), ChooseFolder(folder));
            Click("bulkreplaceToolStripMenuItem_Click");

            // Sorted by name, because the order of the re-added entries is not what this part
            // checks.
            entries = Read(img).OrderBy(e => e.name).ToList();
            Assert.Equal(new[] { "a.dff", "b.txd" }, entries.Select(e => e.name));
            // The new data of both entries lies at or past the old end of file, 6144, so nothing
            // was written over the directory sector.
            Assert.True(entries.All(e => e.offset >= 6144));
            Assert.Equal(Padded(Data("m", 10)), entries[0].data);
            Assert.Equal(Padded(Data("n", 3000)), entries[1].data);
        }

        [Fact]
        public void FindSelectsTheNextEntryHoldingTheText()
        {
            Archive(("a.dff", Data("a", 10)), ("b.txd", Data("b", 10)), ("c.dff", Data("c", 10)));

            // The text is typed in capitals, yet it matches the lowercase names, and the later
            // message shows it lowercased.
            Answer(dialog => { ((Misc)dialog).textBox1.Text = "DFF"; Press("Find")(dialog); });
            Click("FindtoolStripMenuItem_Click");
            // Find starts from the top and stops at a.dff, row 0.
            Assert.Equal(0, Grid.SelectedRows[0].Index);

            Click("findNexttoolStripMenuItem4_Click");
            // Find Next goes on past the current row to c.dff, skipping b.txd.
            Assert.Equal(2, Grid.SelectedRows[0].Index);

            Answer(Press("OK"));
            // Nothing matches after row 2, and Find Next reports that rather than wrapping back to
            // row 0.
            Click("findNexttoolStripMenuItem4_Click");
            Assert.Equal("'dff' not found.", messages.Single());
        }

        [Fact]
        public void RebuildDropsTheSpaceOfDeletedEntries()
        {
            // The sectors are: a.dff 1–3 (5000 bytes), b.txd 4, c.col 5–6 (3000 bytes).
            string img = Archive(("a.dff", Data("a", 5000)), ("b.txd", Data("b", 100)), ("c.col", Data("c", 3000)));
            Select(1);
            // deleteFiles is called directly, so no confirmation is asked.
            Call("deleteFiles");

            Answer(Press("Yes"));
            Click("rebuildArchiveToolStripMenuItem_Click");

            var entries = Read(img);
            Assert.Equal(new[] { "a.dff", "c.col" }, entries.Select(e => e.name));
            // After the rebuild, c.col moves from 10240 down to 2048 + 6144 = 8192, and the file
            // ends two sectors later, at 12288.
            Assert.Equal(new[] { 2048, 8192 }, entries.Select(e => e.offset));
            Assert.Equal(Padded(Data("c", 3000)), entries[1].data);
            Assert.Equal(8192 + 4096, new FileInfo(img).Length);
        }

        [Fact]
        public void DoubleClickEditsTheEntryInItsToolAndWritesItBackWhenTheToolExits()
        {
            string img = Archive(("a.dff", Data("a", 5000)), ("b.txd", Data("b", 10)));
            // The tool is a shell script that overwrites the file path it receives with EDITED.
            string tool = FileWith("tool.sh", Encoding.ASCII.GetBytes("#!/bin/sh\nprintf EDITED > \"$1\"\n"));
            // Process.Start can run the script only once it is marked executable.
            Process.Start("chmod", "+x " + tool).WaitForExit();
            UserSettings.Default.path_dff = tool;
            // b.txd gets no tool, for the last case.
            UserSettings.Default.path_txd = "";
            // With Auto Update on, the edited file is written back without a prompt.
            Field<CheckBox>("checkBox1").Checked = true;

            Select(0);
            DoubleClick();
            // Pumps the form's messages while waiting, so that work posted to the form and the
            // answer timer can run. The loop gives up after 20 seconds.
            for (DateTime end = DateTime.Now.AddSeconds(20); Field<bool>("processIsRunning") && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();

            // EDITED replaces the entry's data and is padded to one sector.
            Assert.Equal(Padded(Encoding.ASCII.GetBytes("EDITED")), Read(img)[0].data);

            // Without Auto Update the prompt is asked on the form's thread, so it blocks the form.
            Field<CheckBox>("checkBox1").Checked = false;
            bool onFormThread = false;
            // InvokeRequired is false only when the dialog was created on the form's thread.
            Answer(dialog => { onFormThread = !dialog.InvokeRequired; Press("No")(dialog); });
            DoubleClick();
            for (DateTime end = DateTime.Now.AddSeconds(20); Field<bool>("processIsRunning") && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();
            Assert.True(onFormThread);

            // A tool that is gone is reported, and the temp copy removed.
            UserSettings.Default.path_dff = tool + ".moved";
            Answer(Press("OK"));
            DoubleClick();
            Assert.Equal("Cannot start '" + tool + ".moved'.", messages.Last());
            // After the failure, the copy made in temp beside the program is deleted.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "temp", "a.dff")));

            Select(1);
            Answer(Press("OK"));
            DoubleClick();
            // An empty tool path for .txd gives this message instead of running anything.
            Assert.Equal("No tool is associated with this extention.", messages.Last());
        }

        [Fact]
        public void TheBuiltInEditorShowsABinaryIplAsTextAndUpdateWritesItBack()
        {
            // The test IPL has instances at 76 and 116 and one car at 156.
            byte[] ipl = BinaryIpl();
            string img = Archive(("a.dff", Data("a", 10)), ("map.ipl", ipl));
            // 'Default' selects the built-in editor.
            UserSettings.Default.path_ipl = "Default";
            Select(1);

            string[] shown = null;
            Answer(dialog =>
            {
                TextBox text = ((CbinEditor)dialog).textBox1;
                shown = text.Lines;
                // Only the first instance line holds '1.5,' ('-10.5,' holds '0.5,'), so only its
                // PosX changes.
                text.Lines = shown.Select(line => line.Replace("1.5,", "9.25,")).ToArray();
                Press("Update")(dialog);
            });
            DoubleClick();

            // With the round-trip format, 0.70710677f prints as 0.707106769, which parses back to
            // the same float.
            Assert.Equal(new[] { "inst", "100, dummy, 0, 1.5, 2, 3, 0, 0, 0, 1, -1",
                "200, dummy, 3, -10.5, 20, 30, 0, 0, 0.707106769, 0.707106769, 5", "end",
                "cars", "5, 6, 7, 90, 400, 1, 2, 0, 0, 0, -1, -1", "end" }, shown);
            byte[] entry = Read(img)[1].data;
            // The first instance's PosX is the first float after the 76-byte header.
            Assert.Equal(9.25f, BitConverter.ToSingle(entry, 76));
            // Every byte after that field is unchanged. The check stops at the IPL's own length,
            // because the archive pads the entry.
            Assert.Equal(ipl.Skip(80), entry.Skip(80).Take(ipl.Length - 80));

            // Closing without Update leaves the entry as it was. No tool path opens the editor too.
            UserSettings.Default.path_ipl = "";
            // Writing the cleared text would empty the entry; the assert shows that nothing was
            // written.
            Answer(dialog => { ((CbinEditor)dialog).textBox1.Text = ""; dialog.Close(); });
            DoubleClick();
            Assert.Equal(entry, Read(img)[1].data);
        }

        [Fact]
        public void TheIplConverterWritesWhatItReadsByteForByteAndKeepsATextIplAsText()
        {
            string binary = FileWith("b.ipl", BinaryIpl());
            BinaryIPLConverter.writeLines(binary, BinaryIPLConverter.readLines(binary));
            byte[] written = File.ReadAllBytes(binary);
            BinaryIPLConverter.writeLines(binary, BinaryIPLConverter.readLines(binary));
            // The first write turns the lines back into exactly the original bytes. The second
            // round trip shows that the written file reproduces itself.
            Assert.Equal(BinaryIpl(), written);
            Assert.Equal(written, File.ReadAllBytes(binary));

            // Trailing NULs, like the archive's sector padding, are trimmed by readLines.
            string text = FileWith("t.ipl", Encoding.ASCII.GetBytes("inst\n1, tree, 0, 1, 2, 3, 0, 0, 0, 1, -1\nend\0\0\0"));
            string[] lines = BinaryIPLConverter.readLines(text);
            Assert.Equal(new[] { "inst", "1, tree, 0, 1, 2, 3, 0, 0, 0, 1, -1", "end" }, lines);
            BinaryIPLConverter.writeLines(text, lines);
            // The file is not binary, so writeLines keeps the lines as text.
            Assert.Equal(lines, File.ReadAllLines(text));
        }

        [Fact]
        public void ToolsAssociationSavesThePathsOnlyWithSave()
        {
            // Cleared first, so the assert shows that the value came from this Save.
            UserSettings.Default.path_dff = "";

            // Controls.Find searches nested controls, so it reaches the box inside panel1 by its
            // path_dff name.
            Answer(dialog => { dialog.Controls.Find("path_dff", true)[0].Text = "/usr/bin/dff-tool"; Press("Save")(dialog); });
            Click("toolsAssociationToolStripMenuItem_Click");
            Assert.Equal("/usr/bin/dff-tool", UserSettings.Default.path_dff);

            // Closing without Save keeps the value saved above.
            Answer(dialog => { dialog.Controls.Find("path_dff", true)[0].Text = "/other"; dialog.Close(); });
            Click("toolsAssociationToolStripMenuItem_Click");
            Assert.Equal("/usr/bin/dff-tool", UserSettings.Default.path_dff);
        }

        #region Helpers

        /// <summary>
        /// Writes a VER2 archive as OpenIMG's comments describe it, with each entry's data from the
        /// first 2048-byte sector after the directory, and opens it.
        /// </summary>
        private string Archive(params (string name, byte[] data)[] entries)
        {
            // Every call writes the same path, so a second Archive in a test replaces the first
            // file and reopens it.
            string path = Path.Combine(dir, "test.img");
            // The first data sector is the 8-byte header plus the 32-byte slots, rounded up to
            // whole sectors. Two entries give (8 + 64 + 2047) / 2048 = 1; 64 entries take 2056
            // bytes, which gives 2.
            int sector = (8 + entries.Length * 32 + 2047) / 2048;

            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                bw.Write(Encoding.ASCII.GetBytes("VER2"));
                bw.Write(entries.Length);

                for (int i = 0; i < entries.Length; i++)
                {
                    // Each 32-byte slot follows the 8-byte header: offset in sectors, size in
                    // sectors, then a 24-byte name.
                    bw.BaseStream.Position = 8 + i * 32;
                    bw.Write(sector);
                    bw.Write(Padded(entries[i].data).Length / 2048);
                    // Names are padded with NULs to 24 bytes, and Read stops at the first NUL.
                    bw.Write(Encoding.ASCII.GetBytes(entries[i].name.PadRight(24, '\0')));
                    // Seeking past the end leaves the gap zero-filled once written, so each entry
                    // starts on its own sector.
                    bw.BaseStream.Position = sector * 2048;
                    bw.Write(Padded(entries[i].data));
                    // Padded data is whole sectors, so the position after it is the next free
                    // sector.
                    sector = (int)bw.BaseStream.Position / 2048;
                }
                // Ends the file at the last sector. With no entries that is 2048 bytes, the
                // directory sector alone.
                bw.BaseStream.SetLength(sector * 2048);
            }

            Call("OpenIMG", path);
            return path;
        }

        /// <summary>The archive's directory, with each entry's data, read from its bytes.</summary>
        private static List<(string name, int offset, byte[] data)> Read(string path)
        {
            byte[] img = File.ReadAllBytes(path);
            var entries = new List<(string name, int offset, byte[] data)>();

            for (int i = 0; i < BitConverter.ToInt32(img, 4); i++)
            {
                // Offsets and sizes are stored in sectors, so multiplying by 2048 gives bytes.
                int offset = BitConverter.ToInt32(img, 8 + i * 32) * 2048;
                int size = BitConverter.ToInt32(img, 12 + i * 32) * 2048;
                // The data is the entry's whole sectors, padding included.
                entries.Add((Encoding.ASCII.GetString(img, 16 + i * 32, 24).Split('\0')[0], offset, img.Skip(offset).Take(size).ToArray()));
            }

            return entries;
        }

        /// <summary>A binary IPL file with two instances and one parked car.</summary>
        private static byte[] BinaryIpl()
        {
            MemoryStream ipl = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ipl);

            bw.Write(Encoding.ASCII.GetBytes("bnry"));
            // The header is bnry and the counts (2 instances, 1 car), then offset pairs: instances
            // at 76, cars at 76 + 2 * 40 = 156.
            foreach (int value in new[] { 2, 0, 0, 0, 1, 0, 76, 0, 0, 0, 0, 0, 0, 0, 156, 0, 0, 0 })
                bw.Write(value);
            // Each instance is seven floats, then ObjectID, Interior and LOD, 40 bytes in all.
            foreach (float value in new[] { 1.5f, 2, 3, 0, 0, 0, 1 })
                bw.Write(value);
            foreach (int value in new[] { 100, 0, -1 })
                bw.Write(value);
            foreach (float value in new[] { -10.5f, 20, 30, 0, 0, 0.70710677f, 0.70710677f })
                bw.Write(value);
            foreach (int value in new[] { 200, 3, 5 })
                bw.Write(value);
            // The car is four floats, then eight ints, 48 bytes, so the file ends at 156 + 48 =
            // 204.
            foreach (float value in new[] { 5f, 6, 7, 90 })
                bw.Write(value);
            foreach (int value in new[] { 400, 1, 2, 0, 0, 0, -1, -1 })
                bw.Write(value);

            return ipl.ToArray();
        }

        private static byte[] Data(string text, int size)
        {
            // Repeats the text cyclically: Data("ab", 5) is "ababa".
            return Enumerable.Range(0, size).Select(i => (byte)text[i % text.Length]).ToArray();
        }

        private static byte[] Padded(byte[] data)
        {
            // Rounds up to whole sectors: 5000 bytes gain 1144 to make 6144, and 4096 gain none,
            // because the outer % 2048 turns 2048 into 0.
            return data.Concat(new byte[(2048 - data.Length % 2048) % 2048]).ToArray();
        }

        private string FileWith(string name, byte[] data)
        {
            // Files go into dir/Files, and reusing a name overwrites the file.
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "Files")).FullName, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        private DataGridView Grid
        {
            get { return Field<DataGridView>("dataGridView1"); }
        }

        private string[] Names()
        {
            return Column(0);
        }

        private string[] Column(int column)
        {
            // Cells are read as text, so the offset column reads as "2048".
            return Grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[column].Value.ToString()).ToArray();
        }

        private void Select(params int[] rows)
        {
            // The selection is cleared first, so only the given rows end up selected.
            Grid.ClearSelection();
            foreach (int row in rows)
                Grid.Rows[row].Selected = true;
        }

        private void DoubleClick()
        {
            // The mouse position is 0,0, so tests pick the row with Select first.
            Call("dataGridView1_MouseDoubleClick", Grid, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
        }

        private string Label(string name)
        {
            return Field<Label>(name).Text;
        }

        private T Field<T>(string name)
        {
            // GetField returns null for an unknown name, so a wrong name fails here.
            return (T)typeof(Main).GetField(name, Private).GetValue(main);
        }

        private object Call(string method, params object[] args)
        {
            try
            {
                return typeof(Main).GetMethod(method, Private).Invoke(main, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the handler's own exception with its stack, so a failing test shows it
                // instead of a TargetInvocationException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                // Never reached; it is there because the compiler cannot tell that Throw does not
                // return.
                throw;
            }
        }

        /// <summary>Runs a menu handler as the menu item's click does.</summary>
        private void Click(string handler)
        {
            // A fresh menu item is passed as the sender, as a click would pass one.
            Call(handler, new ToolStripMenuItem(), EventArgs.Empty);
        }

        /// <summary>
        /// Answers the dialogs that open next, in order, from a timer that ticks while they run.
        /// A message box's text goes into messages.
        /// </summary>
        private void Answer(params Action<Form>[] answers)
        {
            // The answers are used in order, one per dialog.
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            HashSet<Form> answered = new HashSet<Form>();
            // A WinForms timer ticks through the message loop, which a modal dialog keeps running
            // while the call that opened it is blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

            timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Only modal, visible forms are answered, which skips main. answered.Add fails
                    // for a dialog already handled, so a dialog still closing on a later tick does
                    // not take the next answer.
                    if (queue.Count != 0 && dialog.Modal && dialog.Visible && answered.Add(dialog))
                    {
                        // Mono's message box keeps its text in this field.
                        FieldInfo text = dialog.GetType().GetField("msgbox_text", Private);
                        // Other dialogs, such as Misc or the folder browser, lack this field and
                        // add no text.
                        if (text != null)
                            messages.Add((string)text.GetValue(dialog));
                        queue.Dequeue()(dialog);
                    }
                }
                // The timer stops once every answer is used; an answer left over keeps it ticking.
                if (queue.Count == 0)
                    timer.Dispose();
            };
            timer.Start();
        }

        private static Action<Form> Press(string button)
        {
            // First throws if no button has exactly that text. For a button with a DialogResult,
            // PerformClick closes the modal dialog.
            return dialog => dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        /// <summary>Picks the folder in Mono's folder browser and presses OK.</summary>
        private static Action<Form> ChooseFolder(string folder)
        {
            return dialog =>
            {
                // The folder browser's form holds a TreeView whose parentDialog field leads back
                // to the FolderBrowserDialog.
                TreeView tree = dialog.Controls.OfType<TreeView>().First();
                ((FolderBrowserDialog)tree.GetType().GetField("parentDialog", Private).GetValue(tree)).SelectedPath = folder;
                // SelectedPath was set directly above, so pressing OK needs no navigation through
                // the tree.
                Press("OK")(dialog);
            };
        }

        #endregion
    }
}
