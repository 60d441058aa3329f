using System;

namespace AbandonedObject.Client
{
    /// <summary>
    /// Атрибут настройки обфускации
    /// </summary>
    internal class MelviRixAttribute : Attribute
    {
        /// <summary>
        /// The mode argument is ignored; the attribute stores nothing.
        /// </summary>
        public MelviRixAttribute(string mode)
        {
        }
    }
}
