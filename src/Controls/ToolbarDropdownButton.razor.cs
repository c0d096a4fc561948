/*
 * Shows a labelled button that toggles a menu panel open and closed. While open, the panel renders
 * ChildContent and cascades this component to it. Items inside the menu use that cascaded
 * reference to call Close after handling their click. Close clears isOpen and re-renders, even
 * though the call comes from outside this component's own event.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BlazorAppWasm2.Controls;

public class ToolbarDropdownButton : ComponentBase
{
    [Parameter]
    public string Text { get; set; } = "";
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    /// <summary>
    /// The menu exists in the render tree only while this is true.
    /// </summary>
    private bool isOpen = false;
    /// <summary>
    /// Toggling needs no explicit StateHasChanged, since the onclick callback targets this
    /// component and Blazor re-renders it after the handler.
    /// </summary>
    private void Click()
    {
        isOpen = !isOpen;
    }

    /// <summary>
    /// This is called from a menu item's handler, which belongs to another component, so the redraw
    /// has to be requested here.
    /// </summary>
    public void Close()
    {
        isOpen = false;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "relative");
        builder.OpenElement(2, "button");
        builder.AddAttribute(3, "type", "button");
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Click));
        builder.AddAttribute(5, "style", "height: 40px;");
        builder.AddAttribute(6, "class", "inline-flex flex-row p-2 justify-center items-center focus:outline-none text-gray-50 hover:bg-gray-700 active:bg-black active:text-blue-500 transition");
        builder.OpenElement(7, "span");
        builder.AddAttribute(8, "class", "text-sm");
        builder.AddContent(9, Text);
        builder.CloseElement();
        // A small down-pointing chevron next to the label.
        builder.AddMarkupContent(10, "<svg class=\"-mr-1 ml-2 h-3 w-3\" viewBox=\"0 0 20 20\" fill=\"currentColor\" aria-hidden=\"true\"><path fill-rule=\"evenodd\" d=\"M5.293 7.293a1 1 0 011.414 0L10 10.586l3.293-3.293a1 1 0 111.414 1.414l-4 4a1 1 0 01-1.414 0l-4-4a1 1 0 010-1.414z\" clip-rule=\"evenodd\"></path></svg>");
        builder.CloseElement();
        if (isOpen)
        {
            // IsFixed tells Blazor the cascaded value never changes, so descendants receive it
            // once and are not tracked for updates.
            builder.OpenComponent<CascadingValue<ToolbarDropdownButton>>(12);
            builder.AddAttribute(13, "IsFixed", true);
            builder.AddAttribute(14, "Value", this);
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(menuBuilder =>
            {
                menuBuilder.OpenElement(16, "div");
                menuBuilder.AddAttribute(17, "class", "origin-top-right absolute right-0 mt-2 w-56 rounded-md shadow-lg bg-gray-800 ring-1 ring-black ring-opacity-5 focus:outline-none");
                menuBuilder.AddAttribute(18, "role", "menu");
                menuBuilder.AddAttribute(19, "aria-orientation", "vertical");
                menuBuilder.AddAttribute(20, "aria-labelledby", "menu-button");
                menuBuilder.AddAttribute(21, "tabindex", "-1");
                menuBuilder.OpenElement(22, "div");
                menuBuilder.AddAttribute(23, "class", "py-1 flex flex-col items-stretch");
                menuBuilder.AddAttribute(24, "role", "none");
                // Closing removes this whole fragment, so the menu items are disposed and rebuilt
                // each time the menu opens.
                menuBuilder.AddContent(25, ChildContent);
                menuBuilder.CloseElement();
                menuBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
        builder.CloseElement();
    }
}
