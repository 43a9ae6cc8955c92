/*
 * Admin doctor edit input, the same shape as DoctorsCreateDto, HospitalId included.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DoctorsUpdateDto : DoctorsCreateDto
{
}
