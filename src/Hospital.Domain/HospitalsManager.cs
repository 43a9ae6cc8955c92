/*
 * Creates and updates hospitals through the repository, with both paths writing the same thirteen
 * fields through one static Set helper. ChannelId is written only at creation and SiteId is never
 * written, so an update cannot change either one. Content, Config and category links are not
 * touched here; the hospital info and category managers handle those rows.
 */
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

public class HospitalsManager : DomainService
{
    private readonly IHospitalsRepository _hospitalsRepository;

    public HospitalsManager(IHospitalsRepository hospitalsRepository)
    {
        _hospitalsRepository = hospitalsRepository;
    }

    public async Task<Hospitals> CreateAsync(Guid channelId, string name, string code, string logo, int level, int nature,
        string synopsis, string contacts, string contactMobile, string contactEmail, int provinceId, int cityId,
        int countyId, int sort)
    {
        // Id is a fresh Guid made here rather than by the database. SiteId keeps its default
        // because no parameter supplies it.
        var hospital = new Hospitals { Id = Guid.NewGuid(), ChannelId = channelId };
        Set(hospital, name, code, logo, level, nature, synopsis, contacts, contactMobile, contactEmail, provinceId, cityId, countyId, sort);
        return await _hospitalsRepository.InsertAsync(hospital);
    }

    /// <summary>
    /// Reloads the hospital by id, so an unknown id fails with EntityNotFoundException.
    /// </summary>
    public async Task<Hospitals> UpdateAsync(Guid id, string name, string code, string logo, int level, int nature,
        string synopsis, string contacts, string contactMobile, string contactEmail, int provinceId, int cityId,
        int countyId, int sort)
    {
        var hospital = await _hospitalsRepository.GetAsync(id);
        Set(hospital, name, code, logo, level, nature, synopsis, contacts, contactMobile, contactEmail, provinceId, cityId, countyId, sort);
        return await _hospitalsRepository.UpdateAsync(hospital);
    }

    /// <summary>
    /// Because both paths share this helper, create and update differ only in how the entity is
    /// obtained (new or GetAsync) and how it is saved (InsertAsync or UpdateAsync).
    /// </summary>
    private static void Set(Hospitals hospital, string name, string code, string logo, int level, int nature,
        string synopsis, string contacts, string contactMobile, string contactEmail, int provinceId, int cityId,
        int countyId, int sort)
    {
        hospital.Name = name;
        hospital.Code = code;
        hospital.Logo = logo;
        hospital.Level = level;
        hospital.Nature = nature;
        hospital.Synopsis = synopsis;
        hospital.Contacts = contacts;
        hospital.ContactMobile = contactMobile;
        hospital.ContactEmail = contactEmail;
        hospital.ProvinceId = provinceId;
        hospital.CityId = cityId;
        hospital.CountyId = countyId;
        hospital.Sort = sort;
    }
}
