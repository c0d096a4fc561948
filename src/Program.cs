/*
 * Starts the WebAssembly host with MainPage mounted on the #app element, after registering the
 * app's services through AddServices.
 */
using Aphalina.Drawing.UI;
using BlazorAppWasm2;
using BlazorAppWasm2.Pages;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<MainPage>("#app");
Program.AddServices(builder.Services);
await builder.Build().RunAsync();

public partial class Program
{
    /// <summary>The app's services; the tests join the page through the same registrations.</summary>
    public static void AddServices(IServiceCollection services)
    {
        // As a singleton, every component that injects DemoEnvironment sees the same MainModel,
        // and so the same current document.
        services.AddSingleton<DemoEnvironment>();
        services.AddSingleton<IGalleryService, GrapholiteGalleryService>();
    }
}
