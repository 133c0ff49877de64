// Stand-in for the instrument's file dialogs (Keysight.Ccl.Api.UI.Gui.Dialogs): the save dialog driven by soft
// keys, shown here as the standard save dialog, and the file/folder name entry panel with its alpha editor.
using System;
using System.Windows.Forms;
using Agilent.SA.Application;

namespace Keysight.Ccl.Api.UI.Gui.Dialogs
{
    /// <summary>The soft key numbers of one menu of the dialog.</summary>
    public class MenuSetup
    {
        public int SaveNowKey { get; set; }
        public int ChangeDirectoryKey { get; set; }
        public int EnterFileNameKey { get; set; }
        public int EnterFileTypeKey { get; set; }
        public int UpDirectoryKey { get; set; }
        public int NewFolderKey { get; set; }
        public int CancelKey { get; set; }
        public int DoneKey { get; set; }
        public int SpaceKey { get; set; }
        public AlphaEditorPanel AlphaEditor { get; set; }
    }

    public class InstrumentSaveFileDialog
    {
        /// <summary>How the dialog asks the user; tests may replace it. The start shows the standard save dialog.</summary>
        public static Func<InstrumentSaveFileDialog, DialogResult> Ask = dialog =>
        {
            using (SaveFileDialog d = new SaveFileDialog())
            {
                d.AddExtension = dialog.AddExtension;
                d.CheckFileExists = dialog.CheckFileExists;
                d.CheckPathExists = dialog.CheckPathExists;
                d.Filter = dialog.Filter;
                d.DefaultExt = dialog.FileExtension;
                d.InitialDirectory = dialog.InitialDirectory;
                d.FileName = dialog.FileNamePrefix;
                DialogResult result = d.ShowDialog();
                dialog.FileName = d.FileName;
                return result;
            }
        };

        public bool AddExtension { get; set; }
        public bool CheckFileExists { get; set; }
        public bool CheckPathExists { get; set; }
        public string Filter { get; set; }
        public string FileExtension { get; set; }
        public string FileNamePrefix { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; set; }
        public int LeftPad { get; set; }
        public int RightPad { get; set; }
        public int TopPad { get; set; }
        public int BottomPad { get; set; }
        public MenuSetup MainMenuSetup { get; } = new MenuSetup();
        public MenuSetup FileNameEntryMenuSetup { get; } = new MenuSetup();
        public MenuSetup FolderNameEntryMenuSetup { get; } = new MenuSetup();

        public DialogResult ShowDialog()
        {
            return Ask(this);
        }
    }

    /// <summary>The soft panel that takes a file or folder name: its alpha editor.</summary>
    public class FileDirectoryNameEntryPanel : IDisposable
    {
        public AlphaEditorPanel AlphaEditor { get; } = new AlphaEditorPanel(null);

        public void Dispose()
        {
            AlphaEditor.Dispose();
        }
    }
}
