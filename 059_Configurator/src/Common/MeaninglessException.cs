using System;

namespace Configurator.Common
{
    /// <summary>
    /// Бесполезное исключение. Нужно для того, чтобы в RollbackAction можно было передать само исключение.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class MeaninglessException : ApplicationException
    {
    }
}
