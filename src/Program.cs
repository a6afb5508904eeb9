/*
 * Builds the web host with versioned controllers and registers the node repository, service,
 * broadcaster and request helper as singletons, so the data file is read once per host.
 */
using GALREVAN.FileManagementService.BaseApis;
using GALREVAN.FileManagementService.Business;
using GALREVAN.Framework.ApiUtils.Utils;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApiVersioning();
builder.Services.AddControllers();
builder.Services.AddSingleton<INodeRepository, CachedNodeRepository>();
builder.Services.AddSingleton<INodeService, NodeService>();
builder.Services.AddSingleton<INodeChangedBroadcaster, NodeChangedBroadcaster>();
builder.Services.AddSingleton<IHttpRequestHelper, HttpRequestHelper>();

var app = builder.Build();
app.MapControllers();
app.Run();
