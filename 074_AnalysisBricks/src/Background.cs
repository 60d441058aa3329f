using System;

namespace Analysis.Bricks
{
    /// <summary>
    /// A background model: fed frame after frame, it learns the still scene and tells which pixels
    /// differ from it (the foreground).
    /// </summary>
    public abstract class Background : IDisposable
    {
        public abstract void Initialize(BackgroundParameters parameters);

        public abstract void Update(SafeBackgroundData data);

        public abstract UpdateState GetState();

        public abstract SafeBackgroundResult GetResult();

        public abstract void Dispose();
    }
}
