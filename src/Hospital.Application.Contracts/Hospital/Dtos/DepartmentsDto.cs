/*
 * Department output: the create fields plus the entity's Guid Id.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class DepartmentsDto : DepartmentsCreateDto
{
    public Guid Id { get; set; }
}
