/*
 * Admin reply after creating a hospital; adds nothing to HospitalsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsCreateResponseDto : HospitalsDto
{
}
