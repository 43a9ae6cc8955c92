/*
 * Sample service contract with a plain getter and an authorized getter.
 */
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Hospital.Samples;

public interface ISampleAppService : IApplicationService
{
    Task<SampleDto> GetAsync();

    Task<SampleDto> GetAuthorizedAsync();
}
