/*
 * Creates and edits the single info row of a hospital. Create inserts the row directly with the
 * caller's HospitalId. Update filters on HospitalId and takes the first match. If there is no
 * match it throws EntityNotFoundException naming the hospital id; otherwise it overwrites Content
 * and Config and saves.
 */
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// A hospital has one info row, keyed by its HospitalId.
/// </summary>
public class HospitalInfosManager : DomainService
{
    private readonly IHospitalInfosRepository _hospitalInfosRepository;

    public HospitalInfosManager(IHospitalInfosRepository hospitalInfosRepository)
    {
        _hospitalInfosRepository = hospitalInfosRepository;
    }

    public async Task<HospitalInfos> CreateAsync(Guid hospitalId, string content, string config)
    {
        // A second create for the same HospitalId collides with the HospitalId key.
        return await _hospitalInfosRepository.InsertAsync(new HospitalInfos { HospitalId = hospitalId, Content = content, Config = config });
    }

    public async Task<HospitalInfos> UpdateAsync(Guid hospitalId, string content, string config)
    {
        var info = (await _hospitalInfosRepository.GetListAsync(x => x.HospitalId == hospitalId)).FirstOrDefault()
                   ?? throw new EntityNotFoundException(typeof(HospitalInfos), hospitalId);
        info.Content = content;
        info.Config = config;
        return await _hospitalInfosRepository.UpdateAsync(info);
    }
}
