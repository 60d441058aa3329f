/// <summary>
/// Contract of three argument-less stages: Prepare, Process and Finish.
/// </summary>
public interface IProcessingStages
{
    void Prepare();
    void Process();
    void Finish();
}
