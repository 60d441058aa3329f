using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Gardalor.GUI.Sound
{
    /// <summary>
    /// A sound capture device of this machine, as DirectSound lists it: its driver Guid and its name.
    /// </summary>
    public class SoundDeviceDescription
    {
        private delegate bool EnumerateCallback(IntPtr guid, string description, string module, IntPtr context);

        [DllImport("dsound.dll", CharSet = CharSet.Unicode, EntryPoint = "DirectSoundCaptureEnumerateW")]
        private static extern int DirectSoundCaptureEnumerate(EnumerateCallback callback, IntPtr context);

        public Guid DriverGuid { get; set; }

        public string Description { get; set; }

        /// <summary>The machine's capture devices (the default device has an empty Guid); none where DirectSound is missing.</summary>
        public static IEnumerable<SoundDeviceDescription> GetCaptureDevices()
        {
            var devices = new List<SoundDeviceDescription>();
            try
            {
                DirectSoundCaptureEnumerate((guid, description, module, context) =>
                {
                    devices.Add(new SoundDeviceDescription
                    {
                        DriverGuid = guid == IntPtr.Zero ? Guid.Empty : (Guid)Marshal.PtrToStructure(guid, typeof(Guid)),
                        Description = description
                    });
                    return true;
                }, IntPtr.Zero);
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }

            return devices;
        }
    }
}
