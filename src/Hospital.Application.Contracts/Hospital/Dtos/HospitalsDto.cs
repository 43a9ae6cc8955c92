/*
 * Hospital output: every create field plus the hospital's Guid Id.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class HospitalsDto : HospitalsCreateDto
{
    public Guid Id { get; set; }
}
