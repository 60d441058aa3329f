/*
 * Empty command type whose class alone identifies the request; it carries no data.
 */
using System;

namespace PlateRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class GetGroupsCommand : CarCommand
	{
	}
}
