/*
 * Renders the whole app through its router at the default address and checks that the tabs swap
 * content: two headers first, the first tab's text shown, then the second tab's labels and three
 * lists after a click.
 */
using System.Linq;
using Bunit;
using Xunit;

namespace BlazorAppClientDemo.Client.Tests
{
    public class AppTests : BunitContext
    {
        [Fact]
        public void RootShowsTabsAndSecondTabShowsTheThreeLists()
        {
            var app = Render<App>();

            var headers = app.FindAll("button");
            Assert.Equal(new[] { "Información Personal", "Información Personal" }, headers.Select(h => h.TextContent));
            Assert.Contains("Pruerba", app.Markup);

            headers[1].Click();

            Assert.DoesNotContain("Pruerba", app.Markup);
            Assert.Equal(new[] { "WorkSpace:", "Profile", "Role:" }, app.FindAll("label").Select(l => l.TextContent));
            Assert.Equal(3, app.FindAll("select").Count);
        }
    }
}
