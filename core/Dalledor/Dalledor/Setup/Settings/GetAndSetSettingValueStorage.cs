using System;
using Dalledor.Verify;

namespace Dalledor.Setup.Settings
{
    /// <summary>A setting's value kept elsewhere: read and written through the given delegates.</summary>
    public sealed class GetAndSetSettingValueStorage<T> : ISettingValueStorage<T>
    {
        private readonly Func<T> _get;
        private readonly Action<T> _set;

        public GetAndSetSettingValueStorage(Func<T> get, Action<T> set)
        {
            Argument.IsNotNull(get, nameof(get));
            Argument.IsNotNull(set, nameof(set));
            _get = get;
            _set = set;
        }

        public T Value
        {
            get => _get();
            set => _set(value);
        }
    }
}
