/*
 * Builds the host from the BackendHostModule module tree, initializes it, then serves controllers
 * behind authentication and authorization.
 */
using QuaviNia.XTime;

var builder = WebApplication.CreateBuilder(args);
var application = await builder.Services.AddApplicationAsync<BackendHostModule>();
var app = builder.Build();
await application.InitializeAsync(app.Services);
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
await app.RunAsync();
