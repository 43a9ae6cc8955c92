/*
 * Link input pairing one hospital with one category; together the two ids form the key.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class HospitalCategoriesCreateDto
{
    public Guid HospitalId { get; set; }
    public Guid CategoryId { get; set; }
}
