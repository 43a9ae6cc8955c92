/*
 * Key object that names one link by its hospital id and category id.
 */
namespace QuaviNia.XTime.Hospital.Hospital;

public class HospitalCategoriesKey
{
    public Guid HospitalId { get; set; }
    public Guid CategoryId { get; set; }
}
