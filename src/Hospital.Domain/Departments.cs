/*
 * Department entity with a Guid id. HospitalId ties it to a hospital by id alone, without a
 * navigation property.
 */
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

public class Departments : Entity<Guid>
{
    public Guid HospitalId { get; set; }
    public string Name { get; set; }
    public string Icon { get; set; }
    public string Synopsis { get; set; }
    public int Status { get; set; }
    public int Sort { get; set; }
}
