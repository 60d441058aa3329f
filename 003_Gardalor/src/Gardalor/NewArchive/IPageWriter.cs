/*
 * Declares a disposable writer that takes page data one page per WritePage call.
 * IFileReader.SeekRecord returns this type, so a seek by time yields a writer. Because the writer
 * implements IDisposable, it should be disposed once writing is finished.
 */
using Gardalor.Archiving;
using Gardalor.NativeArchive3;
using CommonTools.Parsing;
using Localization;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.Eventing.Reader;
using Gardalor.Common;
using Gardalor.Config.Helpers;
using Gardalor.Logging;
using Gardalor.Config;
using Gardalor.Config.Interfaces;
using Gardalor.RealTimeFrameProviding;
using Gardalor.NewArchive.Media;

namespace Gardalor.NewArchive
{
    internal interface IPageWriter : IDisposable
    {
        void WritePage(PageData page);
    }
}
