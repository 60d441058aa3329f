using System;
using System.Linq;
using Dalledor.Primitives;
using Dalledor.Verify;
using Recar2.PlateStencil;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Вариант прочитанного номерного знака.
    /// </summary>
    public sealed class SRVariant
    {
        /// <summary>
        /// Пустой список.
        /// </summary>
        public static readonly SRVariant[] NoVariants = new SRVariant[0];

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="SRVariant"/>.
        /// </summary>
        /// <param name="stencil">Трафарет автомобильного номера.</param>
        /// <param name="zoneIndex">Номер зоны.</param>
        /// <param name="zone">Номерная бласть, в пределах которой присутствуют символы.</param>
        /// <param name="symbols">Символы.</param>
        /// <param name="estimate">Оценка прочтения.</param>
        public SRVariant(PlateStencil.PlateStencil stencil, int zoneIndex, Rectangle zone, Symbol[] symbols, VariantEstimate estimate)
        {
            Argument.IsNotNull(stencil, nameof(stencil));
            Argument.IsNotNull(estimate, nameof(estimate));
            Argument.IsNotNull(symbols, nameof(symbols));
            // A stencil that is not defined accepts any number of symbols; a defined one needs
            // exactly SymbolCount of them.
            Argument.IsTrue(!stencil.IsDefined || stencil.SymbolCount == symbols.Length, nameof(symbols), "Количество символов в шаблоне и номере не совпадает.");

            Stencil = stencil;
            LocalizationZoneNum = zoneIndex;
            LocalizationZone = zone;
            // The array is stored by reference, so later changes to its elements show through
            // Symbols.
            Symbols = symbols;
            Estimate = estimate;
            // Starting from the empty rectangle, the first symbol's Rect is taken as is, so the
            // empty seed never joins the union. With no symbols the result stays empty.
            SymbolsRect = symbols.Aggregate(Rectangle.Empty, (current, symbol) => current.IsEmpty ? symbol.Rect : Rectangle.Union(current, symbol.Rect));
        }

        /// <summary>
        /// Трафарет номерного знака, согласно которому был прочитан номер.
        /// </summary>
        public PlateStencil.PlateStencil Stencil { get; }

        /// <summary>
        /// Идентификатор модели, которой распознан номер.
        /// </summary>
        public string ModelId => Stencil.ModelId;

        /// <summary>
        /// Прямоугольная область, ограничивающая все символы.
        /// </summary>
        public Rectangle SymbolsRect { get; }

        /// <summary>
        /// Оценка прочтения.
        /// </summary>
        public VariantEstimate Estimate { get; }

        /// <summary>
        /// Номер локализации, в пределах которой номер был выделен.
        /// </summary>
        [Obsolete("Вроде не работает.")]
        public int LocalizationZoneNum { get; }

        /// <summary>
        /// Регион локализации, в пределах которой номер был выделен.
        /// </summary>
        public Rectangle LocalizationZone { get; }

        /// <summary>
        /// Символы номера.
        /// </summary>
        public Symbol[] Symbols { get; }
        
        /// <summary>
        /// Количество нераспознанных символов.
        /// </summary>
        public int UnrecognizedSymbolCount => Symbols.Count(s => !s.IsRecognized);

        /// <summary>
        /// Соответствует ли найденный вариант шаблону трафарета.
        /// </summary>
        public bool IsMatchStencil()
        {
	        // The text includes placeholder characters for symbols that are not recognized, and
	        // the stencil checks them as part of the string.
	        return Stencil.IsCorrectNumber( ToText());
        }

        /// <summary>
        /// Возвращает среднюю вероятность распознанных символов.
        /// </summary>
        public double GetAverageProbSymbolsWithoutUnrecog()
        {
            // The sum covers recognized symbols only but is divided by the stencil's full count.
            // So 3 recognized at 0.9 out of 6 gives 2.7 / 6 = 0.45, and unread symbols lower the
            // average as if they scored zero.
            return Stencil.SymbolCount == 0
                ? 0.0
                : Symbols.Where(s => s.IsRecognized).Sum(s => s.Probability) / Stencil.SymbolCount;
        }

        /// <summary>
        /// Преобразует символы в текст.
        /// </summary>
        public string ToText()
        {
            // One character per symbol, in array order; placeholder symbols give '#' or '?'.
            return new string(Array.ConvertAll(Symbols, s => s.Char));
        }

        /// <summary>
        /// Возвращает строку, которая представляет текущий объект.
        /// </summary>
        /// <returns>
        /// Строка, представляющая текущий объект.
        /// </returns>
        public override string ToString()
        {
            // The text is left-aligned in 10 columns so that lines of variants line up in logs.
            return $"{ToText(),-10} ({Stencil}), [{Estimate}], {SymbolsRect}";
        }
    }
}
