/*
 * Hospital-to-category link row, keyed by the HospitalId and CategoryId pair.
 */
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Hospital.Hospital;

public class HospitalCategories : Entity
{
    public Guid HospitalId { get; set; }
    public Guid CategoryId { get; set; }
}
