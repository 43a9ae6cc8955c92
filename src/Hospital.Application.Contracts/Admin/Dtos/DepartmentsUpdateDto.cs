/*
 * Editable admin department fields; the create input extends them with HospitalId.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsUpdateDto
{
    public string Name { get; set; }
    public string Icon { get; set; }
    public string Synopsis { get; set; }
    public int Status { get; set; }
    public int Sort { get; set; }
}
