/*
 * Admin hospital create input: every editable field plus the ChannelId.
 */
namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class HospitalsCreateDto : HospitalsUpdateDto
{
    public Guid ChannelId { get; set; }
}
