/*
 * Per-hospital content row; HospitalDbContext makes HospitalId its key.
 */
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

public class HospitalInfos : Entity
{
    public Guid HospitalId { get; set; }
    public string Content { get; set; }
    public string Config { get; set; }
}
