/*
 * Builds and saves a user group's permissions on analytic modules as a check-box tree. CreateTree
 * reads the group id from the selected-item provider on each call. It makes either a flat
 * read-only list or an editable tree with one root over all modules. A module is checked when the
 * group's ForbiddenAnaliticModules does not contain its key. SaveChanges reads the same provider,
 * so it writes to whichever group is selected when saving.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.ConfigBase;
using Gardalor.GUI;
using Configurator.PermissionsEditor.Analitics;
using GUISDK.Helpers;
using PermissionsEditorStrings = Localization.Strings.Configurator.PermissionsEditor;

namespace Configurator.PermissionsEditor
{
    /// <summary>
    /// Класс, который по списку разрешений на аналитики строит дерево AnaliticTreeItem
    /// </summary>
    public class AnaliticTreeBuilder : ITreeBuilder
    {
        /// <summary>
        /// Read on every CreateTree and SaveChanges call rather than stored once, so the builder
        /// follows the current group selection.
        /// </summary>
        private readonly ISelectedItemProvider _selectedGroupIdProvider;
        private readonly CommonConfig _config;
        private readonly bool _isReadOnly;

        public AnaliticTreeBuilder(ISelectedItemProvider selectedGroupIdProvider, CommonConfig config, 
            bool isReadOnly)
        {
            _selectedGroupIdProvider = selectedGroupIdProvider;
            _config = config;
            _isReadOnly = isReadOnly;
        }

        public List<SimpleTreeItem> CreateTree()
        {
            var currentGroupId = _selectedGroupIdProvider.Id;
            return _isReadOnly ? CreateReadOnlyTree(currentGroupId, _config) : CreateEditableTree(currentGroupId, _config);
        }

        public void SaveChanges(List<SimpleTreeItem> checkedItems)
        {
            var currentGroupId = _selectedGroupIdProvider.Id;
            SaveChanges(checkedItems, currentGroupId);
        }

        private List<SimpleTreeItem> CreateEditableTree(Guid currentGroupId, CommonConfig config)
        {
            var lst = new List<SimpleTreeItem>();
            // The root item carries Guid.Empty as its id; only the children carry real module
            // keys.
            var root = new AnaliticTreeItem(false, true, null, PermissionsEditorStrings.AllAnalitics, Guid.Empty, true);
            lst.Add(root);
            var analiticModules = GetAllAnalitics();
            var currentUserGrp = config.GetGroupById(currentGroupId);
            foreach (var analiticModId in analiticModules)
            {
                // Example: modules A, B and C with B forbidden for the group give A and C checked
                // and B unchecked.
                var isAllowed = !currentUserGrp.ForbiddenAnaliticModules.Contains(analiticModId.Key);
                var analitic = new AnaliticTreeItem(false, true, null, analiticModId.Value.Name, root, analiticModId.Key, false);
                root.Items.Add(analitic);             
                analitic.IsChecked = isAllowed;
            }

            return lst;
        }

        private List<SimpleTreeItem> CreateReadOnlyTree(Guid currentGroupId, CommonConfig config)
        {
            var lst = new List<SimpleTreeItem>();
            var currentUserGrp = config.GetGroupById(currentGroupId);
            // When no such group is found, the read-only tree is simply empty.
            if (currentUserGrp == null)
            {
                return lst;
            }

            var analiticModules = GetAllAnalitics();
            foreach (var analiticModId in analiticModules)
            {
                var isAllowed = !currentUserGrp.ForbiddenAnaliticModules.Contains(analiticModId.Key);
                // Items here have no parent and differ from the editable ones in the first
                // constructor flag.
                var analitic = new AnaliticTreeItem(true, true, null, analiticModId.Value.Name, null, analiticModId.Key, false);
                lst.Add(analitic);
                analitic.IsChecked = isAllowed;
            }

            return lst;
        }

        private void SaveChanges(List<SimpleTreeItem> checkedItems, Guid currentGroupId)
        {
            var curUserGrp = _config.GetGroupById(currentGroupId);
            // Every known module is forbidden first, then AllowAnalitic is called for each checked
            // item. Example: with A checked out of A, B and C, only A is passed to AllowAnalitic,
            // so B and C stay in the forbidden list.
            curUserGrp.ForbiddenAnaliticModules.Clear();
            var analiticModules = GetAllAnalitics();
            curUserGrp.ForbiddenAnaliticModules.AddRange(analiticModules.Keys);
            foreach (var anlItem in checkedItems)
            {
                // Entries that are not AnaliticTreeItem are skipped.
                var anl = anlItem as AnaliticTreeItem;
                if (anl != null)
                {
                    curUserGrp.AllowAnalitic(anl.AnaliticId);
                }
            }
        }

        private Dictionary<Guid, GlobalUserAnaliticModule> GetAllAnalitics()
        {
            // Installed modules are written into the dictionary taken from AnaliticsModules, so an
            // installed module replaces an entry with the same key, and modules known to only one
            // source are kept.
            var result = UserAnaliticModulesConfigsProvider.Config().AnaliticsModules;
            foreach (var analiticModule in UserAnaliticModulesConfigsProvider.Config().InstalledAnaliticModules)
            {
                result[analiticModule.Key] = analiticModule.Value;
            }

            return result;
        }
    }
}
