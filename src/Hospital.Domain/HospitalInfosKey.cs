/*
 * Key object for hospital info lookups, holding only the HospitalId.
 */
namespace QuaviNia.XTime.Hospital.Hospital;

public class HospitalInfosKey
{
    public Guid HospitalId { get; set; }
}
