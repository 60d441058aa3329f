/// <summary>The features a licence leaves out that the user editor asks for.</summary>
public interface IDisabledCameraFeaturesReadonlyInfo
{
    bool GetIsUserBlockingDisabled();

    bool GetIsActiveDirectoryDisabled();

    bool GetIsUserGroupAccessDisabled();
}
