/*
 * Admin department view that inherits every field of the non-admin DepartmentsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsDto : Hospital.Dtos.DepartmentsDto
{
}
