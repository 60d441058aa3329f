using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Forms;
using FoldersSelectorStrings = Localization.Strings.GUI.FoldersSelector;

namespace Gardalor.GUI
{
    /// <summary>
    /// A list of folders the user picks: one is added through the folder dialog, the selected one
    /// removed. After each change (and when Folders is set) OnStatusChanged gets the number of folders.
    /// </summary>
    public class FoldersSelector : System.Windows.Controls.UserControl
    {
        private readonly System.Windows.Controls.ListBox _list = new System.Windows.Controls.ListBox();
        private List<string> _folders = new List<string>();

        public FoldersSelector()
        {
            var add = new System.Windows.Controls.Button { Content = FoldersSelectorStrings.AddFolder, Margin = new System.Windows.Thickness(0, 0, 5, 0) };
            add.Click += (sender, e) => AddFolder();
            var remove = new System.Windows.Controls.Button { Content = FoldersSelectorStrings.RemoveFolder };
            remove.Click += (sender, e) => RemoveSelectedFolder();
            var buttons = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal, Children = { add, remove } };
            DockPanel.SetDock(buttons, Dock.Bottom);
            Content = new DockPanel { Children = { buttons, _list } };
        }

        public Action<int> OnStatusChanged { get; set; }

        public List<string> Folders
        {
            get { return new List<string>(_folders); }
            set
            {
                _folders = new List<string>(value ?? new List<string>());
                Changed();
            }
        }

        private void AddFolder()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK && !_folders.Contains(dialog.SelectedPath))
                {
                    _folders.Add(dialog.SelectedPath);
                    Changed();
                }
            }
        }

        private void RemoveSelectedFolder()
        {
            if (_list.SelectedItem is string folder)
            {
                _folders.Remove(folder);
                Changed();
            }
        }

        private void Changed()
        {
            _list.ItemsSource = null;
            _list.ItemsSource = _folders;
            OnStatusChanged?.Invoke(_folders.Count);
        }
    }
}
