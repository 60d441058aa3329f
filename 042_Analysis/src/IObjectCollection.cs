using Gardalor.Analysis;

public interface IObjectCollection
{
    void Resize(int width, int height);
    /// <summary>
    /// One overload takes an explicit index and one does not; Replace has the same pair.
    /// </summary>
    void Insert(_M5va6Y6XywopdJXMnuLFuXQ84nX obj, int index);
    void Insert(_M5va6Y6XywopdJXMnuLFuXQ84nX obj);
    void Append(_M5va6Y6XywopdJXMnuLFuXQ84nX obj);
    void Replace(_M5va6Y6XywopdJXMnuLFuXQ84nX oldObject, _M5va6Y6XywopdJXMnuLFuXQ84nX newObject, int index);
    void Replace(_M5va6Y6XywopdJXMnuLFuXQ84nX oldObject, _M5va6Y6XywopdJXMnuLFuXQ84nX newObject);
    _M5va6Y6XywopdJXMnuLFuXQ84nX GetCurrentObject();
    int GetCount();

    _M5va6Y6XywopdJXMnuLFuXQ84nX GetObjectAt(int index);

    void Remove(_M5va6Y6XywopdJXMnuLFuXQ84nX obj);
    bool Contains(_M5va6Y6XywopdJXMnuLFuXQ84nX obj);
    /// <summary>
    /// This overload restricts the check to the given area.
    /// </summary>
    bool Contains(_M5va6Y6XywopdJXMnuLFuXQ84nX obj, System.Drawing.Rectangle area);
};
