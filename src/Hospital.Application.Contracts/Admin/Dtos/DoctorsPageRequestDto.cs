/*
 * Admin doctor paging request; its HospitalId is nullable, unlike the department request's.
 */
using QuaviNia.XTime.Common;

namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DoctorsPageRequestDto : PageRequestDto
{
    public Guid? HospitalId { get; set; }
}
