/*
 * Command that carries one person record, its face patterns and a list of raw index byte arrays,
 * each stored by reference in a readonly field set once by the constructor.
 */
using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	[Serializable]
	[GardalorSerializable]
	public class AddPersonCommand : FaceCommand
	{
		public readonly FaceRecord Person;
		public readonly FacePatterns FacePatterns;
		public readonly List<byte[]> Indices;

		public AddPersonCommand(FaceRecord person, FacePatterns facePatterns, List<byte[]> indices)
		{
			this.Person = person;
			this.FacePatterns = facePatterns;
			this.Indices = indices;
		}
	}
}
