using System;
using System.Globalization;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Оценка варианта.
    /// </summary>
    public sealed class VariantEstimate
    {
        /// <summary>
        /// Минимальный вариант.
        /// </summary>
        public static readonly VariantEstimate Min = GetMinEstimate();

        /// <summary>
        /// Backing fields let each setter validate the value and check IsReadOnly before storing
        /// it.
        /// </summary>
        private int _matchingSymbolsCount;
        private int _intersectSymbolsCount;
        private double _prodSymbolsCoords;
        private double _meanSymbolsCoords;
        private double _symbolCenterDist;

        private static VariantEstimate GetMinEstimate()
        {
            // Min is built once with every field at zero and frozen, so code can share it without
            // copying.
            var estimate = new VariantEstimate();
            // Freezing makes every setter below throw, so the shared Min can never be changed
            // through any holder.
            estimate.MakeReadOnly();
            return estimate;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="VariantEstimate"/>.
        /// </summary>
        /// <param name="probability">Вероятность.</param>
        /// <param name="stencilWeight">Вес трафарета, в который входит этот вариант.</param>
        public VariantEstimate(double probability = 0.0, double stencilWeight = 0.0)
        {
            // Both values must lie in [0, 1]; the defaults give the zero estimate used by Min.
            Argument.IsInRange(0.0, probability, 1.0, nameof(probability));
            Argument.IsInRange(0.0, stencilWeight, 1.0, nameof(stencilWeight));

            Probability = probability;
            StencilWeight = stencilWeight;
        }

        /// <summary>
        /// Вероятность.
        /// </summary>
        public double Probability { get; }

        /// <summary>
        /// Вес трафарета.
        /// </summary>
        public double StencilWeight { get; }

        /// <summary>
        /// Количество совпавших символов.
        /// </summary>
        public int MatchingSymbolsCount
        {
            get { return _matchingSymbolsCount; }
            set
            {
                // Counts are never negative; the range check runs before the read-only check.
                Argument.IsNotNegative(value, nameof(value));
                // After MakeReadOnly this setter throws instead of changing the value.
                State.IsFalse(IsReadOnly, "This instance is read-only.");
                _matchingSymbolsCount = value;
            }
        }

        /// <summary>
        /// Количество совпавших по координатам символов.
        /// </summary>
        public int IntersectSymbolsCount
        {
            get { return _intersectSymbolsCount; }
            set
            {
                Argument.IsNotNegative(value, nameof(value));
                State.IsFalse(IsReadOnly, "This instance is read-only.");
                _intersectSymbolsCount = value;
            }
        }

        /// <summary>
        /// Произведение долей перекрываемой части символа.
        /// Совпадение по координатам.
        /// </summary>
        public double ProdSymbolsCoords
        {
            get { return _prodSymbolsCoords; }
            set
            {
                // A product of overlap fractions, each in [0, 1], so the result also lies in [0,
                // 1].
                Argument.IsInRange(0.0, value, 1.0, nameof(value));
                State.IsFalse(IsReadOnly, "This instance is read-only.");
                _prodSymbolsCoords = value;
            }
        }

        /// <summary>
        /// Averge доля перекрытия.
        /// Совпадение по координатам.
        /// </summary>
        public double MeanSymbolsCoords
        {
            get { return _meanSymbolsCoords; }
            set
            {
                // The mean of overlap fractions lies in [0, 1]; values outside that range throw.
                Argument.IsInRange(0.0, value, 1.0, nameof(value));
                State.IsFalse(IsReadOnly, "This instance is read-only.");
                _meanSymbolsCoords = value;
            }
        }

        /// <summary>
        /// Unlike the other metrics, any value is accepted here, including negative ones, but the
        /// read-only rule still applies.
        /// </summary>
        public double SymbolCenterDist
        {
            get { return _symbolCenterDist; }
            set
            {
                State.IsFalse(IsReadOnly, "This instance is read-only.");
                _symbolCenterDist = value;
            }
        }

        /// <summary>
        /// Этот экземпляр доступен только для чтения.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// Делает этот экземпляр доступным только для чтения.
        /// </summary>
        public void MakeReadOnly()
        {
            // There is no way back; once set, the flag stays true for the life of the instance.
            IsReadOnly = true;
        }

        /// <summary>
        /// Возвращает строку, которая представляет текущий объект.
        /// </summary>
        public override string ToString()
        {
            // Invariant culture keeps the decimal point fixed, e.g. "0.9500 [0.8000, 0.9000]",
            // whatever the thread culture is.
            return String.Format
                (
                    CultureInfo.InvariantCulture,
                    "{0:0.0000} [{1:0.0000}, {2:0.0000}]",
                    Probability,
                    ProdSymbolsCoords,
                    MeanSymbolsCoords
                );
        }
    }
}
