namespace Zap
{
/// <summary>
/// Encodes a value (a list, a flag, ...) as JSON for a request parameter.
/// </summary>
public class ZAPJsonEncoder
{
    public string Encode(object value)
    {
        return LitJson.JsonMapper.ToJson(value);
    }
}
}
