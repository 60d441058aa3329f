using Gardalor.Analysis;
using InteractiveSearch.Common.Indexes;

namespace InteractiveSearch.Common
{
    /// <summary>Reads the serialized index of an object of a class: a person's or a vehicle's.</summary>
    public static class ObjectIndexFactory
    {
        public static ObjectIndex Create(PossibleClasses objectClass, byte[] data)
        {
            switch (objectClass)
            {
                case PossibleClasses.Person:
                    return PersonIndex.Deserialize(data);
                case PossibleClasses.Object:
                    return VehicleIndex.Deserialize(data);
                default:
                    return null;
            }
        }
    }
}
