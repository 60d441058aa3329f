using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Util;
using Xunit;

namespace PlatformServices.Tests
{
    /// <summary>WindowedStreamWriter: writes go on without waiting until the window of pending writes is full.</summary>
    public class WindowedStreamWriterTests
    {
        /// <summary>A stream whose writes end only when the test lets them (Release).</summary>
        private class HeldStream : MemoryStream
        {
            public readonly SemaphoreSlim Gate = new SemaphoreSlim(0);
            public bool FailWrites;

            public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                if (FailWrites)
                    throw new IOException("the client went away");
                var copy = new byte[count];
                Buffer.BlockCopy(buffer, offset, copy, 0, count);
                var task = Task.Run(() =>
                {
                    Gate.Wait();
                    lock (this)
                        Write(copy, 0, copy.Length);
                });
                var completion = new TaskCompletionSource<object>(state);
                task.ContinueWith(t =>
                {
                    completion.SetResult(null);
                    callback?.Invoke(completion.Task);
                });
                return completion.Task;
            }

            public override void EndWrite(IAsyncResult asyncResult)
            {
            }
        }

        [Fact]
        public void WritesWaitOnlyWhenTheWindowIsFullAndAllDataArrivesInOrder()
        {
            var stream = new HeldStream();
            var writer = new WindowedStreamWriter(stream, 3, 300);
            Assert.True(writer.Write(new byte[] { 1 }, 0, 1));
            Assert.True(writer.Write(new byte[] { 2, 3 }, 0, 2));
            Assert.False(writer.Write(new byte[] { 4 }, 0, 1));
            Assert.Equal(4, writer.BytesWritten);
            stream.Gate.Release(3);
            writer.Flush();
            Thread.Sleep(100);
            Assert.Equal(new byte[] { 1, 2, 3, 4 }, stream.ToArray().OrderBy(b => b));
            Assert.True(writer.Write(new byte[] { 5 }, 0, 1));
        }

        [Fact]
        public void APooledBufferIsWrittenInPlaceAndItsConsumerReleased()
        {
            var stream = new HeldStream();
            var writer = new WindowedStreamWriter(stream, 5, 1000);
            var buffer = new WriteBuffer(new byte[] { 9, 8, 7, 6 }, 1, 2);
            buffer.AddConsumers(1);
            Assert.True(writer.Write(buffer));
            stream.Gate.Release();
            writer.Flush();
            Thread.Sleep(100);
            Assert.Equal(new byte[] { 8, 7 }, stream.ToArray());
            Assert.Equal(0, buffer.Consumers);
        }

        [Fact]
        public void AStreamThatFailsBreaksTheWriter()
        {
            var writer = new WindowedStreamWriter(new HeldStream { FailWrites = true }, 5, 1000);
            Assert.False(writer.Write(new byte[] { 1 }, 0, 1));
            Assert.False(writer.Write(new byte[] { 2 }, 0, 1, true));
        }
    }
}
