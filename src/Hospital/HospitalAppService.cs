/*
 * Base class for this module's application services. It localizes text with HospitalResource and
 * makes ObjectMapper use the mapper registered for HospitalApplicationModule.
 */
using QuaviNia.XTime.Hospital.Localization;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Hospital;

public abstract class HospitalAppService : ApplicationService
{
    protected HospitalAppService()
    {
        LocalizationResource = typeof(HospitalResource);
        ObjectMapperContext = typeof(HospitalApplicationModule);
    }
}
