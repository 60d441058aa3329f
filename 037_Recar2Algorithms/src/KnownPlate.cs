using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>A plate number of the known plates list.</summary>
    public class KnownPlate
    {
        public KnownPlate(string plate)
        {
            Argument.IsNeitherNullNorEmpty(plate, nameof(plate));
            Plate = plate;
        }

        public string Plate { get; }

        public override string ToString() => Plate;
    }
}
