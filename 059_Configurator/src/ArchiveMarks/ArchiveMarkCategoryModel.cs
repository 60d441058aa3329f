/*
 * Holds an archive mark category's name and fixed id, and raises PropertyChanged whenever the name
 * is set to a different value, so views bound to it refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Configurator.ArchiveMarks {
    internal sealed class ArchiveMarkCategoryModel: INotifyPropertyChanged
    {
        private string _name;

        public ArchiveMarkCategoryModel(string name, Guid id) {
            Name = name;
            Id = id;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name
        {
            get { return _name; }
            set
            {
                // Equal values return early, so no event fires. The constructor's first assignment
                // also passes through here, but no handler can be attached yet, so the invoke does
                // nothing.
                if (_name == value) { 
                    return; 
                }
                _name = value;
                OnPropertyChanged();
            }
        }

        public Guid Id { get; private set; }

        private void OnPropertyChanged([CallerMemberName] string propertyName=null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
