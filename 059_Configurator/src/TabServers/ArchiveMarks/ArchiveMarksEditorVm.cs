using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Gardalor.Archiving;
using Gardalor.GUI;
using Configurator.ArchiveMarks;
using GUISDK.Helpers;

namespace Configurator.TabServers.ArchiveMarks
{
    /// <summary>
    /// Edits the archive mark categories of the config: adds, renames and removes them. Every change
    /// goes straight to the config through the provider.
    /// </summary>
    internal class ArchiveMarksEditorVm : BaseViewModel
    {
        private readonly IConfigArchiveMarksProvider _archiveMarksProvider;

        public ArchiveMarksEditorVm(IConfigArchiveMarksProvider archiveMarksProvider)
        {
            _archiveMarksProvider = archiveMarksProvider;
            Categories = new ObservableCollection<ArchiveMarkCategoryModel>(
                archiveMarksProvider.ArchiveMarkCategories.Select(mark => CreateModel(mark.Name, mark.Id)));
            AddCategoryCommand = new RelayCommand(AddCategory);
            RemoveCategoryCommand = new RelayCommand(RemoveCategory);
        }

        public ObservableCollection<ArchiveMarkCategoryModel> Categories { get; }

        public ArchiveMarkCategoryModel SelectedCategory
        {
            get => NotifyPropertyGet(() => SelectedCategory);
            set => NotifyPropertySet(() => SelectedCategory, value);
        }

        /// <summary>The name the next added category gets.</summary>
        public string NewCategoryName
        {
            get => NotifyPropertyGet(() => NewCategoryName);
            set => NotifyPropertySet(() => NewCategoryName, value);
        }

        public ICommand AddCategoryCommand { get; }

        public ICommand RemoveCategoryCommand { get; }

        private void AddCategory(object parameter)
        {
            if (string.IsNullOrWhiteSpace(NewCategoryName))
            {
                return;
            }
            var mark = new ArchiveMarkCategory { Id = Guid.NewGuid(), Name = NewCategoryName.Trim() };
            _archiveMarksProvider.AddArchiveMark(mark);
            Categories.Add(CreateModel(mark.Name, mark.Id));
            NewCategoryName = string.Empty;
        }

        private void RemoveCategory(object parameter)
        {
            var selectedCategory = SelectedCategory;
            if (selectedCategory == null)
            {
                return;
            }
            _archiveMarksProvider.RemoveArchiveMark(selectedCategory.Id);
            Categories.Remove(selectedCategory);
        }

        /// <summary>A row whose renames reach the config.</summary>
        private ArchiveMarkCategoryModel CreateModel(string name, Guid id)
        {
            var model = new ArchiveMarkCategoryModel(name, id);
            model.PropertyChanged += (sender, args) => _archiveMarksProvider.FindArchiveMark(model.Id).Name = model.Name;
            return model;
        }
    }
}
