using System;

namespace Gardalor.Action_
{
    /// <summary>The common part of the program's own actions: the host they were initialized with.</summary>
    [Serializable]
    public abstract class ActionBase : IAction
    {
        [NonSerialized]
        private IActionHost _actionHost;

        [Newtonsoft.Json.JsonIgnore]
        public IActionHost ActionHost => _actionHost;

        public virtual string Description => string.Empty;

        public virtual bool IsConfigurated => true;

        public virtual bool IsChannelIndependent => false;

        public void Initialize(IActionHost actionHost)
        {
            _actionHost = actionHost;
        }
    }
}
