/*
 * Admin reply after creating a doctor; adds nothing to DoctorsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DoctorsCreateResponseDto : DoctorsDto
{
}
