/*
 * Declares capability queries about one SecChannel's connection, each returning a bool.
 */
using Gardalor;
using Gardalor.Config;

namespace Configurator.TabCamerasForSecObject.CommonConfigLogic
{
	internal interface IOneChannelConnectionFeatures
	{
		/// <summary>
		/// Format support takes both a stream type and a format, while IsStreamSupported takes only
		/// the type.
		/// </summary>
		bool IsStreamFormatSupported(SecChannel secChannel, StreamTypes streamType, VideoStreamFormats streamFormat);

		bool IsStreamSupported(SecChannel secChannel, StreamTypes streamType);

		bool IsIoSupported(SecChannel secChannel);

		bool IsOutputSoundSupported(SecChannel secChannel);

		bool IsPtzSupported(SecChannel secChannel);

		bool IsSoundSupported(SecChannel secChannel);

		bool IsSecureConnectionSupported(SecChannel secChannel);
	}
}
