/*
 * Plate analysis mode choice: Default has value 0, Dnn has value 1.
 */
namespace AutoVPRSPlugin
{
	public enum PlateAnalyseMethod
	{
		Default,
		Dnn
	}
}
