/*
 * A tree item that adds a Guid Id to SimpleTreeItem so a row can be matched to a channel. Both
 * constructors pass a gray brush to the base: one for an item with a parent, the other for a
 * parentless root.
 */
using System;
using System.Windows.Media;
using Gardalor.GUI;
using GUISDK.Themes;

// ReSharper disable once CheckNamespace
namespace Configurator.TabPermissions.ObjectAndCamerasTree
{
    internal class ConfigureChannelTreeItem : SimpleTreeItem
    {
        /// <summary>
        /// Guid.Empty for the root and site headers built by ChannelsTreeBuilder.
        /// </summary>
        public Guid Id { get; private set; }

        public ConfigureChannelTreeItem(Guid id, bool isReadOnly, bool isEnabled, PathGeometry icon, string text, SimpleTreeItem parent, bool isHeader)
            : base(isReadOnly,
                   isEnabled,
                   icon,
                   text,
                   parent,
                   isHeader,
                   StyleDictionary.GrayBrush)
        {
            Id = id;
        }

        public ConfigureChannelTreeItem(Guid id, bool isReadOnly, bool isEnabled, PathGeometry icon, string text, bool isHeader)
            : base(isReadOnly,
                  isEnabled,
                  icon,
                  text,
                  isHeader,
                  StyleDictionary.GrayBrush)
        {
            Id = id;
        }
    }
}
