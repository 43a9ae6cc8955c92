/*
 * Admin reply for a hospital delete, holding only a boolean Result.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsDeleteResponseDto
{
    public bool Result { get; set; }
}
