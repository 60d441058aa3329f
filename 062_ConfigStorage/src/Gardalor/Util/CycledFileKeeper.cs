using System;
using System.Collections.Concurrent;
using System.IO;
using System.Text;
using Gardalor.Config;

namespace Gardalor.Util
{
    /// <summary>
    /// Keeps one object in a file (the config's JSON form) and a copy of it in memory. A save writes a new
    /// file beside the old one and then takes its place, keeping the previous file as ".bak"; a read that
    /// finds the file missing or unreadable falls back to that copy, so an interrupted save loses nothing.
    /// The copy in memory is one per file for the whole program, so keepers of the same file agree.
    /// </summary>
    public class CycledFileKeeper<T> where T : class
    {
        private const string PreviousCopySuffix = ".bak";

        private readonly string _path;
        private readonly IMcLogger _logger;
        private readonly bool _useCache;
        private static readonly ConcurrentDictionary<string, object> Caches = new ConcurrentDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private static readonly ConcurrentDictionary<string, object> Locks = new ConcurrentDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly object _sync;

        /// <param name="path">The file.</param>
        /// <param name="logger">Where failures are written.</param>
        /// <param name="useCache">Whether reads are answered from memory once the file was read.</param>
        /// <param name="readOnly">Whether saving is refused.</param>
        public CycledFileKeeper(string path, IMcLogger logger, bool useCache, bool readOnly)
        {
            _path = Path.GetFullPath(path);
            _logger = logger;
            _sync = Locks.GetOrAdd(_path, key => new object());
            _useCache = useCache;
            ReadOnly = readOnly;
        }

        public bool ReadOnly { get; }

        private T Cached
        {
            get
            {
                object cached;
                return Caches.TryGetValue(_path, out cached) ? (T)cached : null;
            }
            set
            {
                if (value == null)
                {
                    object removed;
                    Caches.TryRemove(_path, out removed);
                }
                else
                {
                    Caches[_path] = value;
                }
            }
        }

        /// <summary>The kept object: from memory when cached, else from the file.</summary>
        public bool TryGetData(out T data)
        {
            lock (_sync)
            {
                if (_useCache && Cached != null)
                {
                    data = Cached;
                    return true;
                }
                return TryGetDataFromFile(out data);
            }
        }

        /// <summary>The object as the file holds it (the previous copy when the file can't be read).</summary>
        public bool TryGetDataFromFile(out T data)
        {
            lock (_sync)
            {
                data = Read(_path) ?? Read(_path + PreviousCopySuffix);
                if (data != null && _useCache)
                {
                    Cached = data;
                }
                return data != null;
            }
        }

        public void UpdateCacheFromFile()
        {
            lock (_sync)
            {
                Cached = null;
                T data;
                if (!TryGetDataFromFile(out data))
                {
                    throw new IOException("The file " + _path + " can't be read");
                }
            }
        }

        public bool TrySaveData(T data)
        {
            lock (_sync)
            {
                if (ReadOnly)
                {
                    return false;
                }
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_path));
                    string newFile = _path + ".new";
                    File.WriteAllText(newFile, ConfigDeserializer.Serialize(data), Encoding.UTF8);
                    if (File.Exists(_path))
                    {
                        File.Copy(_path, _path + PreviousCopySuffix, true);
                        File.Delete(_path);
                    }
                    File.Move(newFile, _path);
                    Cached = _useCache ? data : null;
                    return true;
                }
                catch (Exception ex)
                {
                    _logger.LogException(ex, "Could not save " + _path);
                    return false;
                }
            }
        }

        /// <summary>Forgets the object: the cache and both files.</summary>
        public void Clear()
        {
            lock (_sync)
            {
                Cached = null;
                FileHelper.TryDeleteFile(_path);
                FileHelper.TryDeleteFile(_path + PreviousCopySuffix);
            }
        }

        private T Read(string path)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    return ConfigDeserializer.DeserializeFromStream<T>(stream);
                }
            }
            catch (Exception ex)
            {
                _logger.LogException(ex, "Could not read " + path);
                return null;
            }
        }
    }
}
