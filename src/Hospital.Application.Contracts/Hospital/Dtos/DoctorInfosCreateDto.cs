/*
 * Doctor info create input: Content, Config and the owning doctor's id.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class DoctorInfosCreateDto : DoctorInfosUpdateDto
{
    public Guid DoctorId { get; set; }
}
