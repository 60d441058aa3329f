/*
 * Serializable display settings for the visualiser, holding one flag that says whether zone counts
 * are shown. Instances come only from Create, and after deserialization a value stored in the
 * old-format field is moved into the current one.
 */
using System;
using System.Runtime.Serialization;
using Gardalor.GUI;

namespace QueueCounter.Client
{
    /// <summary>
    /// Параметры визуализатора
    /// </summary>
    [Serializable]
    internal class VisualiserParams
    {
        /// <summary>
        /// Old storage of the flag, kept only so that previously saved data can still be read.
        /// </summary>
        [OptionalField]
        [Obsolete]
        public ParameterWithChangeHandler<bool> ShowAnalystResult;

        [OptionalField]
        private bool _isShowAnalystResult = true;

        public bool IsShowAnalystResult
        {
            get { return _isShowAnalystResult; }
            set { _isShowAnalystResult = value; }
        }

        /// <summary>
        /// Создать конфигурацию
        /// </summary>
        /// <returns></returns>
        public static VisualiserParams Create()
        {
            return new VisualiserParams();
        }

        /// <summary>
        /// Инициализация конфигурации параметрами по умолчанию
        /// </summary>
        private VisualiserParams()
        {
        }

        /// <summary>
        /// After loading, an old-format value present in the data overrides the current field, and
        /// the old member is then dropped.
        /// </summary>
        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            if (ShowAnalystResult != null)
            {
                IsShowAnalystResult = ShowAnalystResult.GetValue();
                ShowAnalystResult = null;
            }
        }
    }
}
