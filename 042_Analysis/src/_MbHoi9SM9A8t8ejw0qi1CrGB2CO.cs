/// <summary>An object's abstract index, pushed to an index builder and read back by an index extractor; no member of it is used here.</summary>
public class _MbHoi9SM9A8t8ejw0qi1CrGB2CO
{
}
