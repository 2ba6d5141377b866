// Stand-in for Syncfusion's Blazor Navigations package, which no registry here serves: the tab control
// that the page uses, rendered as plain HTML.
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.Navigations
{
    /// <summary>
    /// Shows one header per TabItem, in order, and under them the content of the selected item alone.
    /// </summary>
    public class SfTab : ComponentBase
    {
        private readonly List<TabItem> items = new List<TabItem>();

        /// <summary>
        /// Selection lives only here and starts at the first tab; this stub has no SelectedItem
        /// parameter, unlike Syncfusion's SfTab.
        /// </summary>
        private int selected;

        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        internal void Add(TabItem item)
        {
            items.Add(item);
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<SfTab>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "IsFixed", true);
            builder.AddAttribute(3, "ChildContent", ChildContent);
            builder.CloseComponent();

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", CssClass);
            builder.OpenElement(6, "div");
            for (var i = 0; i < items.Count; i++)
            {
                var index = i;
                builder.OpenElement(7, "button");
                builder.AddAttribute(8, "type", "button");
                builder.AddAttribute(9, "onclick", EventCallback.Factory.Create(this, () => selected = index));
                builder.AddContent(10, items[index].ChildContent);
                builder.CloseElement();
            }
            builder.CloseElement();
            if (selected < items.Count)
            {
                builder.OpenElement(11, "div");
                builder.AddContent(12, items[selected].ContentTemplate);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    public class TabItems : ComponentBase
    {
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddContent(0, ChildContent);
        }
    }

    /// <summary>
    /// Renders nothing itself: it hands its header (ChildContent) and content to the enclosing tab.
    /// </summary>
    public class TabItem : ComponentBase
    {
        [CascadingParameter]
        private SfTab Tab { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        [Parameter]
        public RenderFragment ContentTemplate { get; set; }

        protected override void OnInitialized()
        {
            Tab.Add(this);
        }
    }

    public class TabHeader : ComponentBase
    {
        [Parameter]
        public string Text { get; set; }

        [Parameter]
        public string IconCss { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", IconCss);
            builder.CloseElement();
            builder.AddContent(2, Text);
        }
    }
}
