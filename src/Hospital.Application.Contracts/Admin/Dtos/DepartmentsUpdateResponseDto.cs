/*
 * Admin reply after updating a department; adds nothing to DepartmentsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsUpdateResponseDto : DepartmentsDto
{
}
