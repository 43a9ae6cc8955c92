/*
 * Doctor output: every DoctorsCreateDto field plus the doctor's Guid Id.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class DoctorsDto : DoctorsCreateDto
{
    public Guid Id { get; set; }
}
