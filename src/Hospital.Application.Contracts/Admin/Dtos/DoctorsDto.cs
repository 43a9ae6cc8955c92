/*
 * Admin doctor view: the plain doctor DTO plus info Content and Config.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DoctorsDto : Hospital.Dtos.DoctorsDto
{
    public string Content { get; set; }
    public string Config { get; set; }
}
