/*
 * Drives the three-list form on the second tab through the rendered markup. Each test starts with
 * the app rendered and the second header clicked. It picks options by their shown text and reads
 * the Index component's SecondVal to check what the choices set.
 */
using System.Linq;
using Bunit;
using BlazorAppClientDemo.Client.Pages;
using Xunit;

namespace BlazorAppClientDemo.Client.Tests
{
    public class IndexTests : BunitContext
    {
        private readonly IRenderedComponent<App> app;

        public IndexTests()
        {
            app = Render<App>();
            app.FindAll("button")[1].Click();
        }

        /// <summary>
        /// Returns the shown texts of one list's options, skipping the hidden empty option that
        /// stands for no value.
        /// </summary>
        private string[] Options(int list)
        {
            return app.FindAll("select")[list].QuerySelectorAll("option:not([hidden])").Select(o => o.TextContent).ToArray();
        }

        private void Pick(int list, string text)
        {
            var option = app.FindAll("select")[list].QuerySelectorAll("option").Single(o => o.TextContent == text);
            // Options carry their index as value, so the change is raised with the picked option's
            // value attribute, not its text.
            app.FindAll("select")[list].Change(option.GetAttribute("value"));
        }

        [Fact]
        public void PickingAWorkSpaceFillsProfileAndPickingAProfileSetsSecondVal()
        {
            Pick(0, "Complex Game 1");

            Assert.Equal(new[] { "1 - American Football", "1 - Badminton", "1 - Basketball", "1 - Cricket", "1 - Football", "1 - Golf", "1 - Hockey" }, Options(1));

            Pick(1, "1 - Cricket");

            Assert.Equal(4, app.FindComponent<Index>().Instance.SecondVal);
        }

        [Fact]
        public void ProfileStartsWithTheShownWorkSpaceAndIsClearedOnAWorkSpaceChange()
        {
            Assert.Equal(new[] { "2 - American Football", "2 - Badminton", "2 - Basketball", "2 - Cricket", "2 - Football", "2 - Golf", "2 - Hockey" }, Options(1));

            Pick(1, "2 - Cricket");
            Pick(0, "Complex Game 1");

            Assert.Null(app.FindComponent<Index>().Instance.SecondVal);
            // An empty select value means the list fell back to its hidden empty option.
            Assert.Equal("", app.FindAll("select")[1].GetAttribute("value"));
        }
    }
}
