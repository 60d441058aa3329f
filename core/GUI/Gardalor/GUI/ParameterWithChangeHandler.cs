using System;

namespace Gardalor.GUI
{
    /// <summary>
    /// A display option of older saved visualiser settings; read back once when they load.
    /// </summary>
    [Serializable]
    public class ParameterWithChangeHandler<T>
    {
        private T _value;

        public T GetValue()
        {
            return _value;
        }
    }
}
