// Stand-in for Syncfusion's Blazor DropDowns package, which no registry here serves: the drop-down list
// that the page uses, rendered as a plain HTML select.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor.DropDowns
{
    /// <summary>
    /// What the children of a list, whatever its item type, hand their settings to.
    /// </summary>
    internal interface IDropDownList
    {
        void Add(ComponentBase part);
    }

    /// <summary>
    /// One option per item of DataSource, showing the property that the field settings name as Text and
    /// standing for the one they name as Value. Options carry their index; a value that no item has
    /// selects the hidden empty option, which the user can't pick.
    /// </summary>
    public class SfDropDownList<TValue, TItem> : ComponentBase, IDropDownList, IDisposable
    {
        private DropDownListFieldSettings fields;

        private DropDownListEvents<TValue> events;

        private INotifyCollectionChanged observed;

        [Parameter]
        public string PopupHeight { get; set; }

        [Parameter]
        public IEnumerable<TItem> DataSource { get; set; }

        [Parameter]
        public TValue Value { get; set; }

        [Parameter]
        public EventCallback<TValue> ValueChanged { get; set; }

        [Parameter]
        public Expression<Func<TValue>> ValueExpression { get; set; }

        [Parameter]
        public RenderFragment ChildContent { get; set; }

        void IDropDownList.Add(ComponentBase part)
        {
            fields = part as DropDownListFieldSettings ?? fields;
            events = part as DropDownListEvents<TValue> ?? events;
            StateHasChanged();
        }

        protected override void OnParametersSet()
        {
            var source = DataSource as INotifyCollectionChanged;
            if (source == observed)
            {
                return;
            }
            Dispose();
            observed = source;
            if (observed != null)
            {
                observed.CollectionChanged += OnCollectionChanged;
            }
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            InvokeAsync(StateHasChanged);
        }

        public void Dispose()
        {
            if (observed != null)
            {
                observed.CollectionChanged -= OnCollectionChanged;
            }
        }

        private List<TItem> Items()
        {
            return fields == null ? new List<TItem>() : (DataSource ?? Enumerable.Empty<TItem>()).ToList();
        }

        private static object Field(TItem item, string name)
        {
            return typeof(TItem).GetProperty(name).GetValue(item);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<CascadingValue<IDropDownList>>(0);
            builder.AddAttribute(1, "Value", this);
            builder.AddAttribute(2, "IsFixed", true);
            builder.AddAttribute(3, "ChildContent", ChildContent);
            builder.CloseComponent();

            var items = Items();
            var selected = items.FindIndex(item => Equals(Field(item, fields.Value), Value));
            builder.OpenElement(4, "select");
            builder.AddAttribute(5, "value", selected < 0 ? "" : selected.ToString());
            builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChange));
            builder.OpenElement(7, "option");
            builder.AddAttribute(8, "value", "");
            builder.AddAttribute(9, "disabled", true);
            builder.AddAttribute(10, "hidden", true);
            builder.CloseElement();
            for (var i = 0; i < items.Count; i++)
            {
                builder.OpenElement(11, "option");
                builder.AddAttribute(12, "value", i.ToString());
                builder.AddContent(13, Field(items[i], fields.Text));
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private async Task OnChange(ChangeEventArgs args)
        {
            Value = (TValue)Field(Items()[int.Parse((string)args.Value)], fields.Value);
            await ValueChanged.InvokeAsync(Value);
            if (events != null)
            {
                await events.ValueChange.InvokeAsync(new ChangeEventArgs<TValue> { Value = Value });
            }
        }
    }

    /// <summary>
    /// Names the item properties that the enclosing list shows (Text) and binds (Value); renders nothing.
    /// </summary>
    public class DropDownListFieldSettings : ComponentBase
    {
        [CascadingParameter]
        private IDropDownList List { get; set; }

        [Parameter]
        public string Text { get; set; }

        [Parameter]
        public string Value { get; set; }

        protected override void OnInitialized()
        {
            List.Add(this);
        }
    }

    /// <summary>
    /// Holds the callback that the enclosing list invokes after the user picks a value; renders nothing.
    /// </summary>
    public class DropDownListEvents<TValue> : ComponentBase
    {
        [CascadingParameter]
        private IDropDownList List { get; set; }

        [Parameter]
        public EventCallback<ChangeEventArgs<TValue>> ValueChange { get; set; }

        protected override void OnInitialized()
        {
            List.Add(this);
        }
    }

    public class ChangeEventArgs<TValue>
    {
        public TValue Value { get; set; }
    }
}
