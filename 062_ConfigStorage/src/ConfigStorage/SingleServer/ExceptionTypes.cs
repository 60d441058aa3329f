/*
 * Classifies failures as authentication, corruption or other, coded 0 to 2.
 */
namespace ConfigStorage.SingleServer
{
	internal enum ExceptionTypes
	{
		AuthException = 0,
		CorruptedException = 1,
		OtherException = 2
	}
}
