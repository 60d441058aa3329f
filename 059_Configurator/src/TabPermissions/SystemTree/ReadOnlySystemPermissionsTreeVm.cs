/*
 * Builds the read-only system-rights tree for one group and opens an editor dialog when the tree
 * builder reports a request to edit a right. The subscription to the builder's event follows each
 * newly assigned builder, and after the dialog succeeds the tree is rebuilt for the same group.
 */
using System;
using System.Collections.Generic;
using Gardalor.Config;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.SystemTree
{
    internal class ReadOnlySystemPermissionsTreeVm : BaseViewModel
    {
        private PermissionsTreeBuilder _permissionsTreeBuilder;

        private UserGroup _currentGroup;
        private readonly IDisabledFeaturesInfo _disabledFeaturesInfo;
        private readonly CommonConfig _config;
        private readonly IWindowPresenter _windowPresenter;

        public PermissionsTreeBuilder PermissionsTreeBuilder
        {
            get { return _permissionsTreeBuilder; }
            set
            {
                // Detach from the previous builder so it no longer opens editors through this view
                // model.
                if (_permissionsTreeBuilder != null)
                {
                    _permissionsTreeBuilder.OpenPermissionEditorForSystemRight -=
                        OnEditAllGroupsAccessToRightRequested;
                }

                _permissionsTreeBuilder = value;
                _permissionsTreeBuilder.OpenPermissionEditorForSystemRight +=
                    OnEditAllGroupsAccessToRightRequested;
            }
        }

        public ReadOnlySystemPermissionsTreeVm(IDisabledFeaturesInfo disabledFeaturesInfo,CommonConfig config, IWindowPresenter windowPresenter)
        {
            _config = config;
            _windowPresenter = windowPresenter;

            _disabledFeaturesInfo = disabledFeaturesInfo;
        }

        public void InitializeReadonlyTree(Guid currentGroupId)
        {
            var group = _config.GetGroupById(currentGroupId);
            // An unknown id leaves _currentGroup and the current tree unchanged.
            if (group == null)
                return;
            _currentGroup = group;

            var allSystemRights = SystemTreeBuilder.CreateSystemTree(
                _disabledFeaturesInfo, _currentGroup);

            // Unlike the editable tree, rights sit directly under the invisible root with no "all
            // system rights" header.
            var invisibleRoot = SystemRight.CreateHeaderRight("");
            var queue = new Queue<SystemRight>();
            invisibleRoot.Children.AddRange(allSystemRights);
            queue.Enqueue(invisibleRoot);
            PermissionsTreeBuilder?.BuildReadOnlySystemTree(queue, _currentGroup);
        }

        private void OnEditAllGroupsAccessToRightRequested(
            ReadOnlySystemPermissionsTreeViewModel permissionTreeViewModel
        )
        {
            // Only nodes whose content is a SystemRight open the editor; any other node is
            // ignored.
            if (!(permissionTreeViewModel.ModelContent is SystemRight selectedItem))
                return;

            string message = string.Format(PermissionsEditor.RigthOnSystemRigth,
                permissionTreeViewModel.Name);

            var viewModel = new SystemPermissionsEditorVm(_config, selectedItem, _currentGroup.Id,
                _disabledFeaturesInfo, message);
            // Rebuilds from the stored group so the read-only tree shows what the dialog saved;
            // relies on _currentGroup having been set by an earlier InitializeReadonlyTree.
            viewModel.SuccesfullyOk += () => InitializeReadonlyTree(_currentGroup.Id);

            var options = new WindowPresenterOptions(false);
            _windowPresenter.ShowOkCancel(viewModel, options);
        }
    }
}
