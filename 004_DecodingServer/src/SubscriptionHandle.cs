partial class SubscriptionHandle : System.IDisposable, _eVo0hjmGlEv138OErMMx8GM3DFA
{
    /// <summary>
    /// Fixed at construction; GetId returns it.
    /// </summary>
    private readonly System.Guid _id;

    [System.Runtime.CompilerServices.SpecialName]
    public void Subscribe(System.Action handler) {
        // Lock-free add: combine handler onto a snapshot of _handlers and store it only if no
        // other thread changed the field meanwhile; otherwise retry with the value CompareExchange
        // returned.
        System.Action action = _handlers;
        System.Action action2;
        do {
            action2 = action;
            System.Action value = (System.Action)System.Delegate.
                Combine(action2, handler);
            action = System.Threading.Interlocked.CompareExchange(
                ref _handlers, value, action2);
        } while ((object)action != (object)action2);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void Unsubscribe(System.Action handler) {
        System.Action action = _handlers;
        System.Action action2;
        do {
            action2 = action;
            // Same retry loop as Subscribe; Delegate.Remove drops the last matching occurrence,
            // and a handler never added leaves the list unchanged.
            System.Action value = (System.Action)System.Delegate.
                Remove(action2, handler);
            action = System.Threading.Interlocked.CompareExchange(ref
                _handlers, value, action2);
        } while ((object)action != (object)action2);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public System.Guid GetId() {
        return _id;
    }

    public SubscriptionHandle(System.Guid id) {
        _id = id;
    }

    public bool CanHandle(_HGFvXRWfAMz9ZxVe8hYB8azTcxF request) {
        // Declines every request.
        return false;
    }

    public void Dispose() {
        // Drops all subscribers; a later Subscribe starts a fresh list from null.
        _handlers = null;
    }
}
