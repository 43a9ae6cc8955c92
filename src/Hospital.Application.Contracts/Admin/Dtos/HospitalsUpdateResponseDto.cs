/*
 * Admin reply after updating a hospital; adds nothing to HospitalsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsUpdateResponseDto : HospitalsDto
{
}
