/*
 * Serializable record of a car and its owner, with plate matching that ignores whitespace and
 * letter case. The constructor gives each record a fresh Id and empty strings so text properties
 * start non-null, while the external ids are turned into empty strings in their getters. Equals,
 * Like and GetLicensePlateNumberWithOutWhitespace normalize the plate the same way: whitespace
 * dropped, letters upper-cased invariantly.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PlateRecognition.Common
{
	[Serializable]
	[AlarusSerializable]
	public class CarRecord : IEquatable< CarRecord >
	{
    /// <summary>
    /// OptionalField lets data saved without these fields still load; missing strings stay null and
    /// the getters below return empty strings, while a missing time stays DateTime.MinValue.
    /// </summary>
    [OptionalField]
    private string _externalOwnerId;

    [OptionalField]
    private string _externalSysId;

    [OptionalField]
    private string _externalId;
    
    [OptionalField]
    private DateTime _modificationTimeUtc;

    public CarRecord()
		{
			this.Id = Guid.NewGuid();
			this.CarColor = string.Empty;
			this.CarOwnerSecondName = string.Empty;
			this.CarOwnerThirdName = string.Empty;
			this.LicensePlateNumber = string.Empty;
			this.CarModel = string.Empty;
			this.CarOwnerFirstName = string.Empty;
			this.Groups = new System.Collections.Generic.List< CarGroup >();
			this.AdditionalInfo = String.Empty;
		}

		public Guid Id { get; set; }
		public System.String LicensePlateNumber { get; set; }
		public System.String CarModel { get; set; }
		public System.String CarColor { get; set; }
		public System.String CarOwnerFirstName { get; set; }
		public System.String CarOwnerSecondName { get; set; }
		public System.String CarOwnerThirdName { get; set; }
		public System.Collections.Generic.List< CarGroup > Groups { get; set; }
		public System.String AdditionalInfo { get; set; }

    public string ExternalOwnerId
    {
      get => _externalOwnerId ?? string.Empty;
      set => _externalOwnerId = value;
    }

    public string ExternalSysId
    {
      get => _externalSysId ?? string.Empty;
      set => _externalSysId = value;
    }

    public string ExternalId
    {
      get => _externalId ?? string.Empty;
      set => _externalId = value;
    }

    public DateTime ModificationTimeUtc
    {
      get => _modificationTimeUtc;
      set => _modificationTimeUtc = value;
    }

    /// <summary>
    /// Records are equal when their plates match under Like; Id and all other fields are ignored,
    /// and a null other gives false.
    /// </summary>
    public bool Equals( CarRecord other )
		{
      return other != null && this.Like( other.LicensePlateNumber );
    }

    public bool Like( string licensePlateNumber )
    {
      // Both plates are compared character by character after normalizing; a null argument makes
      // Where throw.
      var ownNumber = LicensePlateNumber.Where( c => !char.IsWhiteSpace( c ) )
        .Select( char.ToUpperInvariant );
      var otherNumber = licensePlateNumber.Where( c => !char.IsWhiteSpace( c ) )
        .Select( char.ToUpperInvariant );

      return ownNumber.SequenceEqual( otherNumber );
    }

    public string GetLicensePlateNumberWithOutWhitespace()
    {
      // For example "a 123 bc" gives "A123BC", the same form Like compares.
      return new string(
          LicensePlateNumber.ToCharArray().Where( c => !char.IsWhiteSpace( c ) ).ToArray()
        ).ToUpperInvariant();
    }
  }
}
