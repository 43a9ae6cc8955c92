/*
 * Admin input for a new department: the editable fields plus HospitalId.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsCreateDto : DepartmentsUpdateDto
{
    public Guid HospitalId { get; set; }
}
