/*
 * Hospital info update input; the key passed with it supplies HospitalId.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class HospitalInfosUpdateDto
{
    public string Content { get; set; }
    public string Config { get; set; }
}
