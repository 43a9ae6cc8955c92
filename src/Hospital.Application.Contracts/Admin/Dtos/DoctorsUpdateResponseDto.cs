/*
 * Admin reply after updating a doctor; adds nothing to DoctorsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DoctorsUpdateResponseDto : DoctorsDto
{
}
