/*
 * Hospital update input, the same fields as HospitalsCreateDto with nothing added.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class HospitalsUpdateDto : HospitalsCreateDto
{
}
