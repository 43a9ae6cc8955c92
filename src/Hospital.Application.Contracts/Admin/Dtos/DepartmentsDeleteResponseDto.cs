/*
 * Admin reply for a department delete, holding only a boolean Result.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DepartmentsDeleteResponseDto
{
    public bool Result { get; set; }
}
