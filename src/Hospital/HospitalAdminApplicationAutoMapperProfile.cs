/*
 * Registers AutoMapper maps for the admin side, always from entity to response DTO and never the
 * reverse. Each map uses MemberList.Source, so when the configuration is validated, every entity
 * member must find a matching member on the DTO.
 */
using AutoMapper;
using QuaviNia.XTime.Hospital.Admin.Dtos;
using QuaviNia.XTime.Hospital.Hospital;

namespace QuaviNia.XTime.Hospital
{
    public class HospitalAdminApplicationAutoMapperProfile : Profile
    {
        public HospitalAdminApplicationAutoMapperProfile()
        {
            // Hospitals maps to a full DTO, a page DTO and separate create and update response
            // DTOs.
            CreateMap<Hospitals, HospitalsDto>(MemberList.Source);
            CreateMap<Hospitals, HospitalsPageDto>(MemberList.Source);
            CreateMap<Hospitals, HospitalsCreateResponseDto>(MemberList.Source);
            CreateMap<Hospitals, HospitalsUpdateResponseDto>(MemberList.Source);
            CreateMap<Departments, DepartmentsDto>(MemberList.Source);
            CreateMap<Departments, DepartmentsCreateResponseDto>(MemberList.Source);
            CreateMap<Departments, DepartmentsUpdateResponseDto>(MemberList.Source);
            CreateMap<Departments, DepartmentsPageDto>(MemberList.Source);
            // Doctors has no page DTO map here, unlike Hospitals and Departments.
            CreateMap<Doctors, DoctorsUpdateResponseDto>(MemberList.Source);
            CreateMap<Doctors, DoctorsCreateResponseDto>(MemberList.Source);
            CreateMap<Doctors, DoctorsDto>(MemberList.Source);
        }
    }
}
