/*
 * Hospital entity with a Guid id. ChannelId and SiteId are Guid references without navigation
 * properties. Level, Nature and the province, city and county ids are plain integers. Content,
 * Config and categories are stored in the HospitalInfos and HospitalCategories rows.
 */
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

public class Hospitals : Entity<Guid>
{
    public Guid ChannelId { get; set; }
    public Guid SiteId { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public string Logo { get; set; }
    public string Synopsis { get; set; }
    public string Contacts { get; set; }
    public string ContactMobile { get; set; }
    public string ContactEmail { get; set; }
    public int Level { get; set; }
    public int Nature { get; set; }
    public int ProvinceId { get; set; }
    public int CityId { get; set; }
    public int CountyId { get; set; }
    public int Sort { get; set; }
}
