using System;

namespace Gardalor.Action_
{
    /// <summary>Marks an action class with where it may run.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionTargetHostAttribute : Attribute
    {
        public ActionTargetHostAttribute(ActionTarget target)
        {
            Target = target;
        }

        public ActionTarget Target { get; }
    }
}
