/*
 * Sample transfer object carrying a single integer Value.
 */
namespace QuaviNia.XTime.Hospital.Samples;

public class SampleDto
{
    public int Value { get; set; }
}
