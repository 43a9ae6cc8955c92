using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime;

/// <summary>
/// Admin answer: Status stays at its default unless the service reaches success or a known failure.
/// </summary>
public class ResponseData<T>
{
    public ResponseStatus Status { get; set; }
    public string Message { get; set; }
    public T Data { get; set; }
}
