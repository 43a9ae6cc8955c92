/*
 * Doctor entity with a Guid id. HospitalId and DepartmentId are plain ids without navigation
 * properties, and UserId is optional. Content and Config are not stored here but in the
 * DoctorInfos row keyed by this doctor's id.
 */
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

public class Doctors : Entity<Guid>
{
    public Guid HospitalId { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public Guid? UserId { get; set; }
    public string PositionalTitle { get; set; }
    public Guid DepartmentId { get; set; }
    public int AppointmentType { get; set; }
    public string Avator { get; set; }
    public int EducationType { get; set; }
    public string Synopsis { get; set; }
    public string Mobile { get; set; }
    public int Status { get; set; }
    public int Sort { get; set; }
    public int ConsultationCount { get; set; }
    public DateTime CreateDate { get; set; }
}
