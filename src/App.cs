/*
 * Makes the root component a Router that scans this assembly for routed components and, when the
 * address matches one, renders that component through a RouteView with the matched route data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace BlazorAppClientDemo.Client
{
    /// <summary>
    /// Routes to the page whose route matches the address, such as Index at /.
    /// </summary>
    public class App : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Router>(0);
            builder.AddAttribute(1, "AppAssembly", typeof(App).Assembly);
            // Found is a template that the Router calls with each match's RouteData; the inner
            // lambda writes into the fragment's own builder, so its sequence numbers start again
            // at 0.
            builder.AddAttribute(2, "Found", (RenderFragment<RouteData>)(routeData => view =>
            {
                view.OpenComponent<RouteView>(0);
                view.AddAttribute(1, "RouteData", routeData);
                view.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
