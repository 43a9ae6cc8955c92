namespace QuaviNia.XTime.Enum;

/// <summary>
/// No member is 0, so the default of a failed call is never Success.
/// </summary>
public enum ResponseStatus
{
    Success = 1,
    NotFooundData = 2,
    DoctorsIsNotExists = 3
}
