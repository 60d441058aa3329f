using System;
using System.Globalization;
using Dalledor.Primitives;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Символ.
    /// </summary>
    public class Symbol : IEquatable<Symbol>, ICloneable
    {
        /// <summary>
        /// Неопределенный символ.
        /// </summary>
        public static readonly Symbol Undefined = new Symbol('?', Rectangle.Empty, 0, Status.Undefined);

        /// <summary>
        /// The status is kept apart from Char, so recognition state never depends on which
        /// character is stored.
        /// </summary>
        private enum Status
        {
            Undefined = 0,
            Unrecognized = 1,
            Recognized = 2
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Symbol"/>.
        /// </summary>
        public static Symbol CreateUnrecognized(Rectangle rect)
        {
            // '#' marks a symbol that was found but not read; only this factory can give that
            // character.
            return new Symbol('#', rect, 0, Status.Unrecognized);
        }

        /// <summary>
        /// Неопределен ли этот символ.
        /// </summary>
        public bool IsUndefined => _status == Status.Undefined;

        /// <summary>
        /// Нераспознанный ли это символ.
        /// </summary>
        public bool IsUnrecognized => _status == Status.Unrecognized;

        /// <summary>
        /// Распознатый ли это символ.
        /// </summary>
        public bool IsRecognized => _status == Status.Recognized;


        private readonly Status _status;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Symbol"/>.
        /// </summary>
        /// <param name="char">Символ.</param>
        /// <param name="rect">Область, в пределах которой находится символ.</param>
        /// <param name="probability">Вероятность распознавания.</param>
        /// <exception cref="ArgumentException"><paramref name="char"/> имеет значение #.</exception>
        public Symbol(char @char, Rectangle rect, double probability)
            : this(@char, rect, probability, Status.Recognized)
        {
            // The public constructor always makes a recognized symbol, so '#' is refused here to
            // keep it for unrecognized ones.
            Argument.IsTrue(@char != '#', nameof(@char));
        }

        /// <summary>
        /// The private constructor does no check, so Undefined and the factory can use '?' and '#'
        /// freely.
        /// </summary>
        private Symbol(char @char, Rectangle rect, double probability, Status status)
        {
            Char = @char;
            Rect = rect;
            Probability = probability;
            _status = status;
        }

        /// <summary>
        /// Символ.
        /// </summary>
        public char Char { get; }

        /// <summary>
        /// Область, в пределах которой находится символ.
        /// </summary>
        public Rectangle Rect { get; }

        /// <summary>
        /// Вероятность распознавания.
        /// </summary>
        public double Probability { get; set; }


        /// <summary>
        /// Возвращает копию символа с установленной новой областью.
        /// </summary>
        public Symbol NewRect(Rectangle rect)
        {
            // Status and probability carry over; only the area changes.
            return new Symbol(Char, rect, Probability, _status);
        }

        /// <summary>
        /// Указывает, равен ли текущий объект другому объекту того же типа.
        /// </summary>
        /// <returns>
        /// Значение true, если текущий объект равен параметру объекта other; в противном случае — значение false.
        /// </returns>
        /// <param name="other">Объект, который требуется сравнить с данным объектом. </param>
        public bool Equals(Symbol other)
        {
            // Equality compares Char and Rect only; probability and status are ignored. A null
            // other gives false because null never equals a char.
            return other?.Char == Char && other.Rect.Equals(Rect);
        }

        /// <summary>
        /// Определяет, равен ли заданный объект <see cref="T:System.Object"/> текущему объекту <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// Значение true, если указанный объект <see cref="T:System.Object"/> равен текущему объекту <see cref="T:System.Object"/>; в противном случае — значение false.
        /// </returns>
        /// <param name="obj">Объект, который требуется сравнить с текущим объектом. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            Symbol symbol;
            return
                (symbol = obj as Symbol) != null && Equals(symbol);
        }

        /// <summary>
        /// Служит хэш-функцией по умолчанию.
        /// </summary>
        /// <returns>
        /// Хэш-код для текущего объекта <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // This hashes the same two fields that Equals compares, so equal symbols hash alike;
            // 397 is only a multiplier to spread values.
            return (Rect.GetHashCode()*397) ^ Char.GetHashCode();
        }

        /// <summary>
        /// Устанавливает вероятность распознавания.
        /// </summary>
        /// <param name="value">Вероятность распознавания.</param>
        public void SetProbability(double value)
        {
            // Probability stays mutable even though Char and Rect are fixed, so a symbol placed in
            // a hashed set keeps its hash when this changes.
            Probability = value;
        }

        /// <summary>
        /// Возвращает строку, которая представляет текущий объект.
        /// </summary>
        /// <returns>
        /// Строка, представляющая текущий объект.
        /// </returns>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "'{0}', {1:0.00000}, {2}", Char, Probability, Rect);
        }

        /// <summary>
        /// Создает новый объект, являющийся копией текущего экземпляра.
        /// </summary>
        public Symbol Clone()
        {
            // This is a fresh instance with the same status, so changing the copy's probability
            // does not touch the original.
            return new Symbol(Char, Rect, Probability, _status);
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
