namespace QuaviNia.XTime.Hospital.Admin.Dtos;

public class DoctorsDto : DoctorsCreateDto
{
    public Guid Id { get; set; }
    public int ConsultationCount { get; set; }
    public DateTime CreateDate { get; set; }
}
