namespace QuaviNia.XTime.Common;

/// <summary>
/// Admin paging: PageIndex starts at 1.
/// </summary>
public class PageRequestDto
{
    public int PageIndex { get; set; } = 1;
    public int PageSize { get; set; } = 10;
    public string Keyword { get; set; }

    public int GetSkipCount() => (PageIndex - 1) * PageSize;
}
