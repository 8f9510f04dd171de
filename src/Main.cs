namespace IMGManager
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using DMSoft;

    public class Main : Form
    {
        #region Vars

        private const string XproductName = "IMG Manager";
        /// <summary>
        /// Sector size of the archive. Directory entries count offsets and sizes in 2048-byte
        /// sectors, while files_DT keeps offsets in bytes and sizes as a KB string, so one sector
        /// is 2 KB. Bytes are sectors * 2048, and sectors are KB / 2.
        /// </summary>
        private const int PaddingSize = 2048;
        /// <summary>
        /// Titles for groupBox1; groupBox1_TextChanged compares the title against Status_Export to
        /// choose the counter label, so the progress panel's mode is read back from its title.
        /// </summary>
        private const string Status_Export = "Export Status";
        private const string Status_Import = "Import Status";
        private const string Status_Rebuild = "Rebuild Status";

        /// <summary>
        /// Path of the temporary copy of the entry being edited; exited_event writes it back and
        /// deletes it.
        /// </summary>
        private string process_filePath;

        /// <summary>
        /// Byte offset of the entry being edited, as shown in the grid; ReplaceFile divides it by
        /// 2048 to find the directory entry.
        /// </summary>
        private uint process_offset;

        /// <summary>
        /// Size in bytes of the edited entry's slot (KB / 2 * 2048). ReplaceFile overwrites in
        /// place only when the edited file, rounded up to 2048, still fits this size.
        /// </summary>
        private int process_size;

        /// <summary>
        /// Stream that extractBytes reads from. Each caller opens it on the archive path before
        /// extracting and closes it afterwards, so it is open only during an extract, an edit's
        /// copy or a rebuild.
        /// </summary>
        private FileStream IMG_Reader;

        /// <summary>
        /// One watcher per logical drive, each looking for the drag marker file anywhere on that
        /// drive.
        /// </summary>
        private FileSystemWatcher[] Fwatchers;

        /// <summary>
        /// Set when a drag starts from the grid and cleared by the first watcher event, so a marker
        /// file that appears for any other reason triggers no export.
        /// </summary>
        private bool DragDropCalledByTool = false;

        private string lastSearchName = "";

        /// <summary>
        /// Indexes of the rows selected when the mouse went down on one of them; MouseMove
        /// reselects them before the drag starts, so the drag carries the whole selection even if
        /// the click has narrowed it.
        /// </summary>
        private int[] selectedRowsIndexes;

        /// <summary>
        /// Row under the pointer at mouse down; -1 when the press is outside any row.
        /// </summary>
        private int newlyselectingRowIndex;

        /// <summary>
        /// True when the program itself kills the editor process; exited_event then deletes the
        /// temp copy without writing it back.
        /// </summary>
        private bool process_forceKilled = false;

        /// <summary>
        /// Extra bytes of directory room that the next rebuild leaves before the data. addFiles
        /// sets it to the room its new entries need; after a rebuild it becomes 2048, one spare
        /// sector or 64 entries.
        /// </summary>
        private int filesRequireinRebuild = 0;

        /// <summary>
        /// File count at the previous timer tick; the difference per tick is the files/sec figure.
        /// </summary>
        private int Timer_last_fileCount = 0;

        /// <summary>
        /// True while an external editor runs. Import, delete, rename, replace, bulk replace,
        /// rebuild and another edit are refused until exited_event clears it.
        /// </summary>
        private bool processIsRunning = false;

        /// <summary>
        /// One process object reused for every external edit, so only one edit can run at a time.
        /// </summary>
        Process process_M = new Process();

        /// <summary>
        /// The strikeout font marks the useless-space figure as out of date after an import or
        /// delete; OpenIMG restores the regular font when it recomputes the figure.
        /// </summary>
        Font strikeoutFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Strikeout);

        Font regularFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);

        SkinCrafter SkinOb = new SkinCrafter();

        /// <summary>
        /// In-memory copy of the archive directory, bound to dataGridView1. Row i mirrors directory
        /// entry i, which rename, ReplaceFile and deleteFiles rely on when they write back by
        /// index. Columns: name, byte offset, and size as "N KB".
        /// </summary>
        DataTable files_DT = new DataTable();

        /// <summary>
        /// True when the last left press landed on an already selected row with no modifier keys;
        /// the next left-button move then starts the drag-out.
        /// </summary>
        bool alreadyselected = false;

        #endregion

        /// <summary>
        /// The grid's mouse handlers treat a zero result as the key not being held, leaving Shift
        /// and Ctrl clicks to normal selection.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern short GetAsyncKeyState(Keys Key);

        /// <summary>
        /// Used with SHChangeNotify by refreshDesktop to get the desktop's item list.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern uint SHGetSpecialFolderLocation(IntPtr hWnd, CSIDL nFolder, out IntPtr Pidl);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// The skin object is set up before InitializeComponent creates the controls; Main_Load
        /// later loads the skin and applies it to the windows.
        /// </summary>
        public Main()
        {
            SkinOb.InitLicenKeys("SKINCRAFTER", "SKINCRAFTER.COM", "support@skincrafter.com", "DEMOSKINCRAFTERLICENCE");
            SkinOb.InitDecoration(false);
            InitializeComponent();
        }

        #region General

        /// <summary>
        /// Rounds a byte count up to a whole number of 2048-byte sectors by adding one sector per
        /// pass: 5000 gives 6144, 2048 gives 2048, and 0 or a negative value gives 0.
        /// </summary>
        private int roundTo2048byte(int value)
        {
            int bytes = 0;
            
            while (value > 0)
            {
                bytes += PaddingSize;
                value -= PaddingSize;
            }

            return bytes;
        }

        /// <summary>
        /// Builds the 24-byte name field of a directory entry: one byte per char, with the rest
        /// left zero, so a name shorter than 24 is null-terminated. A string longer than 24 chars
        /// throws IndexOutOfRangeException, so callers pass names of at most 24 chars.
        /// </summary>
        private byte[] stringTo24bytes(string data)
        {
            byte[] bytes = new byte[24];

            for (int i = 0; i < data.Length; i++)
                bytes[i] = (byte)data[i];

            return bytes;
        }

        /// <summary>
        /// Fits a name into the 24-byte field by keeping its first 20 and last 4 chars, which keeps
        /// a 3-letter extension: a 30-char name loses chars 20 to 25. Names up to 24 chars are
        /// returned unchanged.
        /// </summary>
        private string shortenTo24chars(string data)
        {
            if (data.Length > 24)
                return data.Remove(20, data.Length - 24);
            else
                return data;
        }

        /// <summary>
        /// Returns the full path of entryName inside folder, or null when it resolves elsewhere, as
        /// with ".." parts or a rooted name. The trailing separator keeps a sibling such as
        /// "C:\temp2" from matching "C:\temp". GetFullPath writes the platform's separator ('/'
        /// under Mono), so the prefix ends with that one.
        /// </summary>
        private static string entryPath(string folder, string entryName)
        {
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(baseFull, entryName));

            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                return null;

            return full;
        }

        /// <summary>
        /// Keeps files with a supported extension that still fit below the 4294967295-byte archive
        /// limit. Each accepted file's rounded size counts toward the next check. Extensions are
        /// checked on a lowercased copy; the paths are kept as given, since file names are
        /// case-sensitive off Windows.
        /// </summary>
        private ArrayList validateFileNames(string[] data)
        {
            ArrayList validFileNames = new ArrayList();

            string[] offsetlastSize;
            uint uselessSpaceOffset;

            //////////////////// MAX IMG File size = 4294967295 ( Bytes )

            offsetlastSize = lastOffsetSize_LBL.Text.Split('/');
            // End of the last entry in bytes, from the "offset/KB" label: "6144/10" gives 6144 +
            // 10 / 2 * 2048 = 16384. New files are appended from here, so the space check starts
            // from this value.
            uselessSpaceOffset = Convert.ToUInt32(offsetlastSize[0]) + (Convert.ToUInt32(offsetlastSize[1]) / 2 * PaddingSize);

            for (int i = 0; i < data.Length; i++)
            {
                string fileName = data[i].ToLower();

                if (fileName.EndsWith(".col") || fileName.EndsWith(".dff") ||
                    fileName.EndsWith(".ifp") || fileName.EndsWith(".ipl") || fileName.EndsWith(".txd"))
                {
                    FileInfo file = new FileInfo(data[i]);

                    // The space the file will take in the archive, rounded up to whole sectors.
                    int tmp_fileSize = roundTo2048byte((int)file.Length);

                    if (tmp_fileSize > int.MaxValue)
                        MessageBox.Show("Cannot add '" + fileName + "'", "File size is too big");
                    else
                    {
                        //// Checking useless space ( + file size ) less than max archive size --> 4294967295 ( bytes )

                        if ((uselessSpaceOffset + tmp_fileSize) > uint.MaxValue)
                            MessageBox.Show("Archive dont have enough space to add '" + fileName + "'", XproductName);
                        else
                        {
                            // Each accepted file moves the running end forward, so later files in
                            // the same batch are checked against the space left after it.
                            uselessSpaceOffset += (uint)tmp_fileSize;
                            validFileNames.Add(data[i]);
                        }
                    }
                }
            }

            return validFileNames;
        }

        #endregion

        #region Form & Controls Events
        
        /// <summary>
        /// Sets up the drag-out watchers, restores the saved notification and Auto Update settings,
        /// hooks the editor's exit, applies the skin, runs the first-start tool setup and adds the
        /// three files_DT columns that OpenIMG fills.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            #region Folder detector

            // Every drive gets a watcher, because the drop folder of a drag-out can be on any of
            // them.
            string[] driveName = Environment.GetLogicalDrives();

            Fwatchers = new FileSystemWatcher[driveName.Length];

            for (int i = 0; i < Fwatchers.Length; i++)
            {

                try
                {
                    Fwatchers[i] = new FileSystemWatcher();
                    // Created events are raised on the form's thread, so the handler can read the
                    // grid and export directly.
                    Fwatchers[i].SynchronizingObject = this;
                    Fwatchers[i].Path = driveName[i];
                    Fwatchers[i].Filter = "IMGM.timg2008";
                    Fwatchers[i].IncludeSubdirectories = true;
                    // Only file-name changes on the marker name raise events, which includes its
                    // creation by a drop.
                    Fwatchers[i].NotifyFilter = NotifyFilters.FileName;
                    Fwatchers[i].Created += new FileSystemEventHandler(fileSystemWatcher1_Created);
                    Fwatchers[i].EnableRaisingEvents = true;
                }
                catch
                {
                    // A drive that cannot be watched keeps a null slot, and the watchers on the
                    // other drives still work.
                    Fwatchers[i] = null;
                }
            };

            #endregion

            onExportToolStripMenuItem2.Checked = Properties.Settings.Default.OnExport;
            onImportToolStripMenuItem.Checked = Properties.Settings.Default.OnImport;
            onRebuildArchiveToolStripMenuItem.Checked = Properties.Settings.Default.OnRebuild;

            // Without this, Process raises no Exited event, and an edit would never be written
            // back.
            process_M.EnableRaisingEvents = true;
            // Exited is raised on the form's thread, so the update prompt blocks the form like any
            // other dialog and no other archive can be opened before it is answered.
            process_M.SynchronizingObject = this;
            process_M.Exited += new EventHandler(exited_event);

            // The skin is loaded from the program folder and applied to the form, its panels and
            // its menus once their handles exist.
            SkinOb.LoadSkinFromFile(Application.StartupPath + "\\IMGManager.dll");
            SkinOb.IncludeWnd(Handle.ToInt32(), false);
            SkinOb.IncludeWnd(panel1.Handle.ToInt32(), true);
            SkinOb.IncludeWnd(panel3.Handle.ToInt32(), true);
            SkinOb.IncludeWnd(panel4.Handle.ToInt32(), true);
            SkinOb.IncludeWnd(contextMenuStrip1.Handle.ToInt32(), true);
            SkinOb.IncludeWnd(menuStrip1.Handle.ToInt32(), true);
            SkinOb.ApplySkin();


            // On first start the user is sent to the tool association dialog; the flag is saved
            // right away so this happens only once.
            if (Properties.Settings.Default.isFirstTime)
            {
                MessageBox.Show(MessageBoxStrings.selectToolsPath, XproductName);
                toolsAssociationToolStripMenuItem_Click(null, null);
                Properties.Settings.Default.isFirstTime = false;
                Properties.Settings.Default.Save();
            }

            checkBox1.Checked = Properties.Settings.Default.autoUpdate;

            // Offset is typed uint so it holds a number; Size is text such as "10 KB", which every
            // reader strips of " KB" and halves to get sectors.
            files_DT.Columns.Add("Name", typeof(string));
            files_DT.Columns.Add("Offset", typeof(uint));
            files_DT.Columns.Add("Size", typeof(string));
        }

        /// <summary>
        /// Opens an archive passed on the command line, as the file association does with "%1";
        /// index 0 is the program itself.
        /// </summary>
        private void Main_Shown(object sender, EventArgs e)
        {
            string[] dragdropFilePath = Environment.GetCommandLineArgs();

            if ( dragdropFilePath.Length >1 )
                OpenIMG(Path.GetFullPath(dragdropFilePath[1]));
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            #region Removing Image Lock

            // process_forceKilled makes the exit handler skip the write-back and only delete the
            // temp file. The handler then runs on its own thread, as the form is going away.
            if (processIsRunning)
            {
                process_forceKilled = true;
                process_M.SynchronizingObject = null;
                process_M.Kill();
            }

            #endregion
        }

        private void dataGridView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows selected/total rows; OpenIMG and deleteFiles also call it directly after the
            // table changes.
            label15.Text = dataGridView1.SelectedRows.Count + "/" + dataGridView1.Rows.Count;
        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Edits one entry: its bytes are copied to a temp file under the program folder, then
            // opened in the external tool set for its extension. A tool set to "Default", or an
            // .ipl with no tool set, opens the built-in editor instead.
            if (e.Button == MouseButtons.Left && dataGridView1.SelectedRows.Count != 0)
            {
                if (dataGridView1.SelectedRows.Count > 1)
                    MessageBox.Show(MessageBoxStrings.singleFileCanBeEdit, XproductName);
                else
                {
                    if (!processIsRunning)
                    {
                        string fileName = dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
                        string tmp_toolName = "";

                        // Each extension picks its tool path from settings; any other extension
                        // ends here without a message.
                        if (fileName.ToLower().EndsWith(".dff"))
                            tmp_toolName = Properties.Settings.Default.path_dff;
                        else
                            if (fileName.ToLower().EndsWith(".txd"))
                                tmp_toolName = Properties.Settings.Default.path_txd;
                            else
                                if (fileName.ToLower().EndsWith(".col"))
                                    tmp_toolName = Properties.Settings.Default.path_col;
                                else
                                    if (fileName.ToLower().EndsWith(".ifp"))
                                        tmp_toolName = Properties.Settings.Default.path_ifp;
                                    else
                                        if (fileName.ToLower().EndsWith(".ipl"))
                                            tmp_toolName = Properties.Settings.Default.path_ipl;
                                        else
                                            return;

                        // .ipl is the only type allowed with no tool path, as it falls back to the
                        // built-in editor below.
                        if (tmp_toolName == "" && !fileName.ToLower().EndsWith(".ipl"))
                        {
                            MessageBox.Show(MessageBoxStrings.NoToolAssociated, XproductName);
                            return;
                        }

                        // entryPath keeps the temp copy inside the temp folder even when the entry
                        // name holds ".." or a rooted path.
                        string tmp_filePath = entryPath(Application.StartupPath + "\\temp", fileName);

                        if (tmp_filePath == null)
                        {
                            MessageBox.Show("Invalid file name '" + fileName + "'", XproductName);
                            return;
                        }

                        // The grid offset is in bytes and the size in KB; 10 KB becomes 10 / 2 *
                        // 2048 = 10240 bytes, the whole slot. These fields stay set for
                        // exited_event or for the built-in editor's write-back.
                        process_offset = Convert.ToUInt32(dataGridView1.SelectedRows[0].Cells[1].Value.ToString());
                        process_size = (int)Convert.ToUInt32(dataGridView1.SelectedRows[0].Cells[2].Value.ToString().Replace(" KB", "")) / 2 * PaddingSize;
                        process_filePath = tmp_filePath;

                        // extractBytes reads through IMG_Reader, so it is opened here and closed
                        // as soon as the slot is copied, leaving the archive free while the tool
                        // runs.
                        IMG_Reader = new FileStream(label2.Text, FileMode.Open);

                        FileStream fs = new FileStream(process_filePath, FileMode.Create);

                        // The whole slot is written, including the zero padding after the real
                        // data.
                        fs.Write(extractBytes(fileName, process_offset, process_size), 0, process_size);

                        IMG_Reader.Close();

                        fs.Flush();
                        fs.Close();

                        // The path is quoted so a name with spaces reaches the tool as one
                        // argument.
                        process_M.StartInfo.Arguments = "\"" + process_filePath + "\"";
                        process_M.StartInfo.FileName = tmp_toolName;

                        // Cleared so that this edit's exit writes back unless the program kills
                        // the tool.
                        process_forceKilled = false;

                        ////// opening defualt internal editor

                        if (tmp_toolName == "Default" || tmp_toolName == "")
                        {
                            // The setting value "Default", or none for an .ipl, selects the
                            // built-in editor, shown modally. processIsRunning stays false
                            // because nothing keeps running afterwards.
                            CbinEditor bin = new CbinEditor();
                            
                            bin.textBox1.Lines = BinaryIPLConverter.readLines(process_filePath);

                            SkinOb.IncludeWnd(bin.Handle.ToInt32(), true);

                            bin.TopMost = true;
                            
                            // OK writes the lines back to the temp file, which ReplaceFile then
                            // imports into the same entry.
                            if (bin.ShowDialog() == DialogResult.OK) // update button
                            {
                                BinaryIPLConverter.writeLines(process_filePath, bin.textBox1.Lines);
                                ReplaceFile(process_filePath, process_offset, process_size);
                            }

                            File.Delete(process_filePath);
                        }

                        else
                        {
                            // A tool that cannot be started, such as one moved since it was
                            // chosen, leaves no temp copy behind.
                            try
                            {
                                process_M.Start();
                            }
                            catch (Win32Exception)
                            {
                                File.Delete(process_filePath);
                                MessageBox.Show("Cannot start '" + tmp_toolName + "'.", XproductName);
                                return;
                            }
                            // Set only after a successful start, so a failed start does not lock
                            // the other commands.
                            processIsRunning = true;
                        }
                    }
                    else MessageBox.Show(MessageBoxStrings.editingInPRogress, XproductName);
                }
            }
        }

        /// <summary>
        /// Accepts any drag as a copy; the drop handler reads the data as a list of file paths.
        /// </summary>
        private void dataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            // Dropped paths go through addFiles, which keeps only files with the supported
            // extensions.
            if ( processIsRunning)
                MessageBox.Show(MessageBoxStrings.cannotRun, XproductName);
            else
                addFiles(   (string[])e.Data.GetData(DataFormats.FileDrop)     );
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Reset on every press, so a drag-out needs a fresh press on a selected row.
            alreadyselected = false;

            short shiftstate = GetAsyncKeyState(Keys.ShiftKey);
            short ctrlstate = GetAsyncKeyState(Keys.ControlKey);

            // Drag-out is armed only for a plain left press while rows are selected; Shift or Ctrl
            // presses are left to the grid's own selection.
            if ( ctrlstate == 0 && shiftstate == 0 && 
                e.Button == MouseButtons.Left && dataGridView1.SelectedRows.Count != 0)
            {
                DataGridView.HitTestInfo hitTest = dataGridView1.HitTest(e.X, e.Y);

                newlyselectingRowIndex = hitTest.RowIndex;

                if (newlyselectingRowIndex != -1 && dataGridView1.Rows[newlyselectingRowIndex].Selected)
                {
                    alreadyselected = true;

                    selectedRowsIndexes = new int[dataGridView1.SelectedRows.Count];

                    for(int i=0; i< selectedRowsIndexes.Length; i++)
                        selectedRowsIndexes[i] = dataGridView1.SelectedRows[i].Index;
                }
            }
        }

        private void dataGridView1_MouseMove(object sender, MouseEventArgs e)
        {
            short shiftstate = GetAsyncKeyState(Keys.ShiftKey);
            short ctrlstate = GetAsyncKeyState(Keys.ControlKey);

            // Only while the left button is held: Mono raises a MouseMove with no button
            // right after each click.
            if (ctrlstate == 0 && shiftstate == 0 && alreadyselected && e.Button == MouseButtons.Left)
            {
                alreadyselected = false;

                // Restores the selection recorded at mouse down, since extractFiles exports
                // whatever rows are selected when the marker file appears.
                for (int i = 0; i < selectedRowsIndexes.Length; i++)
                    dataGridView1.Rows[selectedRowsIndexes[i]].Selected = true;

                DragDropCalledByTool = true;

                // The drag carries only the marker file path. When the shell copies that file into
                // the drop folder, a drive watcher sees it created and fileSystemWatcher1_Created
                // exports the selected rows there. DoDragDrop returns only after the drop ends.
                dataGridView1.DoDragDrop(new DataObject(DataFormats.FileDrop, new String[] { Application.StartupPath + "\\IMGM.timg2008" }), DragDropEffects.Copy);
            }
        }
        
        #region ToolStrip Events

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Creates an empty archive at the chosen path and opens it.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "IMG|*.img";

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // A running edit is killed with its write-back skipped, because the view is about
                // to switch to the new archive.
                if (processIsRunning)// Removing Image Lock
                {
                    process_forceKilled = true;
                    processIsRunning = false;
                    process_M.Kill();
                }

                BinaryWriter bw = new BinaryWriter(new FileStream(sfd.FileName, FileMode.Create));

                // Header: a 4-byte value at offset 0, a 4-byte entry count of 0, then 2040 zero
                // bytes, making exactly one 2048-byte sector.
                bw.Write(844252502);
                bw.Write(0);

                bw.Write(new byte[2040]);

                bw.Flush();
                bw.Close();
                                
                // Opening the new file sets both offset labels to 2048/0 and the free slot count
                // to (2048 - 8) / 32 = 63.
                OpenIMG(sfd.FileName);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "IMG File|*.img";

            if (ofd.ShowDialog() == DialogResult.OK)
                OpenIMG(ofd.FileName);
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (processIsRunning)
                MessageBox.Show(MessageBoxStrings.cannotRun, XproductName);
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                    addFiles(ofd.FileNames);
            }
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count != 0)
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();

                if (fbd.ShowDialog() == DialogResult.OK)
                    extractFiles(fbd.SelectedPath);
            }
        }

        private void rebuildArchiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (processIsRunning)
                MessageBox.Show(MessageBoxStrings.cannotRun, XproductName);
            else
            {
                // A null sender is the automatic rebuild from addFiles, which runs without asking.
                // Nothing happens when no archive is open or when it has no entries.
                if (label2.Text != "" && files_DT.Rows.Count != 0 &&
                    (sender == null || MessageBox.Show(MessageBoxStrings.startRebuild, XproductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    )
                {
                    DateTime stop_watch = DateTime.Now;

                    groupBox1.Text = Status_Rebuild;
                    
                    groupBox1.Visible = true;

                    Timer_last_fileCount = 0;
                    progressBar1.Value = 0;
                    timer1.Enabled = true;

                    // The rebuilt archive goes to a second file next to the original and replaces
                    // it only after every entry is copied.
                    string final_file = label2.Text + "X";
                    
                    // Two writers on the same new file: this one writes the header and directory
                    // in order from offset 0, the other writes data further on. FileShare.Write
                    // lets the second open succeed.
                    BinaryWriter totalstartbw = new BinaryWriter(new FileStream(final_file, FileMode.Create, FileAccess.Write, FileShare.Write));
                    BinaryWriter restspacebw = new BinaryWriter(new FileStream(final_file, FileMode.Open, FileAccess.Write, FileShare.Write));
                    
                    int totalfilesrequired = files_DT.Rows.Count;

                    // Total files
                    totalstartbw.Write(844252502);
                    totalstartbw.Write(totalfilesrequired);

                    // Data starts after the header and directory, rounded up to a sector, plus the
                    // spare room: 100 entries need 8 + 3200 = 3208 bytes, which rounds to 4096,
                    // and with 2048 spare the first entry lands at 6144.
                    restspacebw.BaseStream.Position = roundTo2048byte( 8 + totalfilesrequired * 32 ) + filesRequireinRebuild;

                    ////////////////////////////////////////////////////

                    progressBar1.Step = 1000000 / totalfilesrequired;
                    totalFilesWillAdd_LBL.Text = totalfilesrequired.ToString("0000");

                    IMG_Reader = new FileStream(label2.Text, FileMode.Open);

                    for (int i = 0; i < totalfilesrequired; i++)
                    {
                        // Halved here and divided by 1024 when written, so the stored value is the
                        // byte position / 2048: position 6144 is written as sector 3.
                        uint offset = (uint)restspacebw.BaseStream.Position / 2;

                        uint offset_Ex = Convert.ToUInt32(files_DT.Rows[i][1].ToString());
                        // Sectors of the entry: "10 KB" gives 5.
                        int size = Convert.ToInt32(files_DT.Rows[i][2].ToString().Replace(" KB", "")) / 2;

                        // Entries are copied back to back in table order, so the gaps and stale
                        // data of the old file are left out.
                        restspacebw.Write(extractBytes(label2.Text, offset_Ex, size * PaddingSize));


                        // Each directory entry is 32 bytes: start sector, sector count, then the
                        // 24-byte name.
                        totalstartbw.Write(offset / 1024);
                        totalstartbw.Write(size);
                        totalstartbw.Write(stringTo24bytes(files_DT.Rows[i][0].ToString()));

                        filesAdded_LBL.Text = (i + 1).ToString("0000");
                        // Lets the form repaint and the timer update the speed figure during the
                        // loop.
                        Application.DoEvents();
                        progressBar1.PerformStep();
                    }
                    
                    IMG_Reader.Close();
                    totalstartbw.Flush();
                    totalstartbw.Close();
                    restspacebw.Flush();
                    restspacebw.Close();

                    progressBar1.Value = 1000000;

                    TimeSpan elapsedSpan = DateTime.Now - stop_watch;

                    if (Properties.Settings.Default.OnRebuild)
                        MessageBox.Show(MessageBoxStrings.rebuildCompleted + " in " + elapsedSpan.Minutes + ":" + elapsedSpan.Seconds +
                            ":" + elapsedSpan.Milliseconds, XproductName);

                    
                    // The original is deleted and the rebuilt file takes its name; reopening it
                    // reloads files_DT and all the offset labels.
                    File.Delete(label2.Text);
                    File.Move(final_file, label2.Text);
                    
                    OpenIMG(label2.Text);

                    timer1.Enabled = false;

                    groupBox1.Visible = false;

                    filesRequireinRebuild = PaddingSize;
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About();

            SkinOb.IncludeWnd(about.Handle.ToInt32(), true);
            SkinOb.ExcludeWnd(about.pictureBox1.Handle.ToInt32(), false);

            about.TopMost = true;
            about.ShowDialog();
        }

        /// <summary>
        /// Opens the tool path settings modally; Main_Load also calls it with null arguments on
        /// first start.
        /// </summary>
        private void toolsAssociationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Settings settings = new Settings();

            SkinOb.IncludeWnd(settings.Handle.ToInt32(), false);
            SkinOb.IncludeWnd(settings.panel1.Handle.ToInt32(), true);

            settings.TopMost = true;
            settings.ShowDialog();
        }

        private void deleteSelectedFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count == 0)
                return;

            if (processIsRunning)
                MessageBox.Show(MessageBoxStrings.cannotRun, XproductName);
            else
            {
                // The archive must keep at least one entry here, so deleting every row is refused;
                // Bulk Replace calls deleteFiles directly and can empty it.
                if ((dataGridView1.Rows.Count == 1) || (dataGridView1.SelectedRows.Count == dataGridView1.Rows.Count))
                    MessageBox.Show(MessageBoxStrings.cannotDelete, XproductName);
                else
                {
                    // The message's #N# is replaced with the number of selected rows.
                    if (MessageBox.Show(MessageBoxStrings.deleteAllselectedFile.Replace("#N#", dataGridView1.SelectedRows.Count.ToString()), XproductName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        deleteFiles();
                }
            }
        }

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count != 0)
            {
                if (processIsRunning)
                    MessageBox.Show(MessageBoxStrings.cannotRun, XproductName);
                else
                {
                    if (dataGridView1.SelectedRows.Count > 1)
                        MessageBox.Show(MessageBoxStrings.singleFileCanBeReplace, XproductName);
                    else
                    {
                        OpenFileDialog ofd = new OpenFileDialog();

                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            // The offset in bytes and the slot size in bytes, converted from the
                            // grid in the same way as for an edit.
                            ReplaceFile(ofd.FileName,
                                Convert.ToUInt32(dataGridView1.SelectedRows[0].Cells[1].Value.ToString()),
                                (int)Convert.ToUInt32(dataGridView1.SelectedRows[0].Cells[2].Value.ToString().Replace(" KB", "")) / 2 * PaddingSize);
                        }
                    }
                }
            }
        }

        private void forumTopicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.gtaforums.com/index.php?showtopic=354093");
        }

        private void FindtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            Misc M = new Misc();

            M.Text = "Find";
            M.label1.Text = "Find What";
            M.button1.Text = "Find";
            M.textBox1.Text = lastSearchName;

            M.TopMost = true;
            SkinOb.IncludeWnd(M.Handle.ToInt32(), true);

            if (M.ShowDialog() == DialogResult.OK)
            {
                // The search starts from the first row, and the text is kept for Find Next.
                findFileName(M.textBox1.Text.Trim(), 0);
                lastSearchName = M.textBox1.Text.Trim();
            }
        }

        private void findNexttoolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Find Next searches from the row after the first selected one, or from the top when
            // nothing is selected.
            if (dataGridView1.SelectedRows.Count == 0)
                findFileName(lastSearchName, 0);
            else
                findFileName(lastSearchName, dataGridView1.SelectedRows[0].Index + 1);
        }

        private void renametoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count != 0)
            {
                if (processIsRunning)
                    MessageBox.Show(MessageBoxStrings.cannotRun, XproductName);
                else
                {
                    if (dataGridView1.SelectedRows.Count > 1)
                        MessageBox.Show(MessageBoxStrings.singleFileCanBeRename, XproductName);
                    else
                    {
                        // The entry's starting sector finds its directory entry.
                        uint searchSector = Convert.ToUInt32(dataGridView1.SelectedRows[0].Cells[1].Value.ToString()) / PaddingSize;
                        
                        Misc M = new Misc();

                        M.Text = "Rename - " + dataGridView1.SelectedRows[0].Cells[0].Value.ToString();

                        M.textBox1.Text = dataGridView1.SelectedRows[0].Cells[0].Value.ToString();

                        M.label1.Text = "New Name";
                        M.button1.Text = "Update";

                        M.TopMost = true;
                        SkinOb.IncludeWnd(M.Handle.ToInt32(), true);

                        // An empty or blank name leaves the archive untouched. The new name is not
                        // shortened, so it must fit the 24-byte field.
                        if (M.ShowDialog() == DialogResult.OK && M.textBox1.Text.Trim().Length != 0)
                        {
                            BinaryReader br = new BinaryReader(new FileStream(label2.Text, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite));
                            BinaryWriter bw = new BinaryWriter(new FileStream(label2.Text, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite));

                            // Directory entries start after the 8-byte header.
                            br.BaseStream.Position = 8;

                            for (uint i = 0; i < files_DT.Rows.Count; i++)
                            {
                                // After the 4-byte sector is read, the stream is at the size
                                // field, so +4 lands on the name; a miss skips the size and name,
                                // 28 bytes, to the next entry.
                                if (br.ReadUInt32() == searchSector)
                                {
                                    bw.BaseStream.Position = br.BaseStream.Position + 4;
                                    bw.Write(stringTo24bytes(M.textBox1.Text.Trim()));

                                    // Row i is updated because table rows follow directory order.
                                    files_DT.Rows[(int)i][0] = M.textBox1.Text.Trim();

                                    break;
                                }
                                else br.BaseStream.Position += 28;
                            }

                            bw.Flush();
                            bw.Close();
                            br.Close();

                            dataGridView1.CurrentCell = dataGridView1.SelectedCells[0];
                        }
                    }
                }
            }
        }

        private void associateIMGFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Registers .img under HKEY_CLASSES_ROOT with an open command that passes the file as
            // "%1", which Main_Shown reads back as the first argument.
            RegistryKey k = Registry.ClassesRoot.CreateSubKey(".img");
            k.SetValue("", "IMGManager");
            k = Registry.ClassesRoot.CreateSubKey("IMGManager");
            k = k.CreateSubKey("shell");
            k = k.CreateSubKey("open");
            k = k.CreateSubKey("command");
            k.SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"");

            MessageBox.Show(MessageBoxStrings.fileAssociated, XproductName);
        }
       
        private void reNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restores every setting to its default value; the menu item is hidden and reached
            // only by its shortcut.
            Properties.Settings.Default.Reset();
            MessageBox.Show("RESET");
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView1.SelectAll();
        }
        
        private void alertsSettings_Click(object sender, EventArgs e)
        {
            // Clicking any of the three items saves all three checked states at once.
            Properties.Settings.Default.OnExport = onExportToolStripMenuItem2.Checked;
            Properties.Settings.Default.OnImport = onImportToolStripMenuItem.Checked;
            Properties.Settings.Default.OnRebuild = onRebuildArchiveToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
        }

        private void bulkreplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (label2.Text == "")
                return;

            if (processIsRunning)
                MessageBox.Show(MessageBoxStrings.cannotRun, XproductName);
            else
            {
                FolderBrowserDialog fb = new FolderBrowserDialog();
                fb.Description = "Select the source folder";

                // Bulk Replace deletes every entry whose name matches a file in the chosen folder,
                // then imports those files again at the end of the archive.
                if (MessageBox.Show("Only use this feature if you are familiar with it. Do you wish to proceed ?", XproductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes &&
                    fb.ShowDialog() == DialogResult.OK)
                {
                    // Cleared so that only the matched rows end up selected for deleteFiles.
                    dataGridView1.ClearSelection();

                    // Only files that import accepts, so no entry is removed without coming back.
                    string[] filePaths = (string[])validateFileNames(Directory.GetFiles(fb.SelectedPath)).ToArray(typeof(string));
                    ArrayList matchedFilePaths = new ArrayList();
                    string nomatched = "";

                    for (int i = 0; i < filePaths.Length; i++)
                    {
                        string tmp_FileName = new FileInfo(filePaths[i]).Name.ToLower();

                        bool found = false;

                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            // Names are compared with the whole file name, ignoring case; every
                            // matching row is selected, and the file is queued once per match.
                            if (dataGridView1.Rows[j].Cells[0].Value.ToString().ToLower() == tmp_FileName)
                            {
                                dataGridView1.Rows[j].Selected = true;

                                found = true;
                                          
                                matchedFilePaths.Add(filePaths[i]);
                            }
                        }

                        if (!found)
                            nomatched += "\n" + tmp_FileName;
                    }

                    if (nomatched != "")
                    {
                        MessageBox.Show("Following " + (filePaths.Length - dataGridView1.SelectedRows.Count) + " file(s) not found in IMG : " + nomatched, XproductName);
                     
                        // Answering No clears the selection and changes nothing.
                        if (MessageBox.Show("Do you wish to proceed ?", XproductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            dataGridView1.ClearSelection();
                            return;
                        }
                    }

                    // Deleting first frees the directory slots, then the files are added; the old
                    // data stays in the file as useless space.
                    deleteFiles();
                    addFiles((string[])matchedFilePaths.ToArray(typeof(string)));                    
                }
            }                      
        }
                
        #endregion

        /// <summary>
        /// Runs every 1000 ms while a batch is active, so the change in the counter is files per
        /// second.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            speedFileSecs_LBL.Text = (Convert.ToInt32(filesAdded_LBL.Text) - Timer_last_fileCount).ToString();
            Timer_last_fileCount = Convert.ToInt32(filesAdded_LBL.Text);
        }

        /// <summary>
        /// Runs on the form's thread, as process_M's synchronizing object is the form. With Auto
        /// Update checked, the edit is written back without asking. The temp file is deleted in
        /// every case.
        /// </summary>
        private void exited_event(object sender, EventArgs e)
        {
            if (!process_forceKilled && (checkBox1.Checked || (MessageBox.Show(MessageBoxStrings.wantToUpdateTheFile, XproductName, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)))
                ReplaceFile(process_filePath, process_offset, process_size);

            File.Delete(process_filePath);

            processIsRunning = false;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.autoUpdate = checkBox1.Checked;

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The counter label reads "exported" only in export mode; import and rebuild share
        /// "added".
        /// </summary>
        private void groupBox1_TextChanged(object sender, EventArgs e)
        {
            if (groupBox1.Text == Status_Export)
                label19.Text = "File(s) exported";
            else
                label19.Text = "File(s) added";
        }
        
        /// <summary>
        /// Handles the marker file created by a drag-out drop: it is deleted, the selected rows are
        /// exported into the folder it appeared in, and the desktop view is refreshed.
        /// </summary>
        private void fileSystemWatcher1_Created(object sender, FileSystemEventArgs e)
        {
            if (DragDropCalledByTool)
            {
                DragDropCalledByTool = false;

                File.Delete(e.FullPath);

                extractFiles(new FileInfo(e.FullPath).DirectoryName);
                refreshDesktop();
            }
        }
        #endregion

        #region Process Functions / Procedures

        /// <summary>
        /// Same signature as updateDetails, so the method can marshal itself through Invoke.
        /// </summary>
        private delegate void updatedetailDelegate(string tmp_nameforList, uint tmp_offsetforList, int tmp_sizeforList, int offsetFoundOn, bool IsnewFileSizeBigger);

        /// <summary>
        /// Loads an archive: checks the 4-char type at offset 0, reads the entry count and each
        /// 32-byte entry into files_DT, and fills the labels that later operations parse. Any other
        /// type shows "Invalid File." and leaves the current view as it was.
        /// </summary>
        private void OpenIMG(string filePath)
        {           
            BinaryReader br = new BinaryReader(File.OpenRead(filePath));

            string FileType = new string(br.ReadChars(4));

            if (FileType == "VER2")
            {
                // A running edit is killed with its write-back skipped, because its offset refers
                // to the archive being replaced.
                if (processIsRunning)// Removing Image Lock
                {
                    processIsRunning = false;
                    process_forceKilled = true;
                    process_M.Kill();
                }

                // The grid is unbound while files_DT is refilled and bound again below.
                dataGridView1.DataSource = null;
                files_DT.Rows.Clear();

                DateTime stop_watch = DateTime.Now;
                uselessSpace_LBL.Font = regularFont;

                uint totalfiles = br.ReadUInt32();

                FileInfo tmp_fileInfo = new FileInfo(filePath);

                // Starts as the header plus directory bytes and grows by each entry's size, so it
                // ends as the bytes the archive really uses.
                long datastarts = 8 + (totalfiles * 32);

                uint firstOffset = 0;
                int firstsize = 0;

                uint lastOffset = 0;
                int lastsize = 0;

                // For an empty archive the data starts right after the one-sector header, so
                // imports go to 2048.
                if (totalfiles == 0) // if the img file is empty ( 0 files )
                {
                    firstOffset = PaddingSize;
                    lastOffset = PaddingSize;
                }

                for (uint i = 0; i < totalfiles; i++)
                {
                    // Sectors become bytes and sector counts become KB, since one sector is 2 KB:
                    // an entry at sector 3 with 5 sectors is shown at 6144 with "10 KB".
                    uint tmp_offsetforSearchingUseless = br.ReadUInt32() * PaddingSize;

                    int tmp_rawSizeforSearchingUseless = br.ReadInt32() * 2;

                    // First keeps the lowest offset and last the highest, whatever their directory
                    // order; last plus its size is where new data is appended.
                    if (tmp_offsetforSearchingUseless < firstOffset || i == 0)
                    {
                        firstOffset = tmp_offsetforSearchingUseless;
                        firstsize = tmp_rawSizeforSearchingUseless;
                    }

                    if (tmp_offsetforSearchingUseless > lastOffset)
                    {
                        lastOffset = tmp_offsetforSearchingUseless;
                        lastsize = tmp_rawSizeforSearchingUseless;
                    }

                    // KB times 1024 gives the entry's bytes.
                    datastarts += tmp_rawSizeforSearchingUseless * 1024;

                    string tmp_nameforList = "";

                    // The name field is 24 bytes; the name ends at the first null byte.

                    for (byte j = 0; j < 24; j++)
                        tmp_nameforList += (char)br.ReadByte();

                    DataRow DR = files_DT.NewRow();

                    DR[0] = tmp_nameforList.Split(new char[] { '\0' })[0];
                    DR[1] = tmp_offsetforSearchingUseless;
                    DR[2] = tmp_rawSizeforSearchingUseless + " KB";

                    files_DT.Rows.Add(DR);
                }

                dataGridView1.DataSource = files_DT;

                // Position is now the end of the directory. The bytes up to the first entry's
                // data, divided by 32, are the entries that can still be added: 10 entries and a
                // first offset of 2048 give (2048 - 328) / 32 = 53.
                filesCanBeAdd_LBL.Text = ((firstOffset - br.BaseStream.Position) / 32).ToString("0000");

                label2.Text = filePath;

                uselessSpace_LBL.Text = "0000";

                // Bytes of the file not covered by the header, the directory or any entry, which
                // includes header padding and deleted data: entries of 10 KB and 4 KB in a
                // 40960-byte file leave 40960 - 14408 = 26552 bytes, shown as 0025 KB.
                long theSize = tmp_fileInfo.Length - datastarts;

                if (theSize != 0)
                {
                    // Above 1 MB the figure is shown in MB, otherwise in KB, and the unit label
                    // changes with it.
                    if (theSize > 1048576)
                    {
                        label7.Text = "useless space ( in MB )";
                        uselessSpace_LBL.Text = (theSize / 1024 / 1024).ToString("0000");
                    }
                    else
                    {
                        label7.Text = "useless space ( in KB )";
                        uselessSpace_LBL.Text = (theSize / 1024).ToString("0000");
                    }
                }

                // Stored as "byte offset/KB"; validateFileNames, ReplaceFile, updateDetails and
                // addFiles parse these labels back.
                firstOffsetSize_LBL.Text = firstOffset + "/" + firstsize;
                lastOffsetSize_LBL.Text = lastOffset + "/" + lastsize;


                if (tmp_fileInfo.Length > 1048576)
                {
                    label12.Text = "IMG size ( in MB )";
                    totalIMGSize_LBL.Text = (tmp_fileInfo.Length / 1024 / 1024).ToString("0000");
                }
                else
                {
                    label12.Text = "IMG size ( in KB )";
                    totalIMGSize_LBL.Text = (tmp_fileInfo.Length / 1024).ToString("0000");
                }

                
                TimeSpan elapsedSpan = DateTime.Now - stop_watch;

                label1.Text = elapsedSpan.Seconds + " sec " + elapsedSpan.Milliseconds + " ms";

                // Refreshes the selected/total count; column widths are set after binding, once
                // the columns exist.
                dataGridView1_SelectedIndexChanged(null, null);

                dataGridView1.Columns[0].Width = 150;
                dataGridView1.Columns[1].Width = 80;
                dataGridView1.Columns[2].Width = 80;
            }
            else
                MessageBox.Show("Invalid File.", XproductName);
            br.Close();
        }

        /// <summary>
        /// Reads I_size bytes at byte offset I_offset through IMG_Reader, which the caller must
        /// have open. If the archive ends sooner, the rest of the array stays zero.
        /// </summary>
        private byte[] extractBytes(string I_filename, uint I_offset, int I_size)
        {
            byte[] tmpdata = new byte[I_size];
            
            IMG_Reader.Seek(I_offset, SeekOrigin.Begin);
            IMG_Reader.Read(tmpdata, 0, I_size);
            
            return tmpdata;
        }

        /// <summary>
        /// Writes a file into an entry's slot. A file that still fits old_size after rounding
        /// overwrites the slot in place; a bigger one is appended after the last entry, and the
        /// entry's sector is moved there. Either way the entry's size and name are rewritten and
        /// updateDetails updates the table. Example: a 15000-byte file for a 10240-byte slot rounds
        /// to 16384, so it is appended and stored as 8 sectors, shown as 16 KB.
        /// </summary>
        private void ReplaceFile(string filePath, uint old_offset, int old_size)
        {
            FileInfo newfile = new FileInfo(filePath);

            // Only the five supported extensions are accepted, judged by the replacement file's
            // extension.
            if (newfile.Extension.ToLower() != ".ipl" && newfile.Extension.ToLower() != ".ifp" &&
                newfile.Extension.ToLower() != ".dff" && newfile.Extension.ToLower() != ".col" && 
                newfile.Extension.ToLower() != ".txd")
            {
                MessageBox.Show("Invalid file '" + newfile.Name + "'", XproductName);
                return;
            }

            int newfile_rawsize = roundTo2048byte((int)newfile.Length);

            BinaryWriter bw = new BinaryWriter(new FileStream(label2.Text, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite));
            BinaryReader br = new BinaryReader(new FileStream(label2.Text, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite));

            uint newfile_offset = 0;

            if (newfile_rawsize > old_size)
            {

                // we search new offset for appending the file to the IMG file.

                string[] lastOffset = lastOffsetSize_LBL.Text.Split('/');

                // End of the last entry in bytes, parsed as in validateFileNames.
                newfile_offset = Convert.ToUInt32(lastOffset[0]) + 
                    (Convert.ToUInt32(lastOffset[1]) / 2 * PaddingSize);

                //// Checking file size less than int.MaxValue ( Bytes )

                if (newfile_rawsize > int.MaxValue)
                {
                    bw.Close();
                    br.Close();
                    MessageBox.Show(MessageBoxStrings.toobigCannotReplace, XproductName);
                    return;
                }

                //// Checking useless space ( + file size ) less than max archive size --> 4294967295 ( bytes )

                if ((newfile_offset + newfile_rawsize) > uint.MaxValue)
                {
                    bw.Close();
                    br.Close();
                    MessageBox.Show(MessageBoxStrings.notHaveEnoughSpace, XproductName);
                    return;
                }

                bw.BaseStream.Position = newfile_offset;
            }
            else
                bw.BaseStream.Position = old_offset;

            // The buffer has the rounded length, so the file's bytes are followed by zero padding
            // up to the sector boundary.
            byte[] readyFileToIMG = new byte[newfile_rawsize];

            File.ReadAllBytes( filePath).CopyTo(readyFileToIMG, 0);

            // A smaller file written in place leaves the rest of the old slot as it was; only the
            // size field shrinks.
            bw.Write(readyFileToIMG);

            br.BaseStream.Position = 8;

            // The first directory entry with this start sector is the one updated.
            uint searchSector = old_offset / PaddingSize;

            for (int i = 0; i < files_DT.Rows.Count; i++)
            {
                if (br.ReadUInt32() == searchSector)
                {
                    uint rel_offset = searchSector;
                    int rel_size = newfile_rawsize / PaddingSize;

                    if (newfile_rawsize > old_size)
                    {
                        // ReadUInt32 left the stream at the size field; stepping back 4 overwrites
                        // the sector with the new one. The in-place case keeps the sector and
                        // starts writing at the size field.
                        bw.BaseStream.Position = br.BaseStream.Position - 4;
                        rel_offset = newfile_offset / PaddingSize;
                        bw.Write(rel_offset);
                    }
                    else
                        bw.BaseStream.Position = br.BaseStream.Position;

                    // The entry takes the replacement file's name, shortened to fit 24 bytes.
                    string tmp_nameforList = shortenTo24chars(Path.GetFileName(filePath));

                    bw.Write(rel_size);
                    bw.Write(stringTo24bytes(tmp_nameforList));

                    // The offset goes back as bytes and the size as KB (sectors * 2) for the
                    // table; i is the directory index, used as the row index.
                    updateDetails(tmp_nameforList, rel_offset * PaddingSize, rel_size * 2, i, (newfile_rawsize > old_size));

                    break;
                }
                else br.BaseStream.Position += 28;
            }

            bw.Flush();
            bw.Close();
            br.Close();
        }
        
        /// <summary>
        /// Applies a replaced entry to files_DT and the offset labels. When called off the grid's
        /// thread, it marshals onto that thread first.
        /// </summary>
        private void updateDetails(string tmp_nameforList, uint tmp_offsetforList, int tmp_sizeforList, int offsetFoundOn, bool IsnewFileSizeBigger)
        {
            if (dataGridView1.InvokeRequired)
            {
                updatedetailDelegate d = new updatedetailDelegate(updateDetails);
                dataGridView1.Invoke(d, new object[] { tmp_nameforList, tmp_offsetforList, tmp_sizeforList, offsetFoundOn, IsnewFileSizeBigger});
            }
            else
            {
                files_DT.Rows[offsetFoundOn][0] = tmp_nameforList;
                files_DT.Rows[offsetFoundOn][1] = tmp_offsetforList;
                files_DT.Rows[offsetFoundOn][2] = tmp_sizeforList + " KB";

                // An appended entry now ends the file, so later appends start after it. So does
                // the entry that ended it before, whatever its row.
                if (IsnewFileSizeBigger || tmp_offsetforList == Convert.ToUInt32(lastOffsetSize_LBL.Text.Split('/')[0]))
                    lastOffsetSize_LBL.Text = tmp_offsetforList + "/" + tmp_sizeforList;

                if (files_DT.Rows.Count == 1) // Single file in the archive, first & last file are the same.
                    firstOffsetSize_LBL.Text = lastOffsetSize_LBL.Text;
            }
        }

        /// <summary>
        /// Removes the selected entries from files_DT, then rewrites the count and the whole
        /// directory from the rows that remain. Entry data is not moved, so the deleted bytes
        /// become useless space until a rebuild, which is why the useless-space figure is struck
        /// out.
        /// </summary>
        private void deleteFiles()
        {
            int totalfiles = dataGridView1.SelectedRows.Count;

            // Removing a row from files_DT also removes its bound grid row (Mono's grid does not
            // remove the table row the other way round), so the counts below already exclude the
            // deleted entries.
            foreach (DataGridViewRow row in dataGridView1.SelectedRows) // removing grid rows
                files_DT.Rows.Remove(((DataRowView)row.DataBoundItem).Row);


            BinaryWriter restspacebw = new BinaryWriter(new FileStream(label2.Text, FileMode.Open));

            restspacebw.BaseStream.Position = 4;
            // The new count at offset 4 excludes the removed entries; directory bytes after the
            // last rewritten entry keep their old contents.
            restspacebw.Write(files_DT.Rows.Count);

            uint firstOffset = 0;
            int firstsize = 0;

            uint lastOffset = 0;
            int lastsize = 0;

            for (int i = 0; i < files_DT.Rows.Count; i++)
            {
                uint tmp_offsetforSearchingUseless = Convert.ToUInt32(files_DT.Rows[i][1].ToString());
                int tmp_rawSizeforSearchingUseless =  Convert.ToInt32(files_DT.Rows[i][2].ToString().Replace(" KB", "")); 

                // First and last are recomputed from the remaining rows for the labels.
                if (tmp_offsetforSearchingUseless < firstOffset || i == 0)
                {
                    firstOffset = tmp_offsetforSearchingUseless;
                    firstsize = tmp_rawSizeforSearchingUseless;
                }

                if (tmp_offsetforSearchingUseless > lastOffset)
                {
                    lastOffset = tmp_offsetforSearchingUseless;
                    lastsize = tmp_rawSizeforSearchingUseless;
                }

                // Bytes and KB go back to sectors: 6144 and "10 KB" are written as 3 and 5.
                restspacebw.Write(tmp_offsetforSearchingUseless / PaddingSize);
                restspacebw.Write((uint)tmp_rawSizeforSearchingUseless / 2);
                restspacebw.Write(stringTo24bytes(files_DT.Rows[i][0].ToString()));
            }

            restspacebw.Flush();
            restspacebw.Close();

            // Each deleted entry frees one 32-byte directory slot.
            filesCanBeAdd_LBL.Text = (Convert.ToInt32(filesCanBeAdd_LBL.Text) + totalfiles).ToString("0000");

            dataGridView1_SelectedIndexChanged(null, null);

            uselessSpace_LBL.Font = strikeoutFont;

            // With no entry left (Bulk Replace of every entry), the labels keep the old offsets,
            // so the data imported next goes after the old data, not over the header.
            if (files_DT.Rows.Count != 0)
            {
                firstOffsetSize_LBL.Text = firstOffset + "/" + firstsize;
                lastOffsetSize_LBL.Text = lastOffset + "/" + lastsize;
            }
        }
        
        /// <summary>
        /// Imports files: the valid ones are appended after the last entry's data, and their
        /// entries after the directory's last entry, growing the directory into the room before the
        /// first entry's data. When that room is too small, the archive is rebuilt first with more
        /// room.
        /// </summary>
        private void addFiles(string[] filePaths)
        {
            if (label2.Text == "")
                return;

            ArrayList validFiles = validateFileNames(filePaths);

            if (validFiles.Count == 0)
            {
                MessageBox.Show(MessageBoxStrings.allFilesInvalid, XproductName);
                return;
            }

            // More files than free slots triggers a rebuild that reserves roundTo2048byte(count *
            // 32) bytes: 70 files need 2240 bytes, rounded up to 4096, or 128 slots.
            if(Convert.ToInt32(filesCanBeAdd_LBL.Text)  < validFiles.Count ) // Auto rebuild
            {
                MessageBox.Show("Adding " + (validFiles.Count - Convert.ToInt32(filesCanBeAdd_LBL.Text)) + " more file(s) will require auto rebuild, please wait for a while ?");
                
                filesRequireinRebuild = roundTo2048byte(validFiles.Count * 32);
                
                // The rebuild reopens the archive, so the labels and files_DT read below describe
                // the rebuilt file.
                rebuildArchiveToolStripMenuItem_Click(null, null);

                // An empty archive is not rebuilt, so its data moves past the room that the new
                // entries' directory needs, and the free slots are counted up to there.
                if (files_DT.Rows.Count == 0)
                {
                    lastOffsetSize_LBL.Text = roundTo2048byte(8 + validFiles.Count * 32) + "/0";
                    // With 70 files, 8 + 2240 rounds up to 4096, giving (4096 - 8) / 32 = 127 free
                    // slots.
                    filesCanBeAdd_LBL.Text = ((roundTo2048byte(8 + validFiles.Count * 32) - 8) / 32).ToString("0000");
                }
            }

            string[] newfilePaths =  (string[])validFiles.ToArray(typeof(string));
            
            DateTime stop_watch = DateTime.Now;

            groupBox1.Text = Status_Import;
            groupBox1.Visible = true;

            Timer_last_fileCount = 0;
            progressBar1.Value = 0;
            timer1.Enabled = true;

            totalFilesWillAdd_LBL.Text = newfilePaths.Length.ToString("0000");

            // The empty check above keeps the count nonzero for this division.
            progressBar1.Step = 1000000 / newfilePaths.Length;

            // Two writers on the archive: one appends directory entries, the other appends data.
            BinaryWriter totalstartbw = new BinaryWriter(new FileStream(label2.Text, FileMode.Open, FileAccess.Write, FileShare.Write));
            BinaryWriter restspacebw = new BinaryWriter(new FileStream(label2.Text, FileMode.Open, FileAccess.Write, FileShare.Write));

            string[] nextOffset = lastOffsetSize_LBL.Text.Split('/');

            // The next directory slot after the existing entries.
            totalstartbw.BaseStream.Position = 8 + (files_DT.Rows.Count * 32);
            // End of the last entry: "6144/10" gives 6144 + 5 * 2048 = 16384. The 2048L makes the
            // product long.
            restspacebw.BaseStream.Position = (Convert.ToUInt32(nextOffset[0]) + (Convert.ToUInt32(nextOffset[1]) / 2 * 2048L));

            for (int i = 0; i < newfilePaths.Length; i++)
            {
                byte[] readyFileToIMG = File.ReadAllBytes(newfilePaths[i]);

                byte[] readyFileToIMG_Rounded = new byte[roundTo2048byte(readyFileToIMG.Length)];

                readyFileToIMG.CopyTo(readyFileToIMG_Rounded, 0);

                // Stored names are lowercased and shortened to 24 chars.
                string tmp_nameforList = shortenTo24chars(Path.GetFileName(newfilePaths[i]).ToLower());

                // The directory entry for the data about to be written: its start sector, its
                // sector count, then the name.
                totalstartbw.Write((uint)(restspacebw.BaseStream.Position / PaddingSize));
                totalstartbw.Write((uint)(readyFileToIMG_Rounded.Length / PaddingSize));
                totalstartbw.Write(stringTo24bytes(tmp_nameforList));

                DataRow DR = files_DT.NewRow();

                DR[0] = tmp_nameforList;
                // The table gets the byte position before the data is written, which is where that
                // data starts.
                DR[1] = restspacebw.BaseStream.Position;
                DR[2] = (readyFileToIMG_Rounded.Length / 1024) + " KB";

                files_DT.Rows.Add(DR);

                restspacebw.Write(readyFileToIMG_Rounded);

                filesAdded_LBL.Text = (i + 1).ToString();
                progressBar1.PerformStep();
                Application.DoEvents();
            }
            
            timer1.Enabled = false;
            groupBox1.Visible = false;

            TimeSpan elapsedSpan = DateTime.Now - stop_watch;

            if (Properties.Settings.Default.OnImport)
                MessageBox.Show(newfilePaths.Length + MessageBoxStrings.importCompleted + " in " + elapsedSpan.Minutes + ":" + elapsedSpan.Seconds +
                    ":" + elapsedSpan.Milliseconds, XproductName);
            
            // The last added row is now the entry that ends the file, so later appends start after
            // it.
            lastOffsetSize_LBL.Text = files_DT.Rows[files_DT.Rows.Count - 1][1].ToString() + "/" + files_DT.Rows[files_DT.Rows.Count - 1][2].ToString().Replace(" KB", "");

            // If the table holds only the new rows, the archive was empty, so the first new entry
            // is also the first entry.
            if (files_DT.Rows.Count == newfilePaths.Length)
                firstOffsetSize_LBL.Text = files_DT.Rows[0][1].ToString() + "/" + files_DT.Rows[0][2].ToString().Replace(" KB", "");

            filesCanBeAdd_LBL.Text = (Convert.ToInt32(filesCanBeAdd_LBL.Text) - newfilePaths.Length).ToString("0000");

            totalstartbw.BaseStream.Position = 4;
            // The new entry count at offset 4 is written last, after all entries and data.
            totalstartbw.Write(files_DT.Rows.Count);

            totalstartbw.Flush();
            restspacebw.Flush();
            totalstartbw.Close();
            restspacebw.Close();

            dataGridView1.ClearSelection();
            // Selects the last imported row and makes it current.
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Selected = true;
            dataGridView1.CurrentCell = dataGridView1.SelectedCells[0];

            uselessSpace_LBL.Font = strikeoutFont;
        }

        /// <summary>
        /// Writes each selected entry's whole slot, padding included, to a file of the same name in
        /// filePath. Callers need at least one selected row; with none, the step division throws
        /// DivideByZeroException.
        /// </summary>
        private void extractFiles(string filePath)
        {
            int totalfiles = dataGridView1.SelectedRows.Count;

            DateTime stop_watch = DateTime.Now;

            groupBox1.Text = Status_Export;
            groupBox1.Visible = true;

            Timer_last_fileCount = 0;
            progressBar1.Value = 0;
            timer1.Enabled = true;

            // Opening and closing at once makes the method throw before any progress when the
            // archive cannot be opened.
            FileStream checking = new FileStream(label2.Text, FileMode.Open); // Check Lock
            checking.Close();            
            
            IMG_Reader = new FileStream(label2.Text, FileMode.Open);
            
            totalFilesWillAdd_LBL.Text = totalfiles.ToString("0000");
            progressBar1.Step = 1000000 / totalfiles;

            // The reader is closed even when an output file cannot be created, so the archive
            // is not left open.
            try
            {
                for (int i = 0; i < totalfiles; i++)
                {
                    string fileName = dataGridView1.SelectedRows[i].Cells[0].Value.ToString();
                    uint offset = Convert.ToUInt32(dataGridView1.SelectedRows[i].Cells[1].Value.ToString());
                    int size = (int)Convert.ToUInt32(dataGridView1.SelectedRows[i].Cells[2].Value.ToString().Replace(" KB", "")) / 2 * PaddingSize;

                    // entryPath keeps each output inside filePath; an entry that would land
                    // outside it is reported and skipped.
                    string outPath = entryPath(filePath, fileName);

                    if (outPath == null)
                    {
                        MessageBox.Show("Cannot export '" + fileName + "'", XproductName);
                        continue;
                    }

                    // An existing file of the same name is overwritten.
                    FileStream RD = new FileStream(outPath, FileMode.Create);

                    RD.Write(extractBytes(fileName, offset, size), 0, size);

                    RD.Flush();
                    RD.Close();

                    filesAdded_LBL.Text = (i + 1).ToString("0000");
                    Application.DoEvents();
                    progressBar1.PerformStep();
                }
            }
            finally
            {
                IMG_Reader.Close();
            }
            
            timer1.Enabled = false;
            groupBox1.Visible = false;

            TimeSpan elapsedSpan = DateTime.Now - stop_watch;

            if (Properties.Settings.Default.OnExport)
                MessageBox.Show(totalfiles + MessageBoxStrings.exportCompleted + " in " + elapsedSpan.Minutes + ":" + elapsedSpan.Seconds +
                    ":" + elapsedSpan.Milliseconds, XproductName);
        }

        /// <summary>
        /// Selects the first row from startIndex on whose name contains the text, ignoring case;
        /// the search does not wrap to the top.
        /// </summary>
        private void findFileName(string tmp_FileName, int startIndex)
        {
            tmp_FileName = tmp_FileName.ToLower();

            for (int i = startIndex; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells[0].Value.ToString().ToLower().Contains(tmp_FileName))
                {
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows[i].Selected = true;
                    dataGridView1.CurrentCell = dataGridView1.SelectedCells[0];
                    return;
                }
            }

            MessageBox.Show("'" + tmp_FileName + "' not found.", XproductName);
        }

        /// <summary> Refreshes the desktop automatically. </summary>       
        private void refreshDesktop()
        {
            IntPtr pidl;
            // Gets the desktop's item list and tells the shell that this directory changed, so it
            // redraws its contents.
            SHGetSpecialFolderLocation(this.Handle, CSIDL.CSIDL_DESKTOP, out pidl);
            SHChangeNotify(HChangeNotifyEventID.SHCNE_UPDATEDIR, HChangeNotifyFlags.SHCNF_IDLIST, pidl, IntPtr.Zero);
        }      

        #endregion        

        #region Windows Form Designer generated code

        private IContainer components = null;

        private Label label1;
        /// <summary>
        /// Shows the open archive's full path and is the path every operation opens; empty text
        /// means no archive is open.
        /// </summary>
        private Label label2;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem addToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem rebuildArchiveToolStripMenuItem;
        private Panel panel1;
        private Panel panel3;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem deleteSelectedFilesToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem forumTopicToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private Label label5;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Shows the count of free 32-byte directory slots before the first entry's data, in four
        /// digits; addFiles and deleteFiles parse and update it.
        /// </summary>
        private Label filesCanBeAdd_LBL;
        /// <summary>
        /// Auto Update: when checked, an edit is written back on exit without asking; the state is
        /// saved to settings when it changes.
        /// </summary>
        private CheckBox checkBox1;
        private Label label7;
        private Label uselessSpace_LBL;
        /// <summary>
        /// Holds "byte offset/KB" of the entry with the highest offset; every append position is
        /// read from this text.
        /// </summary>
        private Label lastOffsetSize_LBL;
        /// <summary>
        /// Holds "byte offset/KB" of the entry with the lowest offset, for display.
        /// </summary>
        private Label firstOffsetSize_LBL;
        private Panel panel2;
        private Splitter splitter1;
        private Label totalIMGSize_LBL;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label speedFileSecs_LBL;
        private Label label16;
        private ProgressBar progressBar1;
        private Label totalFilesWillAdd_LBL;
        private Label label21;
        /// <summary>
        /// Batch counter, which timer1_Tick parses as a number each second.
        /// </summary>
        private Label filesAdded_LBL;
        private Label label19;
        private GroupBox groupBox1;
        private Timer timer1;
        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem FindtoolStripMenuItem;
        private ToolStripMenuItem findNexttoolStripMenuItem4;
        private ToolStripMenuItem renametoolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem associateIMGFilesToolStripMenuItem;
        private ToolStripMenuItem reNewToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem importToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private DataGridView dataGridView1;
        private DataGridView dataGridView2;
        private DataGridViewTextBoxColumn oldName_CH;
        private DataGridViewTextBoxColumn newName_CH;
        private DataGridViewTextBoxColumn status_CH;
        private ToolStripMenuItem bulkreplaceToolStripMenuItem;
        private Panel panel4;
        private Panel panel5;
        private Button button1;
        private ToolStripMenuItem NotificationsToolStripMenuItem;
        private ToolStripMenuItem onExportToolStripMenuItem2;
        private ToolStripMenuItem onImportToolStripMenuItem;
        private ToolStripMenuItem onRebuildArchiveToolStripMenuItem;
        private ToolStripMenuItem toolsAssociationToolStripMenuItem;
        private Timer timer2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the event handlers used above; progressBar1 gets a Maximum
        /// of 1000000, which the step sizes assume, and timer1 ticks every 1000 ms for the
        /// files/sec figure.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle statusCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Main));
            this.label1 = new Label();
            this.label2 = new Label();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.deleteSelectedFilesToolStripMenuItem = new ToolStripMenuItem();
            this.renametoolStripMenuItem = new ToolStripMenuItem();
            this.replaceToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.importToolStripMenuItem = new ToolStripMenuItem();
            this.exportToolStripMenuItem1 = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.selectAllToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.newToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.addToolStripMenuItem = new ToolStripMenuItem();
            this.exportToolStripMenuItem = new ToolStripMenuItem();
            this.bulkreplaceToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.FindtoolStripMenuItem = new ToolStripMenuItem();
            this.findNexttoolStripMenuItem4 = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.rebuildArchiveToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.NotificationsToolStripMenuItem = new ToolStripMenuItem();
            this.onExportToolStripMenuItem2 = new ToolStripMenuItem();
            this.onImportToolStripMenuItem = new ToolStripMenuItem();
            this.onRebuildArchiveToolStripMenuItem = new ToolStripMenuItem();
            this.toolsAssociationToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.associateIMGFilesToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.forumTopicToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.reNewToolStripMenuItem = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.progressBar1 = new ProgressBar();
            this.label16 = new Label();
            this.totalFilesWillAdd_LBL = new Label();
            this.speedFileSecs_LBL = new Label();
            this.label21 = new Label();
            this.label19 = new Label();
            this.filesAdded_LBL = new Label();
            this.lastOffsetSize_LBL = new Label();
            this.firstOffsetSize_LBL = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.panel2 = new Panel();
            this.totalIMGSize_LBL = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.filesCanBeAdd_LBL = new Label();
            this.label5 = new Label();
            this.uselessSpace_LBL = new Label();
            this.checkBox1 = new CheckBox();
            this.label7 = new Label();
            this.panel3 = new Panel();
            this.label15 = new Label();
            this.splitter1 = new Splitter();
            this.timer1 = new Timer(this.components);
            this.dataGridView1 = new DataGridView();
            this.dataGridView2 = new DataGridView();
            this.oldName_CH = new DataGridViewTextBoxColumn();
            this.newName_CH = new DataGridViewTextBoxColumn();
            this.status_CH = new DataGridViewTextBoxColumn();
            this.panel4 = new Panel();
            this.panel5 = new Panel();
            this.button1 = new Button();
            this.timer2 = new Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(101, 74);
            this.label1.Name = "label1";
            this.label1.Size = new Size(87, 20);
            this.label1.TabIndex = 8;
            this.label1.Text = "0 sec 0 ms";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = Color.Transparent;
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(760, 23);
            this.label2.TabIndex = 10;
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(210, 148);
            // 
            // deleteSelectedFilesToolStripMenuItem
            // 
            this.deleteSelectedFilesToolStripMenuItem.Name = "deleteSelectedFilesToolStripMenuItem";
            this.deleteSelectedFilesToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.deleteSelectedFilesToolStripMenuItem.Size = new Size(209, 22);
            this.deleteSelectedFilesToolStripMenuItem.Text = "Delete selected file(s)";
            this.deleteSelectedFilesToolStripMenuItem.Click += new EventHandler(this.deleteSelectedFilesToolStripMenuItem_Click);
            // 
            // renametoolStripMenuItem
            // 
            this.renametoolStripMenuItem.Name = "renametoolStripMenuItem";
            this.renametoolStripMenuItem.ShortcutKeys = Keys.F2;
            this.renametoolStripMenuItem.Size = new Size(209, 22);
            this.renametoolStripMenuItem.Text = "Rename";
            this.renametoolStripMenuItem.Click += new EventHandler(this.renametoolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.ShortcutKeys = Keys.F4;
            this.replaceToolStripMenuItem.Size = new Size(209, 22);
            this.replaceToolStripMenuItem.Text = "Replace";
            this.replaceToolStripMenuItem.Click += new EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(206, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new Size(209, 22);
            this.importToolStripMenuItem.Text = "Import";
            this.importToolStripMenuItem.Click += new EventHandler(this.addToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem1
            // 
            this.exportToolStripMenuItem1.Name = "exportToolStripMenuItem1";
            this.exportToolStripMenuItem1.Size = new Size(209, 22);
            this.exportToolStripMenuItem1.Text = "Export";
            this.exportToolStripMenuItem1.Click += new EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(206, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.A;
            this.selectAllToolStripMenuItem.Size = new Size(209, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new EventHandler(this.selectAllToolStripMenuItem_Click);
            // Added after their ShortcutKeys are set: Mono registers a context menu item's shortcut
            // only when the item is added with it.
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.deleteSelectedFilesToolStripMenuItem,
            this.renametoolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripMenuItem3,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem1,
            this.toolStripMenuItem4,
            this.selectAllToolStripMenuItem});
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(10, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(847, 24);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new Size(146, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
            this.openToolStripMenuItem.Size = new Size(146, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new EventHandler(this.openToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.addToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.bulkreplaceToolStripMenuItem,
            this.toolStripSeparator2,
            this.FindtoolStripMenuItem,
            this.findNexttoolStripMenuItem4,
            this.toolStripMenuItem1,
            this.rebuildArchiveToolStripMenuItem,
            this.toolStripMenuItem2,
            this.settingsToolStripMenuItem,
            this.toolStripSeparator3,
            this.associateIMGFilesToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(39, 20);
            this.editToolStripMenuItem.Text = "Edit";
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.W;
            this.addToolStripMenuItem.Size = new Size(198, 22);
            this.addToolStripMenuItem.Text = "Import";
            this.addToolStripMenuItem.Click += new EventHandler(this.addToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.E;
            this.exportToolStripMenuItem.Size = new Size(198, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // bulkreplaceToolStripMenuItem
            // 
            this.bulkreplaceToolStripMenuItem.Name = "bulkreplaceToolStripMenuItem";
            this.bulkreplaceToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.B;
            this.bulkreplaceToolStripMenuItem.Size = new Size(198, 22);
            this.bulkreplaceToolStripMenuItem.Text = "Bulk Replace";
            this.bulkreplaceToolStripMenuItem.Click += new EventHandler(this.bulkreplaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(195, 6);
            // 
            // FindtoolStripMenuItem
            // 
            this.FindtoolStripMenuItem.Name = "FindtoolStripMenuItem";
            this.FindtoolStripMenuItem.ShortcutKeys = Keys.Control | Keys.F;
            this.FindtoolStripMenuItem.Size = new Size(198, 22);
            this.FindtoolStripMenuItem.Text = "Find";
            this.FindtoolStripMenuItem.Click += new EventHandler(this.FindtoolStripMenuItem_Click);
            // 
            // findNexttoolStripMenuItem4
            // 
            this.findNexttoolStripMenuItem4.Name = "findNexttoolStripMenuItem4";
            this.findNexttoolStripMenuItem4.ShortcutKeys = Keys.Alt | Keys.F;
            this.findNexttoolStripMenuItem4.Size = new Size(198, 22);
            this.findNexttoolStripMenuItem4.Text = "Find Next";
            this.findNexttoolStripMenuItem4.Click += new EventHandler(this.findNexttoolStripMenuItem4_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(195, 6);
            // 
            // rebuildArchiveToolStripMenuItem
            // 
            this.rebuildArchiveToolStripMenuItem.Name = "rebuildArchiveToolStripMenuItem";
            this.rebuildArchiveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.R;
            this.rebuildArchiveToolStripMenuItem.Size = new Size(198, 22);
            this.rebuildArchiveToolStripMenuItem.Text = "Rebuild Archive";
            this.rebuildArchiveToolStripMenuItem.Click += new EventHandler(this.rebuildArchiveToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(195, 6);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.NotificationsToolStripMenuItem,
            this.toolsAssociationToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(198, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // NotificationsToolStripMenuItem
            // 
            this.NotificationsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.onExportToolStripMenuItem2,
            this.onImportToolStripMenuItem,
            this.onRebuildArchiveToolStripMenuItem});
            this.NotificationsToolStripMenuItem.Name = "NotificationsToolStripMenuItem";
            this.NotificationsToolStripMenuItem.Size = new Size(167, 22);
            this.NotificationsToolStripMenuItem.Text = "Notifications";
            // 
            // onExportToolStripMenuItem2
            // 
            this.onExportToolStripMenuItem2.Checked = true;
            this.onExportToolStripMenuItem2.CheckOnClick = true;
            this.onExportToolStripMenuItem2.CheckState = CheckState.Checked;
            this.onExportToolStripMenuItem2.Name = "onExportToolStripMenuItem2";
            this.onExportToolStripMenuItem2.Size = new Size(176, 22);
            this.onExportToolStripMenuItem2.Text = "On Export";
            this.onExportToolStripMenuItem2.Click += new EventHandler(this.alertsSettings_Click);
            // 
            // onImportToolStripMenuItem
            // 
            this.onImportToolStripMenuItem.Checked = true;
            this.onImportToolStripMenuItem.CheckOnClick = true;
            this.onImportToolStripMenuItem.CheckState = CheckState.Checked;
            this.onImportToolStripMenuItem.Name = "onImportToolStripMenuItem";
            this.onImportToolStripMenuItem.Size = new Size(176, 22);
            this.onImportToolStripMenuItem.Text = "On Import";
            this.onImportToolStripMenuItem.Click += new EventHandler(this.alertsSettings_Click);
            // 
            // onRebuildArchiveToolStripMenuItem
            // 
            this.onRebuildArchiveToolStripMenuItem.Checked = true;
            this.onRebuildArchiveToolStripMenuItem.CheckOnClick = true;
            this.onRebuildArchiveToolStripMenuItem.CheckState = CheckState.Checked;
            this.onRebuildArchiveToolStripMenuItem.Name = "onRebuildArchiveToolStripMenuItem";
            this.onRebuildArchiveToolStripMenuItem.Size = new Size(176, 22);
            this.onRebuildArchiveToolStripMenuItem.Text = "On Rebuild Archive";
            this.onRebuildArchiveToolStripMenuItem.Click += new EventHandler(this.alertsSettings_Click);
            // 
            // toolsAssociationToolStripMenuItem
            // 
            this.toolsAssociationToolStripMenuItem.Name = "toolsAssociationToolStripMenuItem";
            this.toolsAssociationToolStripMenuItem.Size = new Size(167, 22);
            this.toolsAssociationToolStripMenuItem.Text = "Tools Association";
            this.toolsAssociationToolStripMenuItem.Click += new EventHandler(this.toolsAssociationToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(195, 6);
            // 
            // associateIMGFilesToolStripMenuItem
            // 
            this.associateIMGFilesToolStripMenuItem.Name = "associateIMGFilesToolStripMenuItem";
            this.associateIMGFilesToolStripMenuItem.Size = new Size(198, 22);
            this.associateIMGFilesToolStripMenuItem.Text = "Associate IMG Files";
            this.associateIMGFilesToolStripMenuItem.Click += new EventHandler(this.associateIMGFilesToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.forumTopicToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem,
            this.reNewToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // forumTopicToolStripMenuItem
            // 
            this.forumTopicToolStripMenuItem.Name = "forumTopicToolStripMenuItem";
            this.forumTopicToolStripMenuItem.Size = new Size(240, 22);
            this.forumTopicToolStripMenuItem.Text = "Forum";
            this.forumTopicToolStripMenuItem.Click += new EventHandler(this.forumTopicToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(237, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new Size(240, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // reNewToolStripMenuItem
            // 
            this.reNewToolStripMenuItem.Name = "reNewToolStripMenuItem";
            this.reNewToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.Alt | Keys.Oemtilde;
            this.reNewToolStripMenuItem.Size = new Size(240, 22);
            this.reNewToolStripMenuItem.Text = "Reset";
            this.reNewToolStripMenuItem.Visible = false;
            this.reNewToolStripMenuItem.Click += new EventHandler(this.reNewToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lastOffsetSize_LBL);
            this.panel1.Controls.Add(this.firstOffsetSize_LBL);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(629, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(228, 268);
            this.panel1.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.progressBar1);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.totalFilesWillAdd_LBL);
            this.groupBox1.Controls.Add(this.speedFileSecs_LBL);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.filesAdded_LBL);
            this.groupBox1.Location = new Point(9, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(200, 89);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rebuild Status";
            this.groupBox1.Visible = false;
            this.groupBox1.TextChanged += new EventHandler(this.groupBox1_TextChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = DockStyle.Top;
            this.progressBar1.Location = new Point(3, 16);
            this.progressBar1.Maximum = 1000000;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(194, 13);
            this.progressBar1.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(6, 39);
            this.label16.Name = "label16";
            this.label16.Size = new Size(93, 13);
            this.label16.TabIndex = 1;
            this.label16.Text = "Speed ( files/sec )";
            // 
            // totalFilesWillAdd_LBL
            // 
            this.totalFilesWillAdd_LBL.AutoSize = true;
            this.totalFilesWillAdd_LBL.Location = new Point(139, 71);
            this.totalFilesWillAdd_LBL.Name = "totalFilesWillAdd_LBL";
            this.totalFilesWillAdd_LBL.Size = new Size(31, 13);
            this.totalFilesWillAdd_LBL.TabIndex = 6;
            this.totalFilesWillAdd_LBL.Text = "0000";
            // 
            // speedFileSecs_LBL
            // 
            this.speedFileSecs_LBL.AutoSize = true;
            this.speedFileSecs_LBL.Location = new Point(139, 39);
            this.speedFileSecs_LBL.Name = "speedFileSecs_LBL";
            this.speedFileSecs_LBL.Size = new Size(13, 13);
            this.speedFileSecs_LBL.TabIndex = 2;
            this.speedFileSecs_LBL.Text = "0";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(6, 71);
            this.label21.Name = "label21";
            this.label21.Size = new Size(52, 13);
            this.label21.TabIndex = 5;
            this.label21.Text = "Total files";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(6, 55);
            this.label19.Name = "label19";
            this.label19.Size = new Size(61, 13);
            this.label19.TabIndex = 3;
            this.label19.Text = "Files added";
            // 
            // filesAdded_LBL
            // 
            this.filesAdded_LBL.AutoSize = true;
            this.filesAdded_LBL.Location = new Point(139, 55);
            this.filesAdded_LBL.Name = "filesAdded_LBL";
            this.filesAdded_LBL.Size = new Size(31, 13);
            this.filesAdded_LBL.TabIndex = 4;
            this.filesAdded_LBL.Text = "0000";
            // 
            // lastOffsetSize_LBL
            // 
            this.lastOffsetSize_LBL.AutoSize = true;
            this.lastOffsetSize_LBL.Location = new Point(90, 38);
            this.lastOffsetSize_LBL.Name = "lastOffsetSize_LBL";
            this.lastOffsetSize_LBL.Size = new Size(24, 13);
            this.lastOffsetSize_LBL.TabIndex = 8;
            this.lastOffsetSize_LBL.Text = "0/0";
            // 
            // firstOffsetSize_LBL
            // 
            this.firstOffsetSize_LBL.AutoSize = true;
            this.firstOffsetSize_LBL.Location = new Point(90, 22);
            this.firstOffsetSize_LBL.Name = "firstOffsetSize_LBL";
            this.firstOffsetSize_LBL.Size = new Size(24, 13);
            this.firstOffsetSize_LBL.TabIndex = 7;
            this.firstOffsetSize_LBL.Text = "0/0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 38);
            this.label4.Name = "label4";
            this.label4.Size = new Size(79, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Last offset/size";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new Size(78, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "First offset/size";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.totalIMGSize_LBL);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.filesCanBeAdd_LBL);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.uselessSpace_LBL);
            this.panel2.Controls.Add(this.checkBox1);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 156);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(228, 112);
            this.panel2.TabIndex = 9;
            // 
            // totalIMGSize_LBL
            // 
            this.totalIMGSize_LBL.AutoSize = true;
            this.totalIMGSize_LBL.Location = new Point(6, 32);
            this.totalIMGSize_LBL.Name = "totalIMGSize_LBL";
            this.totalIMGSize_LBL.Size = new Size(31, 13);
            this.totalIMGSize_LBL.TabIndex = 8;
            this.totalIMGSize_LBL.Text = "0000";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(49, 32);
            this.label12.Name = "label12";
            this.label12.Size = new Size(88, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "IMG size ( in KB )";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 48);
            this.label13.Name = "label13";
            this.label13.Size = new Size(31, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "4095";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(49, 48);
            this.label14.Name = "label14";
            this.label14.Size = new Size(115, 13);
            this.label14.TabIndex = 9;
            this.label14.Text = "Max IMG Size ( in MB )";
            // 
            // filesCanBeAdd_LBL
            // 
            this.filesCanBeAdd_LBL.AutoSize = true;
            this.filesCanBeAdd_LBL.Location = new Point(6, 0);
            this.filesCanBeAdd_LBL.Name = "filesCanBeAdd_LBL";
            this.filesCanBeAdd_LBL.Size = new Size(31, 13);
            this.filesCanBeAdd_LBL.TabIndex = 4;
            this.filesCanBeAdd_LBL.Text = "0000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(49, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(179, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "file(s) can be add before auto rebuild";
            // 
            // uselessSpace_LBL
            // 
            this.uselessSpace_LBL.AutoSize = true;
            this.uselessSpace_LBL.Location = new Point(6, 16);
            this.uselessSpace_LBL.Name = "uselessSpace_LBL";
            this.uselessSpace_LBL.Size = new Size(31, 13);
            this.uselessSpace_LBL.TabIndex = 6;
            this.uselessSpace_LBL.Text = "0000";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(9, 77);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(86, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Auto Update";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(49, 16);
            this.label7.Name = "label7";
            this.label7.Size = new Size(114, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "useless space ( in KB )";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label15);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(10, 292);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(847, 23);
            this.panel3.TabIndex = 14;
            // 
            // label15
            // 
            this.label15.Dock = DockStyle.Right;
            this.label15.Location = new Point(760, 0);
            this.label15.Name = "label15";
            this.label15.Size = new Size(87, 23);
            this.label15.TabIndex = 11;
            this.label15.Text = "0/0";
            this.label15.TextAlign = ContentAlignment.MiddleRight;
            // 
            // splitter1
            // 
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Location = new Point(626, 24);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 268);
            this.splitter1.TabIndex = 17;
            this.splitter1.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(10, 24);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.RowTemplate.Height = 18;
            this.dataGridView1.RowTemplate.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowCellErrors = false;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.ShowRowErrors = false;
            this.dataGridView1.Size = new Size(616, 258);
            this.dataGridView1.StandardTab = true;
            this.dataGridView1.TabIndex = 18;
            this.dataGridView1.MouseDown += new MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.MouseMove += new MouseEventHandler(this.dataGridView1_MouseMove);
            this.dataGridView1.MouseDoubleClick += new MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            this.dataGridView1.DragEnter += new DragEventHandler(this.dataGridView1_DragEnter);
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectedIndexChanged);
            this.dataGridView1.DragDrop += new DragEventHandler(this.dataGridView1_DragDrop);
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToResizeRows = false;
            this.dataGridView2.BackgroundColor = Color.White;
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
            this.oldName_CH,
            this.newName_CH,
            this.status_CH});
            this.dataGridView2.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView2.Dock = DockStyle.Fill;
            this.dataGridView2.Location = new Point(0, 0);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView2.RowTemplate.Height = 18;
            this.dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView2.Size = new Size(536, 10);
            this.dataGridView2.TabIndex = 19;
            // 
            // oldName_CH
            // 
            this.oldName_CH.HeaderText = "Old Name";
            this.oldName_CH.MaxInputLength = 24;
            this.oldName_CH.Name = "oldName_CH";
            this.oldName_CH.Width = 150;
            // 
            // newName_CH
            // 
            this.newName_CH.HeaderText = "New Name";
            this.newName_CH.MaxInputLength = 24;
            this.newName_CH.Name = "newName_CH";
            this.newName_CH.Width = 150;
            // 
            // status_CH
            // 
            statusCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.status_CH.DefaultCellStyle = statusCellStyle;
            this.status_CH.HeaderText = "Status";
            this.status_CH.Name = "status_CH";
            this.status_CH.ReadOnly = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridView2);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(10, 282);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(616, 10);
            this.panel4.TabIndex = 21;
            this.panel4.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.button1);
            this.panel5.Dock = DockStyle.Right;
            this.panel5.Location = new Point(536, 0);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new Padding(2);
            this.panel5.Size = new Size(80, 10);
            this.panel5.TabIndex = 21;
            // 
            // button1
            // 
            this.button1.Dock = DockStyle.Bottom;
            this.button1.Location = new Point(2, -15);
            this.button1.Name = "button1";
            this.button1.Size = new Size(76, 23);
            this.button1.TabIndex = 20;
            this.button1.Text = "Replace";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // timer2
            // 
            this.timer2.Interval = 50;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(867, 325);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.panel3);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Main";
            this.Padding = new Padding(10, 0, 10, 10);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "IMG Manager";
            this.Load += new EventHandler(this.Main_Load);
            this.Shown += new EventHandler(this.Main_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Main_FormClosing);
            this.contextMenuStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.dataGridView2)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
