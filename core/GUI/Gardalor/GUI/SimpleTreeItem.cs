using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using GUISDK.Helpers;

namespace Gardalor.GUI
{
    /// <summary>
    /// A node of a <see cref="SimpleTree"/>: a text with an icon and a check box. Checking a node checks its
    /// enabled children; a node with children shows their common state, null when they differ.
    /// </summary>
    public class SimpleTreeItem : BaseViewModel
    {
        private readonly SimpleTreeItem _parent;
        private bool _isUpdatingFromChildren;

        public SimpleTreeItem(bool isReadOnly, bool isEnabled, PathGeometry icon, string text, SimpleTreeItem parent, bool isHeader, Brush brush = null)
            : this(isReadOnly, isEnabled, icon, text, isHeader, brush)
        {
            _parent = parent;
        }

        public SimpleTreeItem(bool isReadOnly, bool isEnabled, PathGeometry icon, string text, bool isHeader, Brush brush = null)
        {
            IsReadOnly = isReadOnly;
            IsEnabled = isEnabled;
            Icon = icon;
            Text = text;
            IsHeader = isHeader;
            Brush = brush;
        }

        public ObservableCollection<SimpleTreeItem> Items { get; } = new ObservableCollection<SimpleTreeItem>();

        public bool IsReadOnly { get; }

        public bool IsEnabled { get; }

        /// <summary>The user may change the check: the item is enabled and not read-only.</summary>
        public bool IsCheckable => IsEnabled && !IsReadOnly;

        /// <summary>The icon (a PathGeometry), kept as an object so the item loads where WPF is absent.</summary>
        public object Icon { get; }

        public string Text { get; }

        public bool IsHeader { get; }

        /// <summary>The icon's brush (a Brush), kept as an object as the icon is.</summary>
        public object Brush { get; }

        public bool IsExpanded
        {
            get { return NotifyPropertyGet(() => IsExpanded); }
            set { NotifyPropertySet(() => IsExpanded, value); }
        }

        public bool? IsChecked
        {
            get { return NotifyPropertyGet(() => IsChecked); }
            set
            {
                if (IsChecked == value)
                    return;
                NotifyPropertySet(() => IsChecked, value);
                if (_isUpdatingFromChildren)
                    return;
                if (value.HasValue)
                {
                    foreach (SimpleTreeItem child in Items.Where(child => child.IsEnabled))
                        child.IsChecked = value;
                }
                _parent?.UpdateFromChildren();
            }
        }

        private void UpdateFromChildren()
        {
            bool? state = Items.Select(child => child.IsChecked).Distinct().Count() == 1 ? Items[0].IsChecked : null;
            _isUpdatingFromChildren = true;
            IsChecked = state;
            _isUpdatingFromChildren = false;
            _parent?.UpdateFromChildren();
        }
    }
}
