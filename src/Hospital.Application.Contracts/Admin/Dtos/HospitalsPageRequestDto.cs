/*
 * Admin hospital paging filters. Category, level, nature and channel are nullable. SiteId and the
 * three region ids are not nullable, so when unset they hold their type defaults.
 */
using QuaviNia.XTime.Common;

namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsPageRequestDto : PageRequestDto
{
    public Guid SiteId { get; set; }
    public Guid? CategoryId { get; set; }
    public int? Level { get; set; }
    public int? Nature { get; set; }
    public int ProvinceId { get; set; }
    public int CityId { get; set; }
    public int CountyId { get; set; }
    public Guid? ChannelId { get; set; }
}
