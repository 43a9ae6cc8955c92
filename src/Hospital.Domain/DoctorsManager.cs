/*
 * Creates and updates doctors through the repository. Both paths write the thirteen
 * caller-supplied fields through one static Set helper, so a new Doctors field must be added to
 * both method signatures and to Set. Only create assigns Id and CreateDate. ConsultationCount is
 * never written here, so a new doctor starts at 0 and an update keeps the stored count.
 */
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

public class DoctorsManager : DomainService
{
    private readonly IDoctorsRepository _doctorsRepository;

    public DoctorsManager(IDoctorsRepository doctorsRepository)
    {
        _doctorsRepository = doctorsRepository;
    }

    public async Task<Doctors> CreateAsync(Guid hospitalId, string name, string code, Guid? userId, string positionalTitle,
        Guid departmentId, int appointmentType, string avator, int educationType, string synopsis, string mobile,
        int status, int sort)
    {
        // CreateDate is the server's local time from DateTime.Now, not UTC, and it is set only
        // here.
        var doctor = new Doctors { Id = Guid.NewGuid(), CreateDate = DateTime.Now };
        Set(doctor, hospitalId, name, code, userId, positionalTitle, departmentId, appointmentType, avator, educationType, synopsis, mobile, status, sort);
        return await _doctorsRepository.InsertAsync(doctor);
    }

    public async Task<Doctors> UpdateAsync(Guid id, Guid hospitalId, string name, string code, Guid? userId,
        string positionalTitle, Guid departmentId, int appointmentType, string avator, int educationType,
        string synopsis, string mobile, int status, int sort)
    {
        // An unknown id makes GetAsync throw EntityNotFoundException. Unlike departments,
        // HospitalId is overwritten through Set, so an update can move a doctor to another
        // hospital.
        var doctor = await _doctorsRepository.GetAsync(id);
        Set(doctor, hospitalId, name, code, userId, positionalTitle, departmentId, appointmentType, avator, educationType, synopsis, mobile, status, sort);
        return await _doctorsRepository.UpdateAsync(doctor);
    }

    private static void Set(Doctors doctor, Guid hospitalId, string name, string code, Guid? userId,
        string positionalTitle, Guid departmentId, int appointmentType, string avator, int educationType,
        string synopsis, string mobile, int status, int sort)
    {
        doctor.HospitalId = hospitalId;
        doctor.Name = name;
        doctor.Code = code;
        doctor.UserId = userId;
        doctor.PositionalTitle = positionalTitle;
        doctor.DepartmentId = departmentId;
        doctor.AppointmentType = appointmentType;
        doctor.Avator = avator;
        doctor.EducationType = educationType;
        doctor.Synopsis = synopsis;
        doctor.Mobile = mobile;
        doctor.Status = status;
        doctor.Sort = sort;
    }
}
