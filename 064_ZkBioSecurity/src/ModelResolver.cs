/// <summary>
/// Returns value unchanged if it is already a T, deserializes a JSON string, and otherwise returns
/// a new T.
/// </summary>
public class ModelResolver
{
    public static T ToModel<T>(object value) where T : class, new()
    {
      T model = value as T;
      if (model != null)
        return model;
      string json = value as string;
      if (string.IsNullOrEmpty(json))
        return new T();
      return ZkBioSecurityPlugin.JsonConverter.DeserializeObj<T>(json);
    }
}
