/*
 * Declares the AutoMapper maps the hospital CRUD services use for each of six entities. Each
 * entity has one map to its DTO for output and two maps from its create and update DTOs onto the
 * entity for input.
 */
using AutoMapper;
using QuaviNia.XTime.Hospital.Hospital;
using QuaviNia.XTime.Hospital.Hospital.Dtos;

namespace QuaviNia.XTime.Hospital;

public class HospitalApplicationAutoMapperProfile : Profile
{
    public HospitalApplicationAutoMapperProfile()
    {
        // Output maps keep AutoMapper's default member list, so validation checks that every DTO
        // member is filled from the entity.
        CreateMap<Hospitals, HospitalsDto>();
        // Input maps use MemberList.Source, so every member of the incoming DTO must land on an
        // entity member. Entity members the DTO lacks are not checked.
        CreateMap<HospitalsCreateDto, Hospitals>(MemberList.Source);
        CreateMap<HospitalsUpdateDto, Hospitals>(MemberList.Source);
        CreateMap<HospitalInfos, HospitalInfosDto>();
        CreateMap<HospitalInfosCreateDto, HospitalInfos>(MemberList.Source);
        CreateMap<HospitalInfosUpdateDto, HospitalInfos>(MemberList.Source);
        CreateMap<HospitalCategories, HospitalCategoriesDto>();
        CreateMap<HospitalCategoriesCreateDto, HospitalCategories>(MemberList.Source);
        CreateMap<HospitalCategoriesUpdateDto, HospitalCategories>(MemberList.Source);
        CreateMap<Doctors, DoctorsDto>();
        CreateMap<DoctorsCreateDto, Doctors>(MemberList.Source);
        CreateMap<DoctorsUpdateDto, Doctors>(MemberList.Source);
        CreateMap<DoctorInfos, DoctorInfosDto>();
        CreateMap<DoctorInfosCreateDto, DoctorInfos>(MemberList.Source);
        CreateMap<DoctorInfosUpdateDto, DoctorInfos>(MemberList.Source);
        CreateMap<Departments, DepartmentsDto>();
        CreateMap<DepartmentsCreateDto, Departments>(MemberList.Source);
        CreateMap<DepartmentsUpdateDto, Departments>(MemberList.Source);
    }
}
