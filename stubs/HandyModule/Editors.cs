// Stand-in for the maker's HandyModule library: property-grid editors that pick a program, folder or image.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

namespace HandyModule
{
    internal static class FileNamePicker
    {
        public static object Pick(object value, string filter, string title)
        {
            string current = value as string;
            using (var dialog = new OpenFileDialog { Filter = filter, Title = title, CheckFileExists = true })
            {
                if (!string.IsNullOrEmpty(current))
                {
                    try
                    {
                        string full = Helpers.GetAbsolutePath(current);
                        if (File.Exists(full))
                        {
                            dialog.InitialDirectory = Path.GetDirectoryName(full);
                            dialog.FileName = Path.GetFileName(full);
                        }
                        else if (Directory.Exists(Path.GetDirectoryName(full)))
                        {
                            dialog.InitialDirectory = Path.GetDirectoryName(full);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // an invalid old path just opens the dialog in its default folder
                    }
                }
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : value;
            }
        }
    }

    /// <summary>Picks an executable file.</summary>
    public class ExeFileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return FileNamePicker.Pick(value, "可执行文件 (*.exe)|*.exe|所有文件 (*.*)|*.*", "选择程序");
        }
    }

    /// <summary>Picks an image file.</summary>
    public class ImageFileNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            return FileNamePicker.Pick(value, "图片文件 (*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.ico)|*.png;*.jpg;*.jpeg;*.bmp;*.gif;*.ico|所有文件 (*.*)|*.*", "选择图片");
        }
    }

    /// <summary>Picks a folder.</summary>
    public class DirectoryNameEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (var dialog = new FolderBrowserDialog { Description = "选择文件夹", ShowNewFolderButton = true })
            {
                string current = value as string;
                if (!string.IsNullOrEmpty(current) && Directory.Exists(Helpers.GetAbsolutePath(current)))
                    dialog.SelectedPath = Helpers.GetAbsolutePath(current);
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : value;
            }
        }
    }
}
