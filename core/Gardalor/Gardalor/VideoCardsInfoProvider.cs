using System;
using System.Collections.Generic;
using System.Management;

namespace Gardalor
{
    /// <summary>Reads the video cards from Windows Management Instrumentation (Win32_VideoController).</summary>
    public class VideoCardsInfoProvider : IVideoCardsInfoProvider
    {
        public List<string> GetVideoCardNames()
        {
            var names = new List<string>();
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_VideoController"))
                {
                    foreach (ManagementBaseObject card in searcher.Get())
                    {
                        names.Add((string)card["Name"]);
                    }
                }
            }
            catch (Exception exception)
            {
                LoggerFactory.LogException(exception, "The video cards can't be read");
            }
            return names;
        }
    }
}
