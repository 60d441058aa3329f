/// <summary>
/// A message of the Biostar event stream; messages that are no event (answers, notices) stay of
/// this type.
/// </summary>
public class BiostarEvent
{
}
