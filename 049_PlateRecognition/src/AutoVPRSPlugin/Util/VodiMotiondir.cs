using System.ComponentModel;

namespace AutoVPRSPlugin.Util
{
	public enum VodiMotiondir
	{
		/// <summary>
		/// The values are not contiguous. 0x01 is unused, so a cast from an integer can produce an
		/// unnamed value.
		/// </summary>
		VodiK_INVAL_MDIR = -1,          // invalid value

		VodiK_NULL_MDIR = 0x00,      // no movement
		VodiK_UNK_MDIR = 0x02,       // moves direction unknown
		/// <summary>
		/// Only north and south have descriptions: north is shown as Out and south as In.
		/// </summary>
		[Description("AutoVPRSPlugin.Enums.Out")]
		VodiK_NORTH_MDIR = 0x03,   // moves to north OUT

		VodiK_NORTH_EAST_MDIR = 0x04,   //north-east
		VodiK_EAST_MDIR = 0x05,         // east
		VodiK_SOUTH_EAST_MDIR = 0x06,   //south-east
		[Description("AutoVPRSPlugin.Enums.In")]
		VodiK_SOUTH_MDIR = 0x07,   // moves to south IN
		VodiK_SOUTH_WEST_MDIR = 0x08,   //south-west
		VodiK_WEST_MDIR = 0x09,         // west
		VodiK_NORTH_WEST_MDIR = 0x0a,   //north-west

		VodiK_QWERTY_MDIR = 0x0b
	};
}
