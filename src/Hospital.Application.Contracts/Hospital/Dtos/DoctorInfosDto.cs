/*
 * Doctor info output; DoctorId is the key, so there is no separate Id.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class DoctorInfosDto : DoctorInfosCreateDto
{
}
