/*
 * Key object for doctor info lookups, holding only the DoctorId.
 */
namespace QuaviNia.XTime.Hospital.Hospital;

public class DoctorInfosKey
{
    public Guid DoctorId { get; set; }
}
