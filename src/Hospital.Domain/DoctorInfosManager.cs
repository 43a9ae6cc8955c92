/*
 * Creates and edits the single info row of a doctor. Create inserts the row directly with the
 * caller's DoctorId. Update filters on DoctorId and takes the first match. If there is no match it
 * throws EntityNotFoundException naming the doctor id; otherwise it overwrites Content and Config
 * and saves.
 */
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// A doctor has one info row, keyed by its DoctorId.
/// </summary>
public class DoctorInfosManager : DomainService
{
    private readonly IDoctorInfosRepository _doctorInfosRepository;

    public DoctorInfosManager(IDoctorInfosRepository doctorInfosRepository)
    {
        _doctorInfosRepository = doctorInfosRepository;
    }

    public async Task<DoctorInfos> CreateAsync(Guid doctorId, string content, string config)
    {
        // A second create for the same DoctorId collides with the DoctorId key.
        return await _doctorInfosRepository.InsertAsync(new DoctorInfos { DoctorId = doctorId, Content = content, Config = config });
    }

    public async Task<DoctorInfos> UpdateAsync(Guid doctorId, string content, string config)
    {
        var info = (await _doctorInfosRepository.GetListAsync(x => x.DoctorId == doctorId)).FirstOrDefault()
                   ?? throw new EntityNotFoundException(typeof(DoctorInfos), doctorId);
        info.Content = content;
        info.Config = config;
        return await _doctorInfosRepository.UpdateAsync(info);
    }
}
