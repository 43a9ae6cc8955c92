/*
 * Per-doctor content row; HospitalDbContext makes DoctorId its key.
 */
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

public class DoctorInfos : Entity
{
    public Guid DoctorId { get; set; }
    public string Content { get; set; }
    public string Config { get; set; }
}
