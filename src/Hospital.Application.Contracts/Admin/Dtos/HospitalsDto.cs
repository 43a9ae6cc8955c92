/*
 * Admin hospital detail: the page row fields plus info Content, Config and category ids.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsDto : HospitalsPageDto
{
    public string Content { get; set; }
    public string Config { get; set; }
    public List<Guid> CategoryIdList { get; set; }
}
