/*
 * Memberless class in the Localization namespace, holding no state or behavior.
 */
namespace QuaviNia.XTime.Hospital.Localization;

public class HospitalResource
{
}
