/*
 * One row of an admin department page, shaped like DepartmentsDto.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsPageDto : DepartmentsDto
{
}
