using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Links a hospital to its categories, one row per category id.
/// </summary>
public class HospitalCategoriesManager : DomainService
{
    private readonly IHospitalCategoriesRepository _hospitalCategoriesRepository;

    public HospitalCategoriesManager(IHospitalCategoriesRepository hospitalCategoriesRepository)
    {
        _hospitalCategoriesRepository = hospitalCategoriesRepository;
    }

    public async Task<List<HospitalCategories>> CreateAsync(Guid hospitalId, List<Guid> categoryIdList)
    {
        var hospitalCategories = new List<HospitalCategories>();
        foreach (var categoryId in categoryIdList ?? new List<Guid>())
        {
            hospitalCategories.Add(await _hospitalCategoriesRepository.InsertAsync(new HospitalCategories { HospitalId = hospitalId, CategoryId = categoryId }));
        }
        return hospitalCategories;
    }

    /// <summary>
    /// Replaces all links of the hospital with the given ones.
    /// </summary>
    public async Task<List<HospitalCategories>> UpdateAsync(Guid hospitalId, List<Guid> categoryIdList)
    {
        await _hospitalCategoriesRepository.DeleteAsync(x => x.HospitalId == hospitalId);
        return await CreateAsync(hospitalId, categoryIdList);
    }
}
