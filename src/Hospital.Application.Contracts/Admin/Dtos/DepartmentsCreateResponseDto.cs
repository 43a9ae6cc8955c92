/*
 * Admin reply after creating a department; adds nothing to DepartmentsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsCreateResponseDto : DepartmentsDto
{
}
