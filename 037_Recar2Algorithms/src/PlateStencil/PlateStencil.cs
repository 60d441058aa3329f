using System.Linq;
using Dalledor.Verify;

namespace Recar2.PlateStencil
{
    /// <summary>
    /// A plate template of a country's model: its mask has one character per plate symbol, '9' for a
    /// digit, 'A' for a letter and any other character for itself. An empty mask is the undefined
    /// stencil, which any number fits.
    /// </summary>
    public sealed class PlateStencil
    {
        public static readonly PlateStencil Undefined = new PlateStencil(string.Empty, string.Empty);

        public PlateStencil(string modelId, string mask)
        {
            Argument.IsNotNull(modelId, nameof(modelId));
            Argument.IsNotNull(mask, nameof(mask));
            ModelId = modelId;
            Mask = mask;
        }

        public string ModelId { get; }

        public string Mask { get; }

        public bool IsDefined => Mask.Length != 0;

        public int SymbolCount => Mask.Length;

        public bool IsCorrectNumber(string number)
        {
            if (!IsDefined)
                return true;
            return number != null && number.Length == Mask.Length && Mask.Zip(number, Fits).All(fits => fits);
        }

        private static bool Fits(char maskChar, char symbol)
        {
            switch (maskChar)
            {
                case '9':
                    return char.IsDigit(symbol);
                case 'A':
                    return char.IsLetter(symbol);
                default:
                    return maskChar == symbol;
            }
        }

        public override string ToString() => IsDefined ? $"{ModelId}:{Mask}" : "-";
    }
}
