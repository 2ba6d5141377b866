/*
 * Shows a page with two Syncfusion tabs, the second holding three drop-downs for workspace,
 * profile and role. The render tree is built by hand in C#. OnInitialized projects the workspace
 * catalogue ComplexGames into FirstDdl and then calls OnChangeWorkSpace for the starting DropVal,
 * so the profile list is filled before the first render. After that, choosing a workspace fires
 * the drop-down's ValueChange event, and OnChangeWorkSpace refills SecondDdl in place with that
 * workspace's games and clears SecondVal. Each drop-down writes its selection back to its own
 * property through ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.DropDowns;
using Syncfusion.Blazor.Navigations;

namespace BlazorAppClientDemo.Client.Pages
{
    /// <summary>
    /// Registers the component at the site root; being a plain C# class, it declares its route with
    /// this attribute.
    /// </summary>
    [Route("/")]
    public class Index : ComponentBase
    {
        private SfDropDownList<int?, GameFields> DDLObject;

        private List<MultiGameFields> MultiGames;

        /// <summary>
        /// Data source for the Role drop-down; each item's string ID is the value bound to
        /// ThirdVal.
        /// </summary>
        private List<ThirdGameFields> ThirdGames;

        /// <summary>
        /// Nests TabItems inside SfTab and two TabItem components inside that, passing each level
        /// as a ChildContent render fragment.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfTab>(0);
            builder.AddAttribute(1, "CssClass", "default-tab");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<TabItems>(0);
                tabs.AddAttribute(1, "ChildContent", (RenderFragment)(items =>
                {
                    items.OpenComponent<TabItem>(0);
                    // Both tab items render the same header through RenderTabHeader.
                    items.AddAttribute(1, "ChildContent", (RenderFragment)RenderTabHeader);
                    items.AddAttribute(2, "ContentTemplate", (RenderFragment)(content => content.AddMarkupContent(0, "<p>Pruerba</p>")));
                    items.CloseComponent();

                    // Sequence numbers 3 to 5 continue after the first item's 0 to 2, because both
                    // items are emitted inside the same fragment.
                    items.OpenComponent<TabItem>(3);
                    items.AddAttribute(4, "ChildContent", (RenderFragment)RenderTabHeader);
                    items.AddAttribute(5, "ContentTemplate", (RenderFragment)RenderSelectors);
                    items.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits one TabHeader with fixed text and icon class; it is static because it reads no
        /// component state.
        /// </summary>
        private static void RenderTabHeader(RenderTreeBuilder header)
        {
            header.OpenComponent<TabHeader>(0);
            header.AddAttribute(1, "Text", "Información Personal");
            header.AddAttribute(2, "IconCss", "e-twitter");
            header.CloseComponent();
        }

        /// <summary>
        /// Maps each data item's Text property to the displayed text and its ID property to the
        /// value. This fits GenericKeyValuePair and ThirdGameFields, which both have ID and Text.
        /// The sequence argument lets the caller place these frames after others in the same
        /// fragment.
        /// </summary>
        private static void RenderFieldSettings(RenderTreeBuilder settings, int sequence)
        {
            settings.OpenComponent<DropDownListFieldSettings>(sequence);
            settings.AddAttribute(sequence + 1, "Text", "Text");
            settings.AddAttribute(sequence + 2, "Value", "ID");
            settings.CloseComponent();
        }

        /// <summary>
        /// Emits one "form-group row" div holding three "col" divs, each with a label and a
        /// drop-down.
        /// </summary>
        private void RenderSelectors(RenderTreeBuilder content)
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "form-group row");

            content.OpenElement(2, "div");
            content.AddAttribute(3, "class", "col");
            content.AddMarkupContent(4, "<label>WorkSpace:</label>");
            content.OpenComponent<SfDropDownList<int?, GenericKeyValuePair>>(5);
            content.AddAttribute(6, "PopupHeight", "230px");
            content.AddAttribute(7, "DataSource", FirstDdl);
            content.AddAttribute(8, "Value", DropVal);
            // Value, ValueChanged and ValueExpression together give two-way binding of DropVal,
            // the same as bind-Value in Razor.
            content.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => DropVal = value));
            content.AddAttribute(10, "ValueExpression", (Expression<Func<int?>>)(() => DropVal));
            content.AddAttribute(11, "ChildContent", (RenderFragment)(settings =>
            {
                settings.OpenComponent<DropDownListEvents<int?>>(0);
                // Subscribes OnChangeWorkSpace to the Syncfusion ValueChange event, so picking a
                // workspace repopulates the profile list.
                settings.AddAttribute(1, "ValueChange", EventCallback.Factory.Create<Syncfusion.Blazor.DropDowns.ChangeEventArgs<int?>>(this, OnChangeWorkSpace));
                settings.CloseComponent();
                // Starts at 2 because the events component above already used sequences 0 and 1,
                // giving field settings frames 2 to 4.
                RenderFieldSettings(settings, 2);
            }));
            content.CloseComponent();
            content.CloseElement();

            content.OpenElement(12, "div");
            content.AddAttribute(13, "class", "col");
            content.AddMarkupContent(14, "<label>Profile</label>");
            content.OpenComponent<SfDropDownList<int?, GenericKeyValuePair>>(15);
            content.AddAttribute(16, "PopupHeight", "230px");
            content.AddAttribute(17, "DataSource", SecondDdl);
            content.AddAttribute(18, "Value", SecondVal);
            content.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SecondVal = value));
            content.AddAttribute(20, "ValueExpression", (Expression<Func<int?>>)(() => SecondVal));
            // This fragment holds only field settings, so their sequences start at 0.
            content.AddAttribute(21, "ChildContent", (RenderFragment)(settings => RenderFieldSettings(settings, 0)));
            content.CloseComponent();
            content.CloseElement();

            content.OpenElement(22, "div");
            content.AddAttribute(23, "class", "col");
            content.AddMarkupContent(24, "<label>Role:</label>");
            content.OpenComponent<SfDropDownList<string, ThirdGameFields>>(25);
            content.AddAttribute(26, "PopupHeight", "230px");
            content.AddAttribute(27, "DataSource", ThirdGames);
            content.AddAttribute(28, "Value", ThirdVal);
            content.AddAttribute(29, "ValueChanged", EventCallback.Factory.Create<string>(this, value => ThirdVal = value));
            content.AddAttribute(30, "ValueExpression", (Expression<Func<string>>)(() => ThirdVal));
            content.AddAttribute(31, "ChildContent", (RenderFragment)(settings => RenderFieldSettings(settings, 0)));
            content.CloseComponent();
            content.CloseElement();

            // Closes the outer row div opened at sequence 0.
            content.CloseElement();
        }

        /// <summary>
        /// Selected profile ID; null means nothing is selected, and OnChangeWorkSpace resets it to
        /// null on every workspace change.
        /// </summary>
        public int? SecondVal { get; set; } = null;

        /// <summary>
        /// Selected role, held as the string ID of a ThirdGameFields item.
        /// </summary>
        public string ThirdVal { get; set; } = null;

        /// <summary>
        /// Runs once before the first render and fills the workspace list, then the profile list.
        /// </summary>
        protected override void OnInitialized()
        {
            FirstDdl = ComplexGames.Select(c => new GenericKeyValuePair { ID = c.ID, Text = c.Text }).ToList();
            // Calls the change handler with made-up event args carrying DropVal, so the starting
            // workspace (2) loads its profiles the same way a user's choice would.
            OnChangeWorkSpace(new Syncfusion.Blazor.DropDowns.ChangeEventArgs<int?> { Value = DropVal });
        }

        /// <summary>
        /// Rebuilds SecondDdl from the Games of the workspace whose ID equals args.Value.
        /// </summary>
        public void OnChangeWorkSpace(Syncfusion.Blazor.DropDowns.ChangeEventArgs<int?> args)
        {
            // args.Value must match a workspace ID. First throws InvalidOperationException when
            // nothing matches, as with a null value, since no int ID equals null.
            var selectedGame = ComplexGames.First(c => c.ID == args.Value);
            // The profile list is cleared and refilled in place rather than replaced, so the
            // drop-down bound to SecondDdl sees the change through the collection's change
            // notifications; SecondVal is cleared, as its ID belongs to the previous workspace.
            SecondDdl.Clear();
            SecondVal = null;

            // For workspace 2 this adds seven entries, from ID 1 "2 - American Football" to ID 7
            // "2 - Hockey".
            foreach (var game in selectedGame.Games)
            {
                SecondDdl.Add(new GenericKeyValuePair { ID = game.ID, Text = game.Text });
            }
        }


        /// <summary>
        /// Starts on workspace 2, whose profiles OnInitialized loads through OnChangeWorkSpace.
        /// </summary>
        public int? DropVal { get; set; } = 2;

        /// <summary>
        /// Workspace catalogue. Each workspace owns its own game list, and game IDs 1 to 7 repeat
        /// in both workspaces, so a profile ID only has meaning together with its workspace.
        /// </summary>
        private List<ComplexGameFields> ComplexGames = new List<ComplexGameFields>
        {
            new ComplexGameFields
            {
                 ID = 1,
                 Text = "Complex Game 1",
                 Games = new List<GameFields>{
                     new GameFields { ID = 1, Text = "1 - American Football" },
                     new GameFields { ID = 2, Text = "1 - Badminton" },
                     new GameFields { ID = 3, Text = "1 - Basketball" },
                     new GameFields { ID = 4, Text = "1 - Cricket" },
                     new GameFields { ID = 5, Text = "1 - Football" },
                     new GameFields { ID = 6, Text = "1 - Golf" },
                     new GameFields { ID = 7, Text = "1 - Hockey" }
                     }
            },
            new ComplexGameFields
            {
                 ID = 2,
                 Text = "Complex Game 2",
                 Games = new List<GameFields>{
                     new GameFields { ID = 1, Text = "2 - American Football" },
                     new GameFields { ID = 2, Text = "2 - Badminton" },
                     new GameFields { ID = 3, Text = "2 - Basketball" },
                     new GameFields { ID = 4, Text = "2 - Cricket" },
                     new GameFields { ID = 5, Text = "2 - Football" },
                     new GameFields { ID = 6, Text = "2 - Golf" },
                     new GameFields { ID = 7, Text = "2 - Hockey" }
                     }
            }
        };

        /// <summary>
        /// Flat ID/Text projection of ComplexGames, filled in OnInitialized: {1, "Complex Game 1"}
        /// and {2, "Complex Game 2"}.
        /// </summary>
        public List<GenericKeyValuePair> FirstDdl = new List<GenericKeyValuePair>();

        /// <summary>
        /// Data source of the Profile drop-down; OnChangeWorkSpace is its only writer in the code
        /// shown.
        /// </summary>
        public ObservableCollection<GenericKeyValuePair> SecondDdl { get; set; } = new ObservableCollection<GenericKeyValuePair>();

        private ObservableCollection<GenericKeyValuePair> ComplexGamesList = new ObservableCollection<GenericKeyValuePair>();

        private ObservableCollection<GameFields> Games = new ObservableCollection<GameFields>()
        {
            new GameFields { ID = 1, Text = "American Football" },
            new GameFields { ID = 2, Text = "Badminton" },
            new GameFields { ID = 3, Text = "Basketball" },
            new GameFields { ID = 4, Text = "Cricket" },
            new GameFields { ID = 5, Text = "Football" },
            new GameFields { ID = 6, Text = "Golf" },
            new GameFields { ID = 7, Text = "Hockey" }
        };

        /// <summary>
        /// A workspace: its int ID, display text and the nested list of games offered as its
        /// profiles.
        /// </summary>
        public class ComplexGameFields
        {
            public int ID { get; set; }

            public string Text { get; set; }

            public List<GameFields> Games { get; set; }

        }



        /// <summary>
        /// Flat ID/Text item bound by the workspace and profile drop-downs; its int ID matches
        /// their int? value type.
        /// </summary>
        public class GenericKeyValuePair
        {
            public int ID { get; set; }

            public string Text { get; set; }
        }
        /// <summary>
        /// ID/Text item whose ID is a string instead of an int.
        /// </summary>
        public class MultiGameFields
        {
            // The selected value as a string
            public string ID { get; set; }
            // The text to display in the multiselect
            public string Text { get; set; }
        }

        /// <summary>
        /// Item type of the Role drop-down; its string ID matches that drop-down's string value
        /// type.
        /// </summary>
        public class ThirdGameFields
        {
            // The selected value as a string
            public string ID { get; set; }
            // The text to display in the drop-down list
            public string Text { get; set; }
        }

        /// <summary>
        /// One game inside a workspace, copied into a GenericKeyValuePair when it is shown as a
        /// profile.
        /// </summary>
        public class GameFields
        {
            public int ID { get; set; }
            public string Text { get; set; }
        }

    }
}
