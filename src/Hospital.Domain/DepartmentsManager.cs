/*
 * Creates and updates departments through the repository, sending both paths through one Set
 * helper so they apply the same field rules. Create assigns a fresh Guid and the HospitalId once.
 * Update reloads the department by id and never touches HospitalId, so a department cannot move to
 * another hospital through this manager.
 */
using Volo.Abp;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// A department's name must not be empty; that is the only check.
/// </summary>
public class DepartmentsManager : DomainService
{
    private readonly IDepartmentsRepository _departmentsRepository;

    public DepartmentsManager(IDepartmentsRepository departmentsRepository)
    {
        _departmentsRepository = departmentsRepository;
    }

    public async Task<Departments> CreateAsync(string name, string icon, Guid hospitalId, string synopsis, int status, int sort)
    {
        var department = new Departments { Id = Guid.NewGuid(), HospitalId = hospitalId };
        // Set runs before InsertAsync, so a blank name throws and nothing is inserted.
        Set(department, name, icon, synopsis, status, sort);
        return await _departmentsRepository.InsertAsync(department);
    }

    public async Task<Departments> UpdateAsync(Guid id, string name, string icon, string synopsis, int status, int sort)
    {
        // GetAsync throws EntityNotFoundException for an unknown id, before any field is changed.
        var department = await _departmentsRepository.GetAsync(id);
        Set(department, name, icon, synopsis, status, sort);
        return await _departmentsRepository.UpdateAsync(department);
    }

    private static void Set(Departments department, string name, string icon, string synopsis, int status, int sort)
    {
        department.Name = Check.NotNullOrWhiteSpace(name, nameof(name));
        department.Icon = icon;
        department.Synopsis = synopsis;
        department.Status = status;
        department.Sort = sort;
    }
}
