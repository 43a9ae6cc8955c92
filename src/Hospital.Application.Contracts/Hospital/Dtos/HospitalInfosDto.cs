/*
 * Hospital info output; HospitalId is the key, so there is no separate Id.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class HospitalInfosDto : HospitalInfosCreateDto
{
}
