/*
 * Empty update input, because a link has only key columns and nothing is editable.
 */
namespace QuaviNia.XTime.Hospital.Hospital.Dtos;

public class HospitalCategoriesUpdateDto
{
}
