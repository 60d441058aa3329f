/*
 * Stage view model for server permissions that wraps a SimpleTreeVm built from the given builder
 * and name. SaveChanges and Reinitialize are passed straight to that tree.
 */
using Gardalor.Config;
using Gardalor.GUI;

namespace Configurator.PermissionsEditor.Servers
{
    public class ServersStageVm : GUISDK.Helpers.BaseViewModel, IStage
    {
        public SimpleTreeVm ServersTree { get; }
        public string Name { get; }

        /// <summary>
        /// Stored and change-notified through the base view model; nothing in this class reads it.
        /// </summary>
        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }
           

        public ServersStageVm(ITreeBuilder treeBuilder, string name)
        {
            ServersTree = new SimpleTreeVm(treeBuilder, name);
            Name = name;
        }

        public void SaveChanges()
        {
            ServersTree.SaveChanges();
        }

        /// <summary>
        /// Rebuilds the tree from the builder, which reads the currently selected group again.
        /// </summary>
        public void Reinitialize()
        {
            ServersTree.ReBuildTree();
        }
    }
}
