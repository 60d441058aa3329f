/*
 * Contract for a resizable, indexed collection of ImageObject with insertion, appending,
 * replacement, removal, positional lookup, a count, a current object and containment checks.
 */
using Gardalor.Analysis;

public interface IObjectCollection
{
    void Resize(int width, int height);
    void Insert(ImageObject obj, int index);
    void Insert(ImageObject obj);
    void Append(ImageObject obj);
    void Replace(ImageObject oldObject, ImageObject newObject, int index);
    void Replace(ImageObject oldObject, ImageObject newObject);
    ImageObject GetCurrentObject();
    int GetCount();

    ImageObject GetObjectAt(int index);

    void Remove(ImageObject obj);
    bool Contains(ImageObject obj);
    /// <summary>
    /// This overload limits the containment test to the given rectangle.
    /// </summary>
    bool Contains(ImageObject obj, System.Drawing.Rectangle area);
};
