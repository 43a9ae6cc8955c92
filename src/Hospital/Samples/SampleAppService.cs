/*
 * Offers two sample endpoints that return the same fixed value, one open to any caller and one
 * that requires an authenticated caller.
 */
using Microsoft.AspNetCore.Authorization;
using System.Threading.Tasks;

namespace QuaviNia.XTime.Hospital.Samples;

public class SampleAppService : HospitalAppService, ISampleAppService
{
    public Task<SampleDto> GetAsync()
    {
        return Task.FromResult(
            new SampleDto
            {
                Value = 42
            }
        );
    }

    /// <summary>
    /// Authorize rejects unauthenticated callers before the body runs. GetAsync has no such
    /// attribute.
    /// </summary>
    [Authorize]
    public Task<SampleDto> GetAuthorizedAsync()
    {
        return Task.FromResult(
                new SampleDto
                {
                    Value = 42
                }
            );
    }
}
