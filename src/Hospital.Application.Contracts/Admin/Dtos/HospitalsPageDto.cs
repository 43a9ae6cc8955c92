/*
 * Admin hospital page row, with the same fields as the plain hospital DTO.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsPageDto : Hospital.Dtos.HospitalsDto
{
}
