using Gardalor.Analysis.TrackerNS;
using GUISDK.Helpers;

namespace PeopleCounting3D.Client.GUI
{
	/// <summary>
	/// The counts shown over the video and the warning shown while the sensor is unreachable.
	/// </summary>
	internal sealed class PeopleCounting3dViewModel : BaseViewModel
	{
		public string InPeopleCount
		{
			get => NotifyPropertyGet(() => InPeopleCount);
			set => NotifyPropertySet(() => InPeopleCount, value);
		}

		public string OutPeopleCount
		{
			get => NotifyPropertyGet(() => OutPeopleCount);
			set => NotifyPropertySet(() => OutPeopleCount, value);
		}

		public string WarningText
		{
			get => NotifyPropertyGet(() => WarningText);
			set => NotifyPropertySet(() => WarningText, value);
		}

		public PeopleCountingVariant PeopleCountingVariant
		{
			get => NotifyPropertyGet(() => PeopleCountingVariant);
			set => NotifyPropertySet(() => PeopleCountingVariant, value);
		}
	}
}
