/*
 * Admin reply for a doctor delete, holding only a boolean Result.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DoctorsDeleteResponseDto
{
    public bool Result { get; set; }
}
