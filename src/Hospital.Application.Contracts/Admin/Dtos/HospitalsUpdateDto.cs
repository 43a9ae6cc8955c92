/*
 * Admin hospital edit input. Its fields match three entities: the Hospitals columns, Content and
 * Config for the HospitalInfos row, and CategoryIdList for the HospitalCategories links. It has no
 * ChannelId or SiteId, so an edit sends neither.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsUpdateDto
{
    public string Name { get; set; }
    public string Code { get; set; }
    public string Logo { get; set; }
    public int Level { get; set; }
    public int Nature { get; set; }
    public string Synopsis { get; set; }
    public string Contacts { get; set; }
    public string ContactMobile { get; set; }
    public string ContactEmail { get; set; }
    public int ProvinceId { get; set; }
    public int CityId { get; set; }
    public int CountyId { get; set; }
    public int Sort { get; set; }
    public string Content { get; set; }
    public string Config { get; set; }
    public List<Guid> CategoryIdList { get; set; }
}
