/*
 * Models one node in a tree of groups, holding its parent, child groups and channels. Changes to
 * the expanded and selected state raise PropertyChanged so that bound views can follow them.
 */
namespace Configurator
{
    using global::Gardalor.Config;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    class Group : INotifyPropertyChanged
    {
        public Guid Id;
        string name;
        public string Name { get { return name; } set { name = value; } }

        bool isExpanded;
        public bool IsExpanded { get { return isExpanded; } set { isExpanded = value; OnPropertyChanged("IsExpanded"); } }

        bool isSelected;
        public bool IsSelected { get { return isSelected; } set { isSelected = value; OnPropertyChanged("IsSelected"); } }

        public Group Parent;
        public List<Channel> Channels = new List<Channel>();
        public List<Group> ChildGroups = new List<Group>();

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given property name. The null check skips the call when
        /// nothing is subscribed, because invoking a null event would throw.
        /// </summary>
        void OnPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }
    }
}
