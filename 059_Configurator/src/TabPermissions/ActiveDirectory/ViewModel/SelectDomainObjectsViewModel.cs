using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.ActiveDirectory.ViewModel
{
    /// <summary>
    /// Finds users of the Windows domain whose name starts with the filter, signed in with the
    /// credentials the view asks for; the checked ones are handed out as new external users.
    /// </summary>
    internal class SelectDomainObjectsViewModel : BaseViewModel
    {
        private readonly ICredentialsProvider _credentialsProvider;

        public SelectDomainObjectsViewModel(ICredentialsProvider credentialsProvider)
        {
            _credentialsProvider = credentialsProvider;
            SearchCommand = new RelayCommand(Search);
        }

        public string NameFilter
        {
            get { return NotifyPropertyGet(() => NameFilter); }
            set { NotifyPropertySet(() => NameFilter, value); }
        }

        public ObservableCollection<DomainObjectItem> FoundObjects { get; } = new ObservableCollection<DomainObjectItem>();

        public ICommand SearchCommand { get; }

        public IEnumerable<User> GetSelectedObjects()
        {
            return FoundObjects.Where(item => item.IsSelected)
                .Select(item => new User { Id = Guid.NewGuid(), Name = item.Name, Comment = item.Description, IsExternal = true, CreationDateUtc = DateTime.UtcNow })
                .ToList();
        }

        private void Search(object parameter)
        {
            if (!_credentialsProvider.TryGetCredentials(out ICredentials credentials))
                return;
            FoundObjects.Clear();
            try
            {
                using (var context = new PrincipalContext(ContextType.Domain, null, credentials.FullUserName, credentials.Password))
                using (var searcher = new PrincipalSearcher(new UserPrincipal(context) { SamAccountName = (NameFilter ?? string.Empty) + "*" }))
                {
                    foreach (Principal found in searcher.FindAll())
                    {
                        FoundObjects.Add(new DomainObjectItem(found.SamAccountName, found.Description));
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(exception, "The domain users can't be searched");
            }
        }
    }
}
