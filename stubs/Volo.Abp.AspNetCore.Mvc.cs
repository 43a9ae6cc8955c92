// Stand-in for Volo.Abp.AspNetCore.Mvc's conventional controllers and for the sign-in server and
// permission store (none served here). Every application service is a controller under
// api/app/{name}; "Authorization: Bearer <user>" signs in a user listed under Permissions:<user> in
// the configuration, holding the permission names listed there, and a policy name is a permission name.
using System.Reflection;
using System.Security.Claims;
using System.Text.Encodings.Web;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Modularity;
using Volo.Abp.Uow;

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationException : Exception
    {
        public AbpAuthorizationException(string message) : base(message)
        {
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddHttpContextAccessor();
            context.Services.AddControllers(options =>
                {
                    options.Conventions.Add(new AbpServiceConvention());
                    options.Filters.Add(new AbpExceptionFilter());
                    options.Filters.Add(new UnitOfWorkFilter());
                })
                .ConfigureApplicationPartManager(manager => manager.FeatureProviders.Add(new AbpAppServiceControllerFeatureProvider()));
            context.Services.Replace(ServiceDescriptor.Transient<IControllerActivator, ServiceBasedControllerActivator>());
            context.Services.AddAuthentication(PermissionAuthenticationHandler.SchemeName)
                .AddScheme<AuthenticationSchemeOptions, PermissionAuthenticationHandler>(PermissionAuthenticationHandler.SchemeName, null);
            context.Services.AddAuthorization();
            context.Services.Replace(ServiceDescriptor.Singleton<IAuthorizationPolicyProvider, PermissionPolicyProvider>());
        }
    }

    public class AbpAppServiceControllerFeatureProvider : ControllerFeatureProvider
    {
        protected override bool IsController(TypeInfo typeInfo)
        {
            return typeof(IApplicationService).IsAssignableFrom(typeInfo) && typeInfo.IsClass && typeInfo.IsPublic && !typeInfo.IsAbstract && !typeInfo.IsGenericType;
        }
    }

    /// <summary>
    /// Route api/app/{service name less AppService, kebab case}/{method name less verb and Async}/{id};
    /// the verb comes from the method name, and complex inputs of POST and PUT come from the body.
    /// </summary>
    public class AbpServiceConvention : IApplicationModelConvention
    {
        /// <summary>
        /// ABP also knows GetList and GetAll (which leave no name segment), Remove, Add, Post, Put
        /// and Patch; here GetListAsync routes to .../list and those other prefixes fall back to
        /// POST.
        /// </summary>
        private static readonly Dictionary<string, string> Verbs = new()
        {
            ["Get"] = "GET", ["Insert"] = "POST", ["Create"] = "POST", ["Update"] = "PUT", ["Delete"] = "DELETE"
        };

        public void Apply(ApplicationModel application)
        {
            foreach (var controller in application.Controllers.Where(c => typeof(IApplicationService).IsAssignableFrom(c.ControllerType)))
            {
                // ABP also strips ApplicationService and Service endings from the name; only
                // AppService is removed here.
                var root = "api/app/" + Kebab(Regex.Replace(controller.ControllerType.Name, "AppService$", ""));
                foreach (var action in controller.Actions)
                {
                    var name = Regex.Replace(action.ActionMethod.Name, "Async$", "");
                    var verb = Verbs.Keys.FirstOrDefault(name.StartsWith) ?? "";
                    var httpMethod = Verbs.GetValueOrDefault(verb, "POST");
                    var template = root + "/" + Kebab(name.Substring(verb.Length));
                    foreach (var parameter in action.Parameters)
                    {
                        if (parameter.ParameterName == "id")
                        {
                            template += parameter.ParameterType.IsClass
                                ? string.Concat(parameter.ParameterType.GetProperties().Select(p => "/{" + p.Name + "}"))
                                : "/{id}";
                        }
                        else if (httpMethod is "POST" or "PUT" && parameter.ParameterType.IsClass)
                        {
                            parameter.BindingInfo = new BindingInfo { BindingSource = BindingSource.Body };
                        }
                    }
                    var selector = action.Selectors[0];
                    selector.AttributeRouteModel = new AttributeRouteModel { Template = Regex.Replace(template, "/+", "/").TrimEnd('/') };
                    selector.ActionConstraints.Add(new HttpMethodActionConstraint(new[] { httpMethod }));
                }
            }
        }

        private static string Kebab(string name) => Regex.Replace(name, "(?<!^)([A-Z])", "-$1").ToLowerInvariant();
    }

    public class AbpExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            // ABP turns every exception, including validation (400) and unhandled ones (500), into
            // an error object with code, message and details; here only these two types become
            // answers and others propagate.
            int? statusCode = context.Exception switch
            {
                EntityNotFoundException => 404,
                AbpAuthorizationException => context.HttpContext.User.Identity?.IsAuthenticated == true ? 403 : 401,
                _ => null
            };
            if (statusCode.HasValue)
            {
                context.Result = new ObjectResult(new { error = context.Exception.Message }) { StatusCode = statusCode };
            }
        }
    }

    public class PermissionAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions>
    {
        public const string SchemeName = "Bearer";

        public PermissionAuthenticationHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
            : base(options, logger, encoder)
        {
        }

        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            var header = Request.Headers.Authorization.ToString();
            var user = header.StartsWith(SchemeName + " ") ? header.Substring(SchemeName.Length + 1).Trim() : "";
            var permissions = Context.RequestServices.GetRequiredService<IConfiguration>().GetSection("Permissions:" + user);
            if (user == "" || !permissions.Exists())
            {
                return Task.FromResult(AuthenticateResult.NoResult());
            }
            var claims = permissions.GetChildren().Select(p => new Claim(PermissionPolicyProvider.ClaimType, p.Value)).Append(new Claim(ClaimTypes.Name, user));
            var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, SchemeName));
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(principal, SchemeName)));
        }
    }

    public class PermissionPolicyProvider : DefaultAuthorizationPolicyProvider
    {
        public const string ClaimType = "permission";

        public PermissionPolicyProvider(IOptions<AuthorizationOptions> options) : base(options)
        {
        }

        public override async Task<AuthorizationPolicy> GetPolicyAsync(string policyName)
        {
            // ABP builds a policy only for a defined permission and checks grants in its
            // permission store; here any unknown policy name becomes a required permission claim
            // of that name.
            return await base.GetPolicyAsync(policyName) ?? new AuthorizationPolicyBuilder().RequireClaim(ClaimType, policyName).Build();
        }
    }
}
