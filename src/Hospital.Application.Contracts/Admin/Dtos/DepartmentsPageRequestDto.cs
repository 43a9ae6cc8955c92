/*
 * Admin department paging request: the shared paging fields plus a HospitalId.
 */
using QuaviNia.XTime.Common;

namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsPageRequestDto : PageRequestDto
{
    public Guid HospitalId { get; set; }
}
