/*
 * Hospital info create input: Content, Config and the owning hospital's id.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class HospitalInfosCreateDto : HospitalInfosUpdateDto
{
    public Guid HospitalId { get; set; }
}
