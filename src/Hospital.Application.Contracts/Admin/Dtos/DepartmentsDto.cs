namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsDto
{
    public Guid Id { get; set; }
    public Guid HospitalId { get; set; }
    public string Name { get; set; }
    public string Icon { get; set; }
    public string Synopsis { get; set; }
    public int Status { get; set; }
    public int Sort { get; set; }
}
