// Stand-in for Volo.Abp.ObjectMapping and Volo.Abp.AutoMapper (not served here): the object mapper
// over the AutoMapper profiles that modules add.
using AutoMapper;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);
        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }
}

namespace Volo.Abp.AutoMapper
{
    /// <summary>
    /// ABP's module registers the AutoMapper object mapper itself; this empty one registers
    /// nothing.
    /// </summary>
    public class AbpAutoMapperModule : AbpModule
    {
    }

    public class AbpAutoMapperOptions
    {
        public List<(Type Profile, bool Validate)> Profiles { get; } = new();

        /// <summary>
        /// Adds every profile of the module's assembly; validated profiles are checked when the
        /// mapper is built.
        /// </summary>
        public void AddMaps<TModule>(bool validate = false)
        {
            foreach (var type in typeof(TModule).Assembly.GetTypes().Where(t => typeof(Profile).IsAssignableFrom(t) && !t.IsAbstract))
            {
                Profiles.Add((type, validate));
            }
        }
    }

    public class AutoMapperObjectMapper : IObjectMapper
    {
        private readonly IMapper _mapper;

        public AutoMapperObjectMapper(IOptions<AbpAutoMapperOptions> options)
        {
            var configuration = new MapperConfiguration(config =>
            {
                foreach (var profile in options.Value.Profiles)
                {
                    config.AddProfile(profile.Profile);
                }
            });
            foreach (var profile in options.Value.Profiles.Where(p => p.Validate))
            {
                new MapperConfiguration(config => config.AddProfile(profile.Profile)).AssertConfigurationIsValid();
            }
            _mapper = configuration.CreateMapper();
        }

        public TDestination Map<TSource, TDestination>(TSource source) => _mapper.Map<TSource, TDestination>(source);

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => _mapper.Map(source, destination);
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        /// <summary>
        /// TContext is ignored: ABP registers a mapper bound to that context, while here one shared
        /// IObjectMapper over all added profiles serves every module.
        /// </summary>
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
        {
            services.AddSingleton<IObjectMapper, AutoMapperObjectMapper>();
            return services;
        }
    }
}
