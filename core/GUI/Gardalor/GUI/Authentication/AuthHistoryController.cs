using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace Gardalor.GUI.Authentication
{
    /// <summary>
    /// The sign-in history: the servers signed in to, newest first, with the user name and, when the
    /// machine can protect it, the password. Passwords are kept only protected for the current user.
    /// </summary>
    public class AuthHistoryController
    {
        private readonly AuthHistoryPathProvider _pathProvider;
        private List<AuthHistoryEntry> _entries = new List<AuthHistoryEntry>();
        private bool _encryptionAvailable;

        public AuthHistoryController(AuthHistoryPathProvider pathProvider)
        {
            _pathProvider = pathProvider;
        }

        /// <summary>The servers signed in to, newest first.</summary>
        public IReadOnlyList<AuthHistoryEntry> ServersHistory
        {
            get { return _entries; }
        }

        /// <summary>The server URLs of the history, newest first.</summary>
        public List<string> GetServerUrls()
        {
            return _entries.Select(entry => entry.ServerUrl).ToList();
        }

        /// <summary>Reads the history file; a missing or unreadable file gives an empty history.</summary>
        public void LoadServersHistory()
        {
            try
            {
                _entries = File.Exists(_pathProvider.HistoryFilePath)
                    ? JsonConvert.DeserializeObject<List<AuthHistoryEntry>>(File.ReadAllText(_pathProvider.HistoryFilePath)) ?? new List<AuthHistoryEntry>()
                    : new List<AuthHistoryEntry>();
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "The sign-in history could not be read");
                _entries = new List<AuthHistoryEntry>();
            }
        }

        /// <summary>
        /// Checks that passwords can be protected for the current user; without that no password is
        /// kept or given back.
        /// </summary>
        public void InitializeEncryption()
        {
            try
            {
                byte[] probe = Encoding.UTF8.GetBytes("probe");
                _encryptionAvailable = ProtectedData.Unprotect(ProtectedData.Protect(probe, null, DataProtectionScope.CurrentUser),
                    null, DataProtectionScope.CurrentUser).SequenceEqual(probe);
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "Passwords of the sign-in history can't be protected");
                _encryptionAvailable = false;
            }
        }

        /// <summary>The newest entry, or null for an empty history.</summary>
        public AuthHistoryEntry GetLastEntry()
        {
            return _entries.FirstOrDefault();
        }

        /// <summary>The kept password of an entry; empty when none is kept or it can't be read.</summary>
        public string GetPassword(AuthHistoryEntry entry)
        {
            if (!_encryptionAvailable || string.IsNullOrEmpty(entry?.ProtectedPassword))
            {
                return string.Empty;
            }
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(entry.ProtectedPassword), null,
                    DataProtectionScope.CurrentUser));
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "A kept password could not be read");
                return string.Empty;
            }
        }

        /// <summary>
        /// Puts the server at the top of the history and writes the file. The password is kept only
        /// when asked and when it can be protected.
        /// </summary>
        public void SaveSignIn(string serverUrl, string userName, string password, bool keepPassword)
        {
            _entries.RemoveAll(entry => string.Equals(entry.ServerUrl, serverUrl, StringComparison.OrdinalIgnoreCase));
            string protectedPassword = keepPassword && _encryptionAvailable && !string.IsNullOrEmpty(password)
                ? Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser))
                : string.Empty;
            _entries.Insert(0, new AuthHistoryEntry
            {
                ServerUrl = serverUrl,
                UserName = userName,
                ProtectedPassword = protectedPassword,
                LastSignInUtc = DateTime.UtcNow
            });
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_pathProvider.HistoryFilePath));
                File.WriteAllText(_pathProvider.HistoryFilePath, JsonConvert.SerializeObject(_entries, Formatting.Indented));
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "The sign-in history could not be written");
            }
        }
    }
}
