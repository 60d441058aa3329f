/*
 * Mutable detection settings: an enabled flag, width and height bounds, and a zone. Options stays
 * null until it is set.
 */
using GUISDK;

public class DetectionSettings
{
    public bool IsEnabled;

    public float MinWidth = 0.01f;

    public float MaxWidth = 1f;

    public float MinHeight = 0.01f;

    public float MaxHeight = 1f;

    public ZoneBase DetectionZone = new ZoneBase();

    public PixelFiltersClass Options;
}
