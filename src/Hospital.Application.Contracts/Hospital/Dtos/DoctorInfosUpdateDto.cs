/*
 * Doctor info update input; it has no DoctorId, because the key passed with it supplies that.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class DoctorInfosUpdateDto
{
    public string Content { get; set; }
    public string Config { get; set; }
}
