using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// An outside command (/command?type=...): it is given the user and its arguments, checks them, and
    /// runs on the server that received it or, when ExecuteOnTargetServer is false, where its target is.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class ExternalCommandProcessor
    {
        /// <summary>The command runs on the server that received it.</summary>
        public virtual bool ExecuteOnTargetServer
        {
            get { return true; }
        }

        [NonSerialized]
        private User _user;

        public User User
        {
            get { return _user; }
        }

        public Dictionary<string, string> Arguments { get; private set; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public void InitCommandProcessor(User user, IEnumerable<KeyValueArgument> arguments)
        {
            _user = user;
            Arguments = arguments.GroupBy(argument => argument.Key, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(group => group.Key, group => group.Last().Value, StringComparer.OrdinalIgnoreCase);
            ReadArguments();
        }

        /// <summary>Takes the command's own values from Arguments.</summary>
        protected virtual void ReadArguments()
        {
        }

        /// <summary>The arguments have the form and type the command needs.</summary>
        public abstract bool ValidateArguments();

        /// <summary>Runs the command; what it answers, or null.</summary>
        public abstract object Execute(CommandProcessorExecContext context);
    }
}
