using System;
using Gardalor;
using Gardalor.Analysis.TrackerNS;


namespace Tracking.Common
{
    /// <summary>
    /// Событие, обозначающее команду для Tracking'а о какой-то внешней операции, как правило транслируемое через АПИ.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class Command
    {
        /// <summary>
        /// Конструктор, принимает тип комманды
        /// </summary>
        /// <param name="type">тип комманды</param>
        public Command(CommandType type)
        {
            _type = (int)type;
        }
        /// <summary>
        /// Тип комманды
        /// </summary>
        public CommandType Type => (CommandType)_type;
        /// <summary>
        /// The command type is stored as an int and only cast back to CommandType when read, so the
        /// serialized form holds the plain number.
        /// </summary>
        private readonly int _type;


    }
}
