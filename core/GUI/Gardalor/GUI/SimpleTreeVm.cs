using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GUISDK.Helpers;

namespace Gardalor.GUI
{
    /// <summary>
    /// A tree of check boxes that its builder fills and saves: a page of a rights editor (Name,
    /// IsStageChecked, Reinitialize, SaveChanges) or a read-only view of a group's rights.
    /// </summary>
    public class SimpleTreeVm : BaseViewModel
    {
        public SimpleTreeVm(ITreeBuilder treeBuilder, string name)
        {
            TreeBuilder = treeBuilder;
            Name = name;
        }

        public ITreeBuilder TreeBuilder { get; set; }

        public string Name { get; }

        public ObservableCollection<SimpleTreeItem> Items { get; } = new ObservableCollection<SimpleTreeItem>();

        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        public void ReBuildTree()
        {
            Items.Clear();
            foreach (SimpleTreeItem item in TreeBuilder.CreateTree())
                Items.Add(item);
        }

        public void Reinitialize()
        {
            ReBuildTree();
        }

        public void SaveChanges()
        {
            var checkedItems = new List<SimpleTreeItem>();
            var pending = new Queue<SimpleTreeItem>(Items);
            while (pending.Count > 0)
            {
                SimpleTreeItem item = pending.Dequeue();
                if (item.IsChecked == true)
                    checkedItems.Add(item);
                foreach (SimpleTreeItem child in item.Items)
                    pending.Enqueue(child);
            }
            TreeBuilder.SaveChanges(checkedItems);
        }
    }
}
